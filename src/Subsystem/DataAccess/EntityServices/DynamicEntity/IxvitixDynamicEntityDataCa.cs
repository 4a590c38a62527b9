using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Collection;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices.DynamicEntity
{
    /// <summary>
    /// This class contains field values of one JALRATODynamicEntity that is defined to have both
    /// Dependants and Associations.
    /// </summary>
    public class IxvitixDynamicEntityDataCa : IxvitixDynamicEntityData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public IxvitixDynamicEntityDataCa()
        {
        }

        #region IIxvitixDynamicEntityData Members

        private IIxvitixDataSet<IIxvitixDynamicEntityData> mDependentEntityData;
        private IIxvitixDataSet<IIxvitixDynamicEntityData> mAssociatedEntityData;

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

        #endregion

        internal static IIxvitixDynamicEntityData GetEntityDataForPropertyNum(int numProperties)
        {
            if (numProperties < 6)
            {
                return new IxvitixDynamicEntityDataCa();
            }
            else if (numProperties < 11)
            {
                return new IxvitixDynamicEntityDataCa10();
            }
            else if (numProperties < 21)
            {
                return new IxvitixDynamicEntityDataCa20();
            }
            else
            {
                return new IxvitixDynamicEntityDataAcl128();
            }
        }
    }

    /// <summary>
    /// This class contains field values of one JALRATODynamicEntity that is defined to have both Dependants and Associations.
    /// </summary>
    internal class IxvitixDynamicEntityDataCa10 : IxvitixDynamicEntityDataCa
    {
        public IxvitixDynamicEntityDataCa10()
        {
        }
    }

    /// <summary>
    /// This class contains field values of one JALRATODynamicEntity that is defined to have both Dependants and Associations.
    /// </summary>
    internal class IxvitixDynamicEntityDataCa20 : IxvitixDynamicEntityDataCa
    {
        public IxvitixDynamicEntityDataCa20()
        {
        }
    }
}
