namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices
{
    /// <summary>
    /// Made by authenticating to the database; creates data contexts.
    /// </summary>
    public interface IIxvitixDataContextFactory
    {
        /// <summary>
        /// Creates a new, open data context.
        /// </summary>
        IIxvitixDataContext CreateDataContext();

        /// <summary>
        /// Creates a data access component whose contexts come from this factory.
        /// </summary>
        IIxvitixDataAccessComponent CreateDataAccessComponent();
    }
}
