using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Collection;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices.DynamicEntity
{
    /// <summary>
    /// Base of the classes that contain the field values of one dynamic entity. This base holds
    /// neither dependents, associations nor data lists; each subclass holds the ones its name says
    /// (C dependents, a associations, l lists) for a number of fields.
    /// </summary>
    public abstract class IxvitixDynamicEntityData : IxvitixDynamicEntityDataValues, IIxvitixDynamicEntityData
    {
        #region private members

        private IxvitixUniqueId mDynamicEntityTypeId;
        private string mCreatorId;
        private IxvitixCalendar mCreatedDate;
        private string mModifierId;
        private IxvitixCalendar mModifiedDate;

        #endregion

        protected IxvitixDynamicEntityData()
        {
        }

        /// <summary>
        /// New, empty data for an entity of the type: the class that holds the dependents,
        /// associations and data lists that the type has, sized by the number of value slots
        /// its properties use.
        /// </summary>
        public static IIxvitixDynamicEntityData CreateInstance(IxvitixDynamicEntityType entityType)
        {
            IxvitixParamValidator.CheckIsNotNull(entityType, "entityType", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);

            int numProperties = 0;
            foreach (IxvitixDynamicPropertyDefinition definition in entityType.DynamicPropertyDefinitions)
            {
                if (definition.SlotIndex >= numProperties)
                {
                    numProperties = definition.SlotIndex + 1;
                }
            }

            IIxvitixDynamicEntityData entityData;
            if (entityType.HasDependents && entityType.HasAssociations && !entityType.HasDataLists)
            {
                entityData = IxvitixDynamicEntityDataCa.GetEntityDataForPropertyNum(numProperties);
            }
            else if (entityType.HasDependents && !entityType.HasAssociations && entityType.HasDataLists)
            {
                entityData = IxvitixDynamicEntityDataCl.GetEntityDataForPropertyNum(numProperties);
            }
            else if (!entityType.HasDependents && !entityType.HasAssociations && entityType.HasDataLists)
            {
                entityData = IxvitixDynamicEntityDataL.GetEntityDataForPropertyNum(numProperties);
            }
            else
            {
                entityData = new IxvitixDynamicEntityDataAcl128();
            }
            ((IxvitixDynamicEntityData)entityData).DynamicEntityTypeId = entityType.Id;
            return entityData;
        }

        #region public properties

        /// <summary>
        /// Gets or sets the id of the dynamic entity type whose entity this data belongs to.
        /// </summary>
        public virtual IxvitixUniqueId DynamicEntityTypeId
        {
            get { return mDynamicEntityTypeId; }
            set { mDynamicEntityTypeId = value; }
        }

        public virtual string CreatorId
        {
            get { return mCreatorId; }
            set { mCreatorId = value; }
        }

        public virtual IxvitixCalendar CreatedDate
        {
            get { return mCreatedDate; }
            set { mCreatedDate = value; }
        }

        public virtual string ModifierId
        {
            get { return mModifierId; }
            set { mModifierId = value; }
        }

        public virtual IxvitixCalendar ModifiedDate
        {
            get { return mModifiedDate; }
            set { mModifiedDate = value; }
        }

        #endregion

        #region IIxvitixDynamicEntityData Members

        /// <summary>
        /// Gets a value indicating whether this object has associations
        /// </summary>
        public virtual bool HasAssociations
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this object has dependents
        /// </summary>
        public virtual bool HasDependents
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this object has data lists
        /// </summary>
        public virtual bool HasDataLists
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the dependant entity data; this data holds none.
        /// </summary>
        public virtual IIxvitixDataSet<IIxvitixDynamicEntityData> DependentEntityData
        {
            get { return null; }
            set { CheckNoSet(value, "dependent entity data"); }
        }

        /// <summary>
        /// Gets or sets the associated entity data; this data holds none.
        /// </summary>
        public virtual IIxvitixDataSet<IIxvitixDynamicEntityData> AssociatedEntityData
        {
            get { return null; }
            set { CheckNoSet(value, "associated entity data"); }
        }

        /// <summary>
        /// Gets or sets the entity list values; this data holds none.
        /// </summary>
        public virtual IIxvitixDataSet<IxvitixDynamicEntityDataList> EntityDataLists
        {
            get { return null; }
            set { CheckNoSet(value, "data lists"); }
        }

        private void CheckNoSet(object value, string setName)
        {
            if (value != null)
            {
                throw new IxvitixDynamicEntityDataException("Dynamic entity data " + GetType().Name + " holds no " + setName);
            }
        }

        #endregion
    }
}
