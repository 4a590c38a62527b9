using System.Collections;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices
{
    /// <summary>
    /// Holds seed data: the entities to be put into a new database.
    /// </summary>
    public class IxvitixSeedDataContainer
    {
        private IList mSeedData = new ArrayList();

        public IxvitixSeedDataContainer()
        {
        }

        /// <summary>
        /// The seed data, each item an IxvitixSeedData.
        /// </summary>
        public IList SeedData
        {
            get { return mSeedData; }
            set { mSeedData = value; }
        }
    }
}
