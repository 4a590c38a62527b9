using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Collection;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices.DynamicEntity
{
    /// <summary>
    /// This class contains field values of one IxvitixDynamicEntity that is defined to have
    /// Lists.
    /// </summary>
    public class IxvitixDynamicEntityDataL : IxvitixDynamicEntityData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public IxvitixDynamicEntityDataL()
        {
        }

        #region IIxvitixDynamicEntityData Members

        private IIxvitixDataSet<IxvitixDynamicEntityDataList> mEntityDataLists;

        /// <summary>
        /// Gets a value indicating whether this object has data lists
        /// </summary>
        public override bool HasDataLists
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the entity list values.
        /// </summary>
        /// <value>The entity list values.</value>
        public override IIxvitixDataSet<IxvitixDynamicEntityDataList> EntityDataLists
        {
            get
            {
                if (mEntityDataLists == null)
                {
                    mEntityDataLists = IxvitixDataSetFactory.CreateInstance<IxvitixDynamicEntityDataList>();
                }
                return mEntityDataLists;
            }
            set { mEntityDataLists = value; }
        }

        internal static IIxvitixDynamicEntityData GetEntityDataForPropertyNum(int numProperties)
        {
            if (numProperties < 6)
            {
                return new IxvitixDynamicEntityDataL();
            }
            else if (numProperties < 11)
            {
                return new IxvitixDynamicEntityDataL10();
            }
            else if (numProperties < 21)
            {
                return new IxvitixDynamicEntityDataL20();
            }
            else
            {
                return new IxvitixDynamicEntityDataAcl128();
            }
        }

        #endregion
    }

    /// <summary>
    /// This class contains field values of one IxvitixDynamicEntity that is defined to have
    /// Lists.
    /// </summary>
    internal class IxvitixDynamicEntityDataL10 : IxvitixDynamicEntityDataL
    {
        public IxvitixDynamicEntityDataL10()
        {
        }
    }

    /// <summary>
    /// This class contains field values of one IxvitixDynamicEntity that is defined to have
    /// Lists.
    /// </summary>
    internal class IxvitixDynamicEntityDataL20 : IxvitixDynamicEntityDataL
    {
        public IxvitixDynamicEntityDataL20()
        {
        }
    }
}
