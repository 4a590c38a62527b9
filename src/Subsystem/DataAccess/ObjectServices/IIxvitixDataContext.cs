using Intuit.Jalrato.Foundations.Component.Transaction;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices
{
    /// <summary>
    /// A unit of work with the database.
    /// </summary>
    public interface IIxvitixDataContext
    {
        /// <summary>
        /// Starts a transaction in this context.
        /// </summary>
        /// <exception cref="Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception.IxvitixDatabaseException">
        /// If the transaction could not be started.
        /// </exception>
        IxvitixTransaction BeginTransaction();

        /// <summary>
        /// Closes this context; the component's next context is a new one.
        /// </summary>
        void Close();
    }
}
