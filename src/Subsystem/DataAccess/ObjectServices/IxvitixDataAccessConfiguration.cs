/*
 * Collects what data access is to be configured with: component assembly paths, persistent
 * classes, mapping XML strings and named string properties, plus a flag for when a data context
 * factory has been built. Each collection is made once through IxvitixFactory and kept in a
 * read-only field, so each getter hands out the same live collection that the matching Add method
 * fills, and callers may add through either. The flag only ever goes from false to true.
 */
#region Using

using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

#endregion

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices
{
    /// <summary>
    /// The components, classes, mapping XMLs and properties that data access is configured with.
    /// </summary>
    public class IxvitixDataAccessConfiguration
    {
        #region Fields

        /// <summary>
        /// Never replaced after construction, so items added through Components and through
        /// AddComponent end up in this one list, in the order they were added.
        /// </summary>
        private readonly IxvitixList<IxvitixComponentInfo> mComponents = IxvitixFactory.Instance.CreateArrayList<IxvitixComponentInfo>();
        private readonly IxvitixList<Type> mClasses = IxvitixFactory.Instance.CreateArrayList<Type>();
        private readonly IxvitixList<string> mXmls = IxvitixFactory.Instance.CreateArrayList<string>();
        /// <summary>
        /// Keyed by property name; AddProperty goes through Put, so what a repeated name does
        /// depends on IxvitixMap.
        /// </summary>
        private readonly IxvitixMap<String, String> mProperties = IxvitixFactory.Instance.CreateHashMap<String, String>();
        /// <summary>
        /// Starts false, and only ConfigurationSucceeded sets it; nothing here clears it again.
        /// </summary>
        private bool mConfigurationSucceeded;

        #endregion

        public IxvitixDataAccessConfiguration()
        {
        }

        #region Properties

        public IxvitixList<IxvitixComponentInfo> Components
        {
            get { return mComponents; }
        }

        public IxvitixList<Type> Classes
        {
            get { return mClasses; }
        }

        public IxvitixList<string> Xmls
        {
            get { return mXmls; }
        }

        public IxvitixMap<String, String> Properties
        {
            get { return mProperties; }
        }

        /// <summary>
        /// True once a data context factory has been built from this configuration.
        /// </summary>
        public bool IsConfigurationSucceeded
        {
            get { return mConfigurationSucceeded; }
        }

        #endregion

        #region Methods

        public void AddComponent(IxvitixComponentInfo component)
        {
            mComponents.Add(component);
        }

        public void AddClass(Type ixvitixClass)
        {
            mClasses.Add(ixvitixClass);
        }

        public void AddXml(string xml)
        {
            mXmls.Add(xml);
        }

        public void AddProperty(string name, string value)
        {
            // The name and value are stored as given, with no check for null or empty strings.
            mProperties.Put(name, value);
        }

        /// <summary>
        /// Records that a data context factory has been built from this configuration.
        /// </summary>
        public void ConfigurationSucceeded()
        {
            mConfigurationSucceeded = true;
        }

        #endregion
    }
}
