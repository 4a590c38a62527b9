/*
 * Produces the desktop base Configuration for IxvitixHibernateAuthenticator. It starts from the
 * generic "Hibernate-1" configuration entries, then adds the connection string, driver, provider
 * and dialect from the data-access settings, then the shared interceptor. Because the connection
 * settings are applied after the generic entries, they override any entry with the same name.
 */
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Primary.Config;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate;
using NHibernate;
using NHibernate.Cfg;
using System;
using System.Collections.Generic;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Authentication {
    public sealed class IxvitixSimpleDesktopAuthenticator : IxvitixHibernateAuthenticator {
        public IxvitixSimpleDesktopAuthenticator() {}

        protected sealed override Configuration AuthenticationInformation {
            get { return Configuration; }
        }

        /// <summary>
        /// A new Configuration is built on every read, so additions made by Authenticate on one
        /// call never carry over to the next.
        /// </summary>
        public static Configuration Configuration {
            get {
                Configuration config = new Configuration();
                AddHibernateProperties(config);
                AddConnectionProperties(config);
                AddInterceptor(config);
                return config;
            }
        }

		/// <summary>
		/// Copies the portable map into a Dictionary for Configuration.AddProperties. A value that
		/// is not a string raises IxvitixClassCastException, while a null value passes the cast and
		/// is stored as null.
		/// </summary>
		private static Dictionary<string, string> CreatePropertiesFromPortableStringObjectMap(IxvitixMap<String, Object> portableMap) {
			Dictionary<string, string> props = new Dictionary<string, string>(portableMap.Size);
			IIxvitixIterator<string> iterator = portableMap.KeyList.Iterator;
			while (iterator.HasNext()) {
				string key = iterator.Next();
				string value = null;
				try {
					value = ((string) portableMap.GetItem(key));
				} catch (InvalidCastException e) {
					throw new IxvitixClassCastException("Value in portable properties map is not a string, so it cannot be used to set a hibernate property: ", e, 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
				}

				props.Add(key, value);
			}

			return props;
		}

		private static void AddHibernateProperties(Configuration config) {
			// Settings come from the named configuration "Hibernate-1" held by the global
			// configuration manager.
			IIxvitixConfiguration hibernateConfiguration = Primary.Config.IxvitixConfigurationManager.Instance.GetConfiguration("Hibernate-1");
			IxvitixMap<String, Object> configurationEntries = hibernateConfiguration.ConfigurationEntries;
			config.AddProperties(CreatePropertiesFromPortableStringObjectMap(configurationEntries));
        }

		private static void AddConnectionProperties(Configuration config) {
			IxvitixDataAccessProperties dataAccessProperties = IxvitixDataAccessProperties.Instance;

			config.SetProperty("connection.connection_string",
				IxvitixDatabaseConnectionInfo.ConnectionUrl);
			config.SetProperty("connection.driver_class",
				dataAccessProperties.ConnectionDriver);
			config.SetProperty("connection.provider",
				dataAccessProperties.ConnectionProvider);
			config.SetProperty("dialect",
				dataAccessProperties.Dialect);
		}

		/// <summary>
		/// Every Configuration built here shares the one interceptor instance.
		/// </summary>
		private static void AddInterceptor(Configuration cfg) {
			cfg.Interceptor =
				IxvitixDataAccessHibernateInterceptor.Instance;
		}
	}
}
