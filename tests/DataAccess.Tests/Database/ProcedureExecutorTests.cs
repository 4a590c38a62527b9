/*
 * Tests the procedure executor against OrderEcho, a MySQL procedure the constructor drops and
 * creates again before each test. OrderEcho returns its five inputs as columns, along with a count
 * of the orders that have the given number. Values go in the order of sParameterNames. The result
 * types and names each have one entry ahead of the six columns, so seven entries give a row of six
 * values. Each test begins a transaction on the component's session, calls the procedure on that
 * session's connection and transaction, and rolls back, so no order outlives the test.
 */
using System;
using System.Data;
using Intuit.Jalrato.Foundations.Component.Transaction;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;
using Intuit.Jalrato.Foundations.Primary;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Transaction;
using NHibernate;
using Xunit;

namespace Intuit.Jalrato.Foundations.Tests.Database
{
    public class ProcedureExecutorTests
    {
        /// <summary>
        /// Given in the order of the procedure's IN parameters; the value arrays in the tests
        /// follow the same order.
        /// </summary>
        private static readonly string[] sParameterNames = { "pTotal", "pRate", "pId", "pWhen", "pNumber" };
        private readonly IIxvitixDataAccessComponent mComponent = OrderDatabase.Factory.CreateDataAccessComponent();
        private readonly IxvitixTransactionManager mManager;
        private readonly ISession mSession;

        /// <summary>
        /// xUnit runs this before each test; the DROP lets the CREATE run again on a database that
        /// already has the procedure.
        /// </summary>
        public ProcedureExecutorTests()
        {
            mManager = IxvitixTransactionManagerImpl.CreateInstance(mComponent);
            mSession = OrderDatabase.Session(mComponent);
            using (IDbCommand command = mSession.Connection.CreateCommand())
            {
                command.CommandText = "DROP PROCEDURE IF EXISTS OrderEcho";
                command.ExecuteNonQuery();
                // The Seen column counts orders with the given number, which shows whether the
                // procedure sees rows the session wrote inside its open transaction.
                command.CommandText = "CREATE PROCEDURE OrderEcho(IN pTotal DECIMAL(13,2), IN pRate DECIMAL(13,8), "
                    + "IN pId VARCHAR(40), IN pWhen DATETIME, IN pNumber VARCHAR(50)) "
                    + "SELECT pTotal AS Total, pRate AS Rate, pId AS Id, pWhen AS DueAt, pNumber AS Number, "
                    + "(SELECT COUNT(*) FROM OrderHeader WHERE Number = pNumber) AS Seen";
                command.ExecuteNonQuery();
            }
        }

        // Typed inputs in, typed rows out, inside the session's transaction (the unflushed order is seen).
        [Fact]
        public void CallProcedureTakesTypedInputsAndReadsTypedRowsInTheSessionsTransaction()
        {
            IxvitixMoney total = new IxvitixMoney(new IxvitixDecimalImpl("12.50"));
            IxvitixDecimal rate = new IxvitixDecimalImpl("0.125");
            IxvitixUniqueId id = IxvitixUniqueId.CreateInstance("0123456789abcdef");
            // Kind Utc, so the calendar holds exactly this instant and the echoed DATETIME can be
            // compared with it.
            IxvitixCalendar when = IxvitixCalendar.CreateInstance(new DateTime(2024, 5, 1, 10, 15, 30, DateTimeKind.Utc));
            string number = Guid.NewGuid().ToString();

            mManager.Begin();
            mSession.Save(new OrderHeader { Number = number });
            // Flush sends the insert into the open transaction; without it the procedure would
            // count 0.
            mSession.Flush();
            // The types after the first entry turn each column back into a portable value: DECIMAL
            // into money or decimal, VARCHAR into a unique id, DATETIME into a calendar, and the
            // count into a long.
            IxvitixList<object[]> rows = new IxvitixProcedureExecutorImpl().CallProcedure(mSession.Connection, mSession.Transaction,
                "OrderEcho", new object[] { total, rate, id, when, number }, sParameterNames,
                new[] { typeof(object), typeof(IxvitixMoney), typeof(IxvitixDecimal), typeof(IxvitixUniqueId), typeof(IxvitixCalendar), typeof(string), typeof(long) },
                new[] { "Result", "Total", "Rate", "Id", "DueAt", "Number", "Seen" });
            // Rolled back before the asserts, so the order is never committed, even if an assert
            // fails.
            mManager.Rollback();

            IIxvitixIterator<object[]> iterator = rows.Iterator;
            object[] row = iterator.Next();
            Assert.False(iterator.HasNext());
            // Each typed value equals its input, and Seen is 1L: the procedure counted the flushed
            // but uncommitted order.
            Assert.Equal(new object[] { total, rate, id, when, number, 1L }, row);
            // The rate reads back as 0.125, not padded to the eight decimals of its DECIMAL(13,8)
            // parameter.
            Assert.Equal("0.125", row[1].ToString());
            // Counted in a separate session after the rollback, so 0 shows the insert lived only
            // in the rolled-back transaction.
            Assert.Equal(0, OrderDatabase.CountOrders(number));
        }

        [Fact]
        public void CallProcedureWithoutResultTypesReturnsNullAndRefusesMoneyThatIsNoNumber()
        {
            // The first four values are null, so null inputs are passed through; only the number
            // is given.
            object[] parameters = { null, null, null, null, "x" };
            mManager.Begin();
            try
            {
                // With null result types and names, no rows are read and the call returns null.
                Assert.Null(new IxvitixProcedureExecutorImpl().CallProcedure(mSession.Connection, mSession.Transaction,
                    "OrderEcho", parameters, sParameterNames, null, null));
                // The decimal constructor accepts "abc"; the failure comes only at the call, as an
                // IxvitixDatabaseException.
                parameters[0] = new IxvitixMoney(new IxvitixDecimalImpl("abc"));
                Assert.Throws<IxvitixDatabaseException>(() => new IxvitixProcedureExecutorImpl().CallProcedure(mSession.Connection,
                    mSession.Transaction, "OrderEcho", parameters, sParameterNames, null, null));
            }
            finally
            {
                // In finally, so a failing assert still ends the transaction the test began.
                mManager.Rollback();
            }
        }
    }
}
