using System;
using System.Reflection;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices.DynamicEntity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity
{
    /// <summary>
    /// Base of the entities: an id, who created and last modified the entity and when, and the
    /// values of its dynamic properties. An entity of a dynamic type keeps its values in the
    /// dynamic entity data that fits the type; an entity of a class keeps the values of its custom
    /// fields in a custom specialization data.
    /// </summary>
    public class IxvitixEntity
    {
        private IxvitixUniqueId mId;
        private string mCreatorId;
        private IxvitixCalendar mCreatedDate;
        private string mModifierId;
        private IxvitixCalendar mModifiedDate;

        private readonly IxvitixDynamicEntityType mDynamicEntityType;
        private IIxvitixDynamicValues mDynamicValues;
        private IxvitixEntityInfo mEntityInfo;

        #region Building

        protected IxvitixEntity()
        {
        }

        /// <summary>
        /// An entity of the dynamic type, with empty data of the kind that fits the type.
        /// </summary>
        public IxvitixEntity(IxvitixDynamicEntityType dynamicEntityType)
        {
            IxvitixParamValidator.CheckIsNotNull(dynamicEntityType, "dynamicEntityType", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
            mDynamicEntityType = dynamicEntityType;
            mDynamicValues = IxvitixDynamicEntityData.CreateInstance(dynamicEntityType);
        }

        #endregion

        #region Properties

        public virtual IxvitixUniqueId Id
        {
            get { return mId; }
            set { mId = value; }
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

        /// <summary>
        /// The type of the entity.
        /// </summary>
        public virtual IxvitixEntityInfo EntityInfo
        {
            get
            {
                if (mEntityInfo == null)
                {
                    IxvitixAbstractEntityType instanceDefinition = IxvitixEntityType.GetInstance(GetType());
                    mEntityInfo = new IxvitixEntityInfo(mDynamicEntityType ?? instanceDefinition, instanceDefinition);
                }
                return mEntityInfo;
            }
        }

        /// <summary>
        /// The values of the dynamic properties: the dynamic entity data of an entity of a dynamic
        /// type, the custom specialization data of another entity (null until it has one).
        /// </summary>
        public virtual IIxvitixDynamicValues DynamicValues
        {
            get { return mDynamicValues; }
            protected internal set { mDynamicValues = value; }
        }

        #endregion

        #region Property access

        /// <summary>
        /// Sets the property with the lookup name: a dynamic property of the entity's type is kept
        /// as a string in the dynamic values, any other name sets the class's property.
        /// </summary>
        public virtual void SetProperty(string lookupName, object value)
        {
            IxvitixDynamicPropertyDefinition definition = GetDynamicPropertyDefinition(lookupName);
            if (definition != null)
            {
                if (mDynamicValues == null)
                {
                    mDynamicValues = new IxvitixDynamicCustomSpecializationData();
                }
                mDynamicValues.SetDataValue(definition.SlotIndex, IxvitixDynamicEntityDataConversionUtilities.ConvertValueToString(definition.ActualType, value));
            }
            else
            {
                GetClassProperty(lookupName).SetValue(this, value, null);
            }
        }

        /// <summary>
        /// Gets the property with the lookup name, as SetProperty sets it.
        /// </summary>
        public virtual object GetProperty(string lookupName)
        {
            IxvitixDynamicPropertyDefinition definition = GetDynamicPropertyDefinition(lookupName);
            if (definition != null)
            {
                string valueString = (mDynamicValues == null ? null : mDynamicValues.GetDataValue(definition.SlotIndex));
                return IxvitixDynamicEntityDataConversionUtilities.ConvertValueFromString(definition.ActualType, valueString);
            }
            return GetClassProperty(lookupName).GetValue(this, null);
        }

        private IxvitixDynamicPropertyDefinition GetDynamicPropertyDefinition(string lookupName)
        {
            IxvitixParamValidator.CheckIsNotNullOrBlankString(lookupName, "lookupName", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
            return EntityInfo.Definition.GetDynamicPropertyDefinition(lookupName);
        }

        private PropertyInfo GetClassProperty(string lookupName)
        {
            PropertyInfo property = GetType().GetProperty(lookupName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null)
            {
                throw new ArgumentException("Entity of type '" + EntityInfo.Definition.TypeName() + "' has no property '" + lookupName + "'", "lookupName");
            }
            return property;
        }

        #endregion
    }
}
