/*
 * Builds an NHibernate session factory from a base Configuration supplied by a subclass and the
 * components, classes, XML mappings and properties held in an IxvitixDataAccessConfiguration, then
 * wraps it in an IxvitixDataContextFactoryImpl. Authenticate checks its argument, logs the inputs
 * at debug level, and adds each kind of input to the base Configuration through a private helper
 * in a fixed order before building. MappingExceptions raised while adding are rethrown as
 * IxvitixMappingException. At build time, mapping errors become IxvitixMappingException and other
 * Hibernate errors become IxvitixDatabaseException. ConfigurationSucceeded is called on the input
 * only once the factory exists.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Primary.Logging;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices.Authentication;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.Util;
using NHibernate;
using NHibernate.Cfg;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Authentication {
    public abstract class IxvitixHibernateAuthenticator : IxvitixDatabaseAuthenticator {

		private static readonly IxvitixLogger Logger = IxvitixLogManager.GetLogger(typeof(IxvitixHibernateAuthenticator));

        protected IxvitixHibernateAuthenticator() {	}

        /// <summary>
        /// Authenticate reads this once per call and adds everything to the object it returns, so
        /// the additions land on whichever instance the subclass hands back.
        /// </summary>
        protected abstract Configuration AuthenticationInformation { get; }
        
        /// <summary>
        /// Each component's assembly is loaded from its path and its embedded mappings are added.
        /// The first MappingException ends the loop, and assemblies already added stay in the
        /// Configuration.
        /// </summary>
        private void AddConfiguredComponents(Configuration configuration, IxvitixList<IxvitixComponentInfo> components) {
            IIxvitixIterator<IxvitixComponentInfo> iterator = components.Iterator;

			try {
				while (iterator.HasNext()) {
					IxvitixComponentInfo component = iterator.Next();
					configuration.AddAssembly(
						IxvitixAssemblyUtilities.LoadAssembly(component.Pathname));
				}
			} catch (MappingException e) {
				throw new IxvitixMappingException("Problem adding component: ", e);
			}
		}

		private static void AddConfiguredClasses(Configuration configuration, IxvitixList<Type> classes) {
			IIxvitixIterator<Type> iterator = classes.Iterator;

			try {
				while (iterator.HasNext()) {
					Type ixvitixClass = iterator.Next();
					configuration.AddClass(ixvitixClass);
				}
			} catch (MappingException e) {
				throw new IxvitixMappingException("Problem adding class: ", e);
			}
		}

		private static void AddConfiguredXmls(Configuration configuration, IxvitixList<string> xmls) {
			IIxvitixIterator<string> iterator = xmls.Iterator;

			try {
				while (iterator.HasNext()) {
					configuration.AddXml(iterator.Next());
				}
			} catch (MappingException e) {
				throw new IxvitixMappingException("Problem adding mapping XML: ", e);
			}
		}

		/// <summary>
		/// Unlike the other helpers this does no exception translation. Each SetProperty replaces
		/// any earlier value for the same key.
		/// </summary>
		private static void AddConfiguredProperties(Configuration configuration, IxvitixMap<String, String> properties) {
            IIxvitixIterator<String> iterator = properties.KeyList.Iterator;

            while (iterator.HasNext()) {
                string key = iterator.Next();
                configuration.SetProperty(key, properties.GetItem(key));
            }
        }

        public override IIxvitixDataContextFactory Authenticate(
                IxvitixDataAccessConfiguration configuration) {
            IxvitixParamValidator.CheckIsNotNull(configuration, "configuration", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);

			bool isDebug = Logger.IsDebugEnabled();
			if (isDebug) {
				Logger.Debug("Initializing Components:");
				Logger.Debug(configuration.Components);
				Logger.Debug("Initializing Classes:");
				Logger.Debug(configuration.Classes);
				Logger.Debug("Initializing XMLs:");
				Logger.Debug(configuration.Xmls);
				Logger.Debug("Initializing Properties:");
				Logger.Debug(configuration.Properties);
			}

            // Properties are applied last, so a key also set by the subclass's base Configuration
            // ends up with the data-access configuration's value.
            Configuration authentication = AuthenticationInformation;
            AddConfiguredComponents(authentication, configuration.Components);
            AddConfiguredClasses(authentication, configuration.Classes);
            AddConfiguredXmls(authentication, configuration.Xmls);
            AddConfiguredProperties(authentication, configuration.Properties);

			Logger.Info("Authenticating to database.");
			if (isDebug) {
				Logger.Debug(authentication);
			}

			try {
				ISessionFactory sessionFactory = authentication.BuildSessionFactory();

				IIxvitixDataContextFactory dataContextFactory =
					new IxvitixDataContextFactoryImpl(sessionFactory);
				// Reached only after BuildSessionFactory succeeds. A failed build leaves the
				// configuration without this success notification.
				configuration.ConfigurationSucceeded();
				return dataContextFactory;
			} catch (MappingException e) {
				throw new IxvitixMappingException("Mapping error: ", e);
			} catch (HibernateException e) {
				throw new IxvitixDatabaseException("Problem creating Data Context Factory: ", e);
			}
		}
    }
}
