using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Collection;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices.DynamicEntity
{
    /// <summary>
    /// This class contains field values of one IxvitixDynamicEntity that is defined to have both
    /// Dependants and Lists.
    /// </summary>
    public class IxvitixDynamicEntityDataCl : IxvitixDynamicEntityData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public IxvitixDynamicEntityDataCl()
        {
        }

        #region IIxvitixDynamicEntityData Members

        private IIxvitixDataSet<IIxvitixDynamicEntityData> mDependentEntityData;
        private IIxvitixDataSet<IxvitixDynamicEntityDataList> mEntityDataLists;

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
            set
            {
                mDependentEntityData = value;
            }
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
            set
            {
                mEntityDataLists = value;
            }
        }

        internal static IIxvitixDynamicEntityData GetEntityDataForPropertyNum(int numProperties)
        {
            if (numProperties < 6)
            {
                return new IxvitixDynamicEntityDataCl();
            }
            else if (numProperties < 11)
            {
                return new IxvitixDynamicEntityDataCl10();
            }
            else if (numProperties < 21)
            {
                return new IxvitixDynamicEntityDataCl20();
            }
            else
            {
                return new IxvitixDynamicEntityDataAcl128();
            }
        }

        #endregion
    }

    /// <summary>
    /// This class contains field values of one IxvitixDynamicEntity that is defined to have both
    /// Dependants and Lists.
    /// </summary>
    internal class IxvitixDynamicEntityDataCl10 : IxvitixDynamicEntityDataCl
    {
        public IxvitixDynamicEntityDataCl10()
        {
        }
    }

    /// <summary>
    /// This class contains field values of one IxvitixDynamicEntity that is defined to have both
    /// Dependants and Lists.
    /// </summary>
    internal class IxvitixDynamicEntityDataCl20 : IxvitixDynamicEntityDataCl
    {
        public IxvitixDynamicEntityDataCl20()
        {
        }
    }
}
