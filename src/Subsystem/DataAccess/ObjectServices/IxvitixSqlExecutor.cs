/*
 * Lazily creates one shared IIxvitixSqlExecutor, an IxvitixProcedureExecutorImpl, on the first
 * read of Instance. The private constructor means this type is never instantiated, so every caller
 * goes through the static property.
 */
#region using statements

using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices;
#endregion

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices
{
    // NOTE: We defer the instantiation of the SqlExecutor to DataAcccessFactory
    // to allow loading of the subsystem's specific extensions into the appdomain
    // before the SqlExecutor is instantiated
    internal sealed class IxvitixSqlExecutor
    {
        private static IIxvitixSqlExecutor sInstance;

        private IxvitixSqlExecutor()
        {
        }

        internal static IIxvitixSqlExecutor Instance
        {
            get
            {
                // The null check and the creation run under one lock, so concurrent first callers
                // get the same object. If construction throws, sInstance stays null and a later
                // read tries again.
                lock (typeof(IIxvitixSqlExecutor))
                {
                    if (sInstance == null)
                    {
                        try
                        {
                            sInstance = new IxvitixProcedureExecutorImpl();
                        }
                        catch (Exception exp)
                        {
                            throw new IxvitixInvalidFactoryStateException("Unable to create SQL Executor implementation: ", exp, 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
                        }
                    }
                    return sInstance;
                }
            }
        }
    }
}
