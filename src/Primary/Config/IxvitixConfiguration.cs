using System;
using System.Collections;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Primary.Config
{
    /// <summary>
    /// A named configuration as the XML binder reads it from its file: the entries are the
    /// Entry elements of Entries.
    /// </summary>
    public sealed class IxvitixConfiguration : IIxvitixConfiguration
    {
        private readonly IxvitixMap<String, Object> mConfigurationEntries = new IxvitixMap<String, Object>();

        // Created by the XML binder
        private IxvitixConfiguration()
        {
        }

        /// <summary>
        /// The entries for the XML binder; setting them adds each to ConfigurationEntries.
        /// </summary>
        public IDictionary Entries
        {
            get
            {
                Hashtable entries = new Hashtable();
                IIxvitixIterator<String> iterator = mConfigurationEntries.KeyList.Iterator;
                while (iterator.HasNext())
                {
                    String key = iterator.Next();
                    entries[key] = mConfigurationEntries.GetItem(key);
                }
                return entries;
            }
            set
            {
                foreach (DictionaryEntry entry in value)
                {
                    mConfigurationEntries.Put((String)entry.Key, entry.Value);
                }
            }
        }

        public IxvitixMap<String, Object> ConfigurationEntries
        {
            get { return mConfigurationEntries; }
        }
    }
}
