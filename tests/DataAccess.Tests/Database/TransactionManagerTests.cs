/*
 * Checks how IxvitixTransactionManagerImpl nests over a component's session. Each Begin adds a
 * level, only the outermost Commit writes and notifies the observers, a Rollback at any level ends
 * every level, and a failing Begin is wrapped and leaves no transaction. The tests follow this
 * through Status and Transaction, through counts of committed orders taken in separate sessions,
 * and through how often an observer is called. Flushing before a commit puts the rows into the
 * database transaction, so a count of 0 after an inner commit shows the commit did not happen, not
 * that nothing was sent.
 */
using System;
using Intuit.Jalrato.Foundations.Component.Transaction;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Transaction;
using NHibernate.Cfg;
using Environment = NHibernate.Cfg.Environment;
using Xunit;

namespace Intuit.Jalrato.Foundations.Tests.Database
{
    public class TransactionManagerTests
    {
        /// <summary>
        /// A component of its own for each test, from the factory all the tests share.
        /// </summary>
        private readonly IIxvitixDataAccessComponent mComponent = OrderDatabase.Factory.CreateDataAccessComponent();

        // Only the outermost commit writes, and then notifies the observers once.
        [Fact]
        public void NestedCommitsWriteOnceAtTheOutermostAndNotifyObserversOnce()
        {
            IxvitixTransactionManager manager = IxvitixTransactionManagerImpl.CreateInstance(mComponent);
            OrderDatabase.Observer observer = new OrderDatabase.Observer();
            string number = Guid.NewGuid().ToString();

            Assert.Equal(IxvitixTransactionStatus.STATUS_NO_TRANSACTION, manager.Status);
            manager.Begin();
            Assert.Equal(IxvitixTransactionStatus.STATUS_ACTIVE, manager.Status);
            manager.AddObserver(observer);
            manager.Begin();
            // At the inner level Status reads STATUS_COMMITTING; the inner Commit below brings it
            // back to STATUS_ACTIVE.
            Assert.Equal(IxvitixTransactionStatus.STATUS_COMMITTING, manager.Status);
            OrderDatabase.Session(mComponent).Save(new OrderHeader { Number = number });
            OrderDatabase.Session(mComponent).Flush();
            manager.Commit();
            Assert.Equal(IxvitixTransactionStatus.STATUS_ACTIVE, manager.Status);
            // Counted in a separate session: the inner commit ended only its level and wrote
            // nothing.
            Assert.Equal(0, OrderDatabase.CountOrders(number));
            Assert.Equal(0, observer.Calls);
            manager.Commit();
            Assert.Equal(IxvitixTransactionStatus.STATUS_NO_TRANSACTION, manager.Status);
            Assert.Null(manager.Transaction);
            Assert.Equal(1, OrderDatabase.CountOrders(number));
            Assert.Equal(1, observer.Calls);

            // A further Begin and Commit leaves Calls at 1, so the observer was dropped once it
            // had been notified.
            manager.Begin();
            manager.Commit();
            Assert.Equal(1, observer.Calls);
        }

        [Fact]
        public void RollbackEndsEveryLevelAndDropsObservers()
        {
            IxvitixTransactionManager manager = IxvitixTransactionManagerImpl.CreateInstance(mComponent);
            OrderDatabase.Observer observer = new OrderDatabase.Observer();
            string number = Guid.NewGuid().ToString();

            // Two levels, with the observer added at the inner one.
            manager.Begin();
            manager.Begin();
            manager.AddObserver(observer);
            OrderDatabase.Session(mComponent).Save(new OrderHeader { Number = number });
            OrderDatabase.Session(mComponent).Flush();
            // One Rollback from the inner level ends both levels.
            manager.Rollback();
            Assert.Equal(IxvitixTransactionStatus.STATUS_NO_TRANSACTION, manager.Status);
            Assert.Null(manager.Transaction);
            // A Commit with no transaction open is accepted without throwing; the Begin and Commit
            // that follow make a fresh transaction, which does not call the dropped observer.
            manager.Commit();
            manager.Begin();
            manager.Commit();
            Assert.Equal(0, OrderDatabase.CountOrders(number));
            Assert.Equal(0, observer.Calls);
        }

        [Fact]
        public void FailedOutermostCommitDropsObservers()
        {
            IxvitixTransactionManager manager = IxvitixTransactionManagerImpl.CreateInstance(mComponent);
            OrderDatabase.Observer observer = new OrderDatabase.Observer();

            manager.Begin();
            manager.AddObserver(observer);
            // A number of 300 characters, which the outermost Commit is expected to fail on.
            OrderDatabase.Session(mComponent).Save(new OrderHeader { Number = new string('n', 300) });
            Assert.ThrowsAny<Exception>(() => manager.Commit());
            // The Rollback ends the failed transaction, so the Begin and Commit below start fresh.
            manager.Rollback();
            manager.Begin();
            manager.Commit();
            Assert.Equal(0, observer.Calls);
        }

        [Fact]
        public void FailingBeginIsATransactionExceptionAndLeavesNoTransaction()
        {
            // Points at port 1 on the local host, where no database is expected to answer. Setting
            // Hbm2ddlKeyWords to none stops NHibernate from opening a connection to read reserved
            // words while it builds the session factory, so only Begin meets the failure.
            Configuration configuration = new Configuration()
                .SetProperty(Environment.Dialect, "NHibernate.Dialect.MySQL5Dialect")
                .SetProperty(Environment.ConnectionDriver, "NHibernate.Driver.MySqlDataDriver")
                .SetProperty(Environment.ConnectionString, "server=127.0.0.1;port=1;user id=nobody")
                .SetProperty(Environment.Hbm2ddlKeyWords, "none");
            IIxvitixDataAccessComponent component =
                new IxvitixDataContextFactoryImpl(configuration.BuildSessionFactory()).CreateDataAccessComponent();
            IxvitixTransactionManager manager = IxvitixTransactionManagerImpl.CreateInstance(component);

            // Begin wraps the connection failure, with the database exception as the inner one.
            IxvitixTransactionException e = Assert.Throws<IxvitixTransactionException>(() => manager.Begin());
            Assert.IsType<IxvitixDatabaseException>(e.InnerException);
            Assert.Equal(IxvitixTransactionStatus.STATUS_NO_TRANSACTION, manager.Status);
            Assert.Null(manager.Transaction);
        }
    }
}
