using NHibernate.Cfg;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate
{
    /// <summary>
    /// The NHibernate configuration of hibernate.cfg.xml in the application's base folder.
    /// </summary>
    public sealed class IxvitixHibernateConfiguration
    {
        private IxvitixHibernateConfiguration()
        {
        }

        /// <summary>
        /// A new configuration read from hibernate.cfg.xml, with the data access interceptor.
        /// </summary>
        public static Configuration Configuration
        {
            get
            {
                Configuration config = new Configuration().Configure();
                config.Interceptor = IxvitixDataAccessHibernateInterceptor.Instance;
                return config;
            }
        }
    }
}
