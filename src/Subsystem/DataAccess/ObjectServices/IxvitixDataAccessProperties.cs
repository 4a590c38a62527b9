#region Using

using Intuit.Jalrato.Foundations.Primary.Config;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Db;

#endregion

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices
{
    /// <summary>
    /// The data access settings of the application, read once from DataAccessProperties.xml
    /// in the application's base folder.
    /// </summary>
    public sealed class IxvitixDataAccessProperties
    {
        #region Fields

        private const string FileName = "DataAccessProperties.xml";

        private static readonly object sLock = new object();
        private static IxvitixDataAccessProperties sInstance;

        private string mDialect;
        private string mConnectionDriver;
        private string mConnectionProvider;
        private IxvitixDataAccessConfiguration mConfiguration;

        #endregion

        #region Construction

        // Created by the XML binder
        private IxvitixDataAccessProperties()
        {
        }

        /// <summary>
        /// The settings read from DataAccessProperties.xml.
        /// </summary>
        public static IxvitixDataAccessProperties Instance
        {
            get
            {
                lock (sLock)
                {
                    if (sInstance == null)
                    {
                        sInstance = (IxvitixDataAccessProperties)IxvitixConfigurationManager.Read(FileName, typeof(IxvitixDataAccessProperties));
                    }
                    return sInstance;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The NHibernate dialect class name.
        /// </summary>
        public string Dialect
        {
            get { return mDialect; }
            set { mDialect = value; }
        }

        /// <summary>
        /// The NHibernate connection driver class name.
        /// </summary>
        public string ConnectionDriver
        {
            get { return mConnectionDriver; }
            set { mConnectionDriver = value; }
        }

        /// <summary>
        /// The NHibernate connection provider class name.
        /// </summary>
        public string ConnectionProvider
        {
            get { return mConnectionProvider; }
            set { mConnectionProvider = value; }
        }

        /// <summary>
        /// The components, classes, mapping XMLs and properties to configure data access with.
        /// </summary>
        public IxvitixDataAccessConfiguration Configuration
        {
            get { return mConfiguration; }
            set { mConfiguration = value; }
        }

        /// <summary>
        /// The database type that the dialect names.
        /// </summary>
        public IxvitixDatabaseType DatabaseType
        {
            get { return IxvitixDatabaseType.ParseTypeFromString(mDialect); }
        }

        #endregion
    }
}
