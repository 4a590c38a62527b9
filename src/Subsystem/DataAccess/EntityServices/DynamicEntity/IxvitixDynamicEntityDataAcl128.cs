using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Collection;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices.DynamicEntity
{
    /// <summary>
    /// This class contains field values of one IxvitixDynamicEntity that may have Dependants,
    /// Associations and Lists, with up to 128 fields.
    /// </summary>
    public class IxvitixDynamicEntityDataAcl128 : IxvitixDynamicEntityData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public IxvitixDynamicEntityDataAcl128()
        {
        }

        #region IIxvitixDynamicEntityData Members

        private IIxvitixDataSet<IIxvitixDynamicEntityData> mDependentEntityData;
        private IIxvitixDataSet<IIxvitixDynamicEntityData> mAssociatedEntityData;
        private IIxvitixDataSet<IxvitixDynamicEntityDataList> mEntityDataLists;

        /// <summary>
        /// Gets a value indicating whether this object has associations
        /// </summary>
        public override bool HasAssociations
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether this object has dependents
        /// </summary>
        public override bool HasDependents
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether this object has data lists
        /// </summary>
        public override bool HasDataLists
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the dependant entity data.
        /// </summary>
        /// <value>The dependant entity data.</value>
        public override IIxvitixDataSet<IIxvitixDynamicEntityData> DependentEntityData
        {
            get
            {
                if (mDependentEntityData == null)
                {
                    mDependentEntityData = IxvitixDataSetFactory.CreateInstance<IIxvitixDynamicEntityData>();
                }
                return mDependentEntityData;
            }
            set { mDependentEntityData = value; }
        }

        /// <summary>
        /// Gets or sets the associated entity data.
        /// </summary>
        /// <value>The associated entity data.</value>
        public override IIxvitixDataSet<IIxvitixDynamicEntityData> AssociatedEntityData
        {
            get
            {
                if (mAssociatedEntityData == null)
                {
                    mAssociatedEntityData = IxvitixDataSetFactory.CreateInstance<IIxvitixDynamicEntityData>();
                }
                return mAssociatedEntityData;
            }
            set { mAssociatedEntityData = value; }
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

        #endregion
    }
}
