/*
 * Reference-counts nested transaction scopes on each thread so that only the outermost Begin opens
 * a transaction on the data access component's current context, and only the matching outermost
 * Commit commits it. The transaction, the nesting count and the post-commit observers live in
 * thread-static fields. Every instance used on one thread therefore sees the same state, while
 * each instance supplies its own data access component. Begin increments the count and Commit
 * decrements it until the outermost level is reached; Rollback ends everything at once, whatever
 * the depth. Observers registered through AddObserver run only after a successful outermost commit
 * and are discarded on rollback or a failed commit.
 */
using System;
using System.Threading;
using Intuit.Jalrato.Foundations.Component.Transaction;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Primary.Logging;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Transaction
{
    /// <summary>
    /// This is an implementation of the Transaction Manager. It will manage
    /// multiple nested transactions in a thread and will commit only when it
    /// has reached the count of 1. This class is thread safe, as the
    /// transaction status is statically maintained in the thread locals.
    /// </summary>
    /// <shortdesc>Transaction Manager Interface Implementation Class</shortdesc>
    public sealed class IxvitixTransactionManagerImpl : IxvitixTransactionManager
    {

        private static readonly IxvitixLogger Logger = IxvitixLogManager.GetLogger(typeof(IxvitixTransactionManagerImpl));
        /// <summary>
        /// Read once when the type is initialized, so changing the log level later does not switch
        /// the debug messages below on or off.
        /// </summary>
        private static readonly bool IsDebugEnabled = Logger.IsDebugEnabled();

        /// <summary>
        /// Stores the transaction in the thread. This is used to
        /// determine if a nested transaction exists. If it does exisit
        /// then the thread that called a second begin should not
        /// commit it because the first caller will be doing so.
        /// </summary>
        [ThreadStatic]
        private static IxvitixTransaction sTransaction;

        /// <summary>
        /// For reference counting of transactions - holds number of nested transactions in the thread.
        ///
        /// This core constraint here is that the number of commits must match the number of begins.
        ///
        /// If outer commit check on value fails, it tries to ignore the error and carry on
        /// (some 3rd-party code might throw an exception on commit, which means it will make another
        /// unnecessary call to commit in its own finally - we don't want to cause
        /// to an unexpected exit through a fatal error in that case).
        /// </summary>
        [ThreadStatic]
        private static int sRefcount = 0;

        /// <summary>
        /// Stores dataAccessComponent that we use to storm the Transactions
        /// </summary>
        private IIxvitixDataAccessComponent mDataAccessComponent;

        /// <summary>
        /// Observers of the thread that are notified after the outermost transaction has been committed.
        /// </summary>
        [ThreadStatic]
        private static IxvitixStack<IIxvitixTransactionManagerPostCommitObserver> sCommitObservers;

        /// <summary>
        /// We use a reference to the generic manager created in the subsystem
        /// to do transaction management. This enables us to sub-class
        /// the transaction manager separately when we need to.
        /// </summary>
        /// <param name="dac">The dataAccessComponent to storm the transactions</param>
        private IxvitixTransactionManagerImpl(IIxvitixDataAccessComponent dac)
        {
            // The component supplies the current context that every transaction of this instance
            // is opened on and closed through; the argument then goes through the not-null check
            // for the DataAccess module.
            this.mDataAccessComponent = dac;
            IxvitixParamValidator.CheckIsNotNull(dac, "dac", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
        }

        /// <summary>
        /// Returns a transaction manager whose transactions are opened on the current context of the given component.
        /// </summary>
        /// <param name="dac">The dataAccessComponent to storm the transactions</param>
        public static IxvitixTransactionManager CreateInstance(IIxvitixDataAccessComponent dac)
        {
            return new IxvitixTransactionManagerImpl(dac);
        }

        private void SetRefCount(int count)
        {
            sRefcount = count;
        }

        /// <summary>
        /// Starts a transaction - if a transaction does not exist.
        /// </summary>
        public sealed override void Begin()
        {
            if (IsDebugEnabled)
            {
                Logger.Debug("Begin: Current Thead Id = " + Thread.CurrentThread.ManagedThreadId);
            }

            // A negative count is treated as corrupt state. Zero means there is no transaction on
            // this thread, and any positive value is the number of Begin calls not yet matched by
            // a Commit.
            if (sRefcount >= 0)
            {
                if (sRefcount == 0)
                {
                    // this is the outermost transaction - need to start it
                    try
                    {
                        if (IsDebugEnabled)
                        {
                            Logger.Debug("Begin: starting outermost NHibernate transaction, refcount 0");
                        }
                        // Only the first Begin on a thread opens a real transaction. For example,
                        // Begin, Begin, Commit, Commit moves the count 0, 1, 2, 1, 0, and only the
                        // last Commit writes anything.
                        StartTransaction();
                        if (IsDebugEnabled)
                        {
                            Logger.Debug("Begin: Outermost NHibernate transaction started");
                        }
                    }
                    catch (IxvitixDatabaseException e)
                    {
                        // If opening fails, the context is closed and the transaction reference
                        // cleared before rethrowing. Because the increment below is skipped, the
                        // count stays at zero and the next Begin starts again from a clean state.
                        EndTransaction();
                        throw new IxvitixTransactionException("Begin: Problem starting NHibernate transaction: " + e.Message, e);
                    }
                }
                else
                {
                    // this is a nested transaction - no need to start, just increment refcount
                    if (IsDebugEnabled)
                    {
                        Logger.Debug("Begin: Creating inner transaction with refcount " + sRefcount);
                    }
                }

                // Both the outermost and nested paths reach this line, so the count grows by
                // exactly one per successful Begin.
                sRefcount++;
                if (IsDebugEnabled)
                {
                    Logger.Debug("Refcount incremented to " + sRefcount);
                }
            }
            else
            {
                // A negative count means Begin and Commit calls got out of step, so Begin refuses
                // to proceed and leaves the count as it is.
                String exceptionMessage = "Begin: attempt to start transaction when refcount has illegal value " + sRefcount;
                Logger.Fatal(exceptionMessage);

                // we don't know the state of the refcount - we must not allow the application to carry on
                throw new IxvitixTransactionException(exceptionMessage);
            }
        }

        /// <summary>
        /// Commits the transaction - if there are nested transactions in this
        ///                           thread and this is not the last one, the
        ///                           count will be decremented. Else, a commit
        ///                           will be applied.
        /// </summary>
        public sealed override void Commit()
        {

            if (IsDebugEnabled)
            {
                Logger.Debug("Commit: Current Thead Id = " + Thread.CurrentThread.ManagedThreadId);
            }

            // Commit matches the most recent Begin: a count above 1 only decrements, and a count
            // of exactly 1 does the real commit.
            if (sRefcount > 0)
            {
                if (sRefcount == 1)
                {
                    // outermost commit - we do the work
                    if (IsDebugEnabled)
                    {
                        Logger.Debug("Commit: Commiting outermost NHibernate transaction, refcount = " + sRefcount);
                    }

                    // commit transaction. This will trigger the flush of the current Hibernate SESSION.
                    try
                    {
                        // Commits the transaction opened by the outermost Begin. If this throws,
                        // the observers are discarded, the finally block below still runs and the
                        // exception then propagates, so none of them is notified by a later commit.
                        sTransaction.Commit();
                    }
                    catch
                    {
                        RemoveObservers();
                        throw;
                    }
                    finally
                    {
                        if (IsDebugEnabled)
                        {
                            Logger.Debug("Commit: Closing Hibernate Session and resetting refcount to 0");
                        }
                        EndTransaction(); // always close the session, never leave dangling
                        // if commit fails, and there is an entry in the session's commit cache then
                        // when this thread closes its session and a new one is created, the entries in
                        // the cache would cause additional updates to be executed in a future save
                        sRefcount = 0; // must always be set to zero - the transaction has ENDED
                                       // (whether or not it has been committed)
                                       // otherwise we loo the ThreadLocal for future use
                    }

                    if (IsDebugEnabled)
                    {
                        Logger.Debug("Commit: committed outermost NHibernate transaction, current refcount " + sRefcount);
                        Logger.Debug("Commit: commit was sucessful, now notifying callback observers");
                    }

                    // The count is already zero here, so an observer that calls Begin opens a new
                    // outermost transaction rather than nesting inside the one just committed.
                    NotifySuccessfulCommit();
                    // Clears whatever the notification loop did not pop, such as observers pushed
                    // by other observers while they ran, so nothing carries over to the next
                    // transaction on this thread.
                    RemoveObservers();

                    if (IsDebugEnabled)
                    {
                        Logger.Debug("Commit: commit was sucessful, done notifying callback observers");
                    }
                }
                else
                {
                    // Inner commit: nothing reaches the database yet. The work stays in the outer
                    // transaction until the count is back at 1 and that Commit runs.
                    sRefcount--;
                    if (IsDebugEnabled)
                    {
                        Logger.Debug("Commit: committed inner NHibernate transaction, current refcount " + sRefcount);
                    }
                }
            }
            else
            {
                // something is wrong
                if (sRefcount == 0)
                {
                    // attempting to commit when there is no current transaction - log an error but carry on
                    Logger.Error("Commit: no current transaction available to commit, current refcount 0");
                }
                else
                {
                    // Only negative counts reach here. Unlike the zero case above, they stop the
                    // call with an exception and leave the count unchanged.
                    String exceptionMessage = "Commit: attempt to commit when refcount has illegal value " + sRefcount;
                    Logger.Fatal(exceptionMessage);
                    throw new IxvitixTransactionException(exceptionMessage);
                }
            }
        }

        /// <summary>
        /// Rollback the transaction - the current tansaction in the thread, if
        ///                           exists will be set to roll back.
        /// </summary>
        public sealed override void Rollback()
        {
            if (IsDebugEnabled)
            {
                Logger.Debug("Rollback: Current Thread Id = " + Thread.CurrentThread.ManagedThreadId);
            }

            // Rollback ignores nesting depth: one call at any positive count discards the whole
            // transaction. Later Commit calls from outer scopes then find a count of zero and are
            // only logged.
            if (sRefcount > 0)
            {
                // if the transaction has at least been started and then the refcount
                // was decremented it will be 1 at this point
                if (sTransaction != null)
                {
                    try
                    {
                        if (IsDebugEnabled)
                        {
                            Logger.Debug("Rollback: Trying to rollback all NHibernate transactions");
                        }
                        sTransaction.Rollback();
                    }
                    finally
                    {
                        if (IsDebugEnabled)
                        {
                            Logger.Debug("Commit: Closing Hibernate Session and resetting refcount to 0");
                        }
                        // The count, the context and the observers are all reset in this finally
                        // block, so even a failed rollback leaves the thread with no transaction
                        // and no pending post-commit observers. The rollback exception itself
                        // still propagates.
                        sRefcount = 0;
                        EndTransaction();  // always close the session
                        RemoveObservers();
                    }
                }

                if (IsDebugEnabled)
                {
                    Logger.Debug("Rollback: Transaction is rolled back, refcount reset to " + sRefcount);
                }
            }
            else if (sRefcount == 0)
            {
                if (IsDebugEnabled)
                {
                    Logger.Debug("Rollback: no current transaction, refcount 0");
                }
            }
            else
            {
                // refcount has been erroneously set - state unknown
                String exceptionMessage = "Rollback: attempt to roll back when refcount has illegal value " + sRefcount + " (are begin/commit/rollbacks unmatched in calling code?)";
                // As in Begin and Commit, a negative count stops the call with an exception and is
                // left as it is.
                Logger.Fatal(exceptionMessage);
                // throw exception back to user code as this error is not expected
                throw new IxvitixTransactionException(exceptionMessage);
            }
        }


        /// <summary>
        /// Returns the current trnasction present in the thread - if any.
        /// </summary>
        /// <returns> Transaction Current transaction in this thread </returns>
        public sealed override IxvitixTransaction Transaction
        {
            get
            {
                // Null whenever no outermost transaction is open on the calling thread, including
                // after a commit, a rollback or a failed Begin.
                return sTransaction;
            }
        }

        /// <summary>
        ///  StartTransaction will start the transaction in the current context
        ///                   of the data access component.
        /// </summary>
        /// <exception cref="IxvitixDatabaseException">
        /// If the transaction could not be started.
        /// </exception>
        private void StartTransaction()
        {
            // Stores the new transaction in the thread-static field, so Commit and Rollback on the
            // same thread act on it, even when called through another instance of this manager.
            sTransaction = mDataAccessComponent.CurrentContext.BeginTransaction();
        }

        /// <summary>
        /// Closes the current context of the data access component and clears the transaction of the thread.
        /// </summary>
        private void EndTransaction()
        {
            // The context is closed first, and the transaction reference is cleared afterwards, so
            // Transaction reports null once the thread is done.
            mDataAccessComponent.CurrentContext.Close();
            sTransaction = null;
        }

        private void RemoveObservers()
        {
            // The stack is created lazily per thread, so a thread that never registered an
            // observer has nothing to clear.
            if (sCommitObservers != null)
            {
                sCommitObservers.Clear();
            }
        }

        /// <summary>
        /// Returns Status of the current transaction.
        /// </summary>
        /// <returns> The output could be one of the following:
        ///            IxvitixTransactionStatus.STATUS_NO_TRANSACTION, IxvitixTransactionStatus.STATUS_ACTIVE,
        ///            IxvitixTransactionStatus.STATUS_COMMITTING, IxvitixTransactionStatus.STATUS_UNKNOWN.
        /// </returns>
        public override IxvitixTransactionStatus Status
        {
            // Derived only from the count: 0 gives NO_TRANSACTION, 1 gives ACTIVE, 2 or more gives
            // COMMITTING, and a negative value gives UNKNOWN. For example, after Begin, Begin,
            // Commit the count is 1 and the status is ACTIVE.
            get
            {
                // This is good enough as long as you want to find out what status the next step in the sequence of
                // Begin-Commit-Rolback-Res.Mgr.Notified will have.

                if (sRefcount >= 0)
                {
                    if (sRefcount == 0)
                    {
                        return IxvitixTransactionStatus.STATUS_NO_TRANSACTION;
                    }
                    else if (sRefcount == 1)
                    {
                        // transaction has been started and refcount incremented by 1,
                        // so the next step is to commit the outermost transaction
                        return IxvitixTransactionStatus.STATUS_ACTIVE;
                    }
                    else // not 0 or 1
                    {
                        // we have at least 1 more call to begin than to commit
                        // so we are awaiting notification from the transaction resources
                        // (we might have a rollback though, which would make this incorrect)
                        return IxvitixTransactionStatus.STATUS_COMMITTING;
                    }
                }
                else
                {
                    // return the equivalent of unknown status, because refcount count is illegal and calling code probably going mad
                    return IxvitixTransactionStatus.STATUS_UNKNOWN;
                }
            }
        }

        public sealed override void AddObserver(IIxvitixTransactionManagerPostCommitObserver observer)
        {
            // Thread-static fields start out null on every thread, so each thread creates its own
            // stack on its first registration.
            if (sCommitObservers == null)
            {
                sCommitObservers = IxvitixStack<IIxvitixTransactionManagerPostCommitObserver>.CreateInstance<IIxvitixTransactionManagerPostCommitObserver>();
            }
            IxvitixParamValidator.CheckIsNotNull(observer, "observer", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
            // Registration is per thread. An observer is notified only by a Commit on the thread
            // that added it, and only once, because notification pops it.
            sCommitObservers.Push(observer);
        }

        private void NotifySuccessfulCommit()
        {
            // time to notify any post-commit observers
            // an observer would be registered by an action-like class that needs to/should perform an action
            // after the commit rather than committing the action operation (like a JMS send or a delete of a file) inside the transaction
            if (sCommitObservers != null)
            {
                // The size is captured before the loop because each Pop shrinks the stack; with
                // three observers registered, the loop pops exactly three times.
                int observerCount = sCommitObservers.Size;
                if (observerCount > 0)
                {

                    for (int i = 0; i < observerCount; i++)
                    {
                        // An exception from an observer, or from Pop itself, is absorbed and the
                        // loop moves on. One observer cannot stop the others or turn a completed
                        // commit into an error.
                        try
                        {
                            IIxvitixTransactionManagerPostCommitObserver observer = sCommitObservers.Pop();
                            observer.ObserveTransactionManagerPostCommit();
                        }
                        catch (Exception t)
                        {
                            // ignore absolutely everything - all observers must be notified without any possibility of being blocked
                            if (IsDebugEnabled)
                            {
                                Logger.Debug("Caught and absorbed exception from post-commit observer: " + t.ToString());
                            }
                        }
                    }
                }
            }
        }
    }
}
