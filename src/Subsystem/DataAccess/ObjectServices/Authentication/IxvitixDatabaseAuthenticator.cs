namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices.Authentication
{
    /// <summary>
    /// Authenticates to the database and gives the data context factory for it.
    /// </summary>
    public abstract class IxvitixDatabaseAuthenticator
    {
        /// <summary>
        /// Authenticates with the given configuration.
        /// </summary>
        public abstract IIxvitixDataContextFactory Authenticate(IxvitixDataAccessConfiguration configuration);
    }
}
