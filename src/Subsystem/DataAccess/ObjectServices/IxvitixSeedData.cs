using System.Collections;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices
{
    /// <summary>
    /// One seed entity: the name of its entity and its property values by property name.
    /// </summary>
    public class IxvitixSeedData
    {
        private string mEntityName;
        private IDictionary mPropertyValues = new Hashtable();

        public IxvitixSeedData()
        {
        }

        public string EntityName
        {
            get { return mEntityName; }
            set { mEntityName = value; }
        }

        public IDictionary PropertyValues
        {
            get { return mPropertyValues; }
            set { mPropertyValues = value; }
        }
    }
}
