#region Using

using System;
using System.Data;
using Intuit.Jalrato.Foundations.Portability.Collections;
using NHibernate;

#endregion

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices
{
    /// <summary>
    /// Calls stored procedures.
    /// </summary>
    public interface IIxvitixSqlExecutor
    {
        /// <summary>
        /// Calls a stored procedure with the given parameters inside the transaction.
        /// </summary>
        /// <returns>The rows read as the result types, or null when the procedure returns no value.</returns>
        IxvitixList<Object[]> CallProcedure(
            IDbConnection connection,
            ITransaction transaction,
            string procedureName,
            object[] parameters,
            string[] parameterNames,
            Type[] resultTypes,
            string[] resultNames
            );
    }
}
