namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate
{
    /// <summary>
    /// The connection string of the database, set by the application before it authenticates.
    /// </summary>
    public sealed class IxvitixDatabaseConnectionInfo
    {
        private static string sConnectionUrl;

        private IxvitixDatabaseConnectionInfo()
        {
        }

        public static string ConnectionUrl
        {
            get { return sConnectionUrl; }
            set { sConnectionUrl = value; }
        }
    }
}
