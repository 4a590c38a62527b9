using System;
using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity
{
    /// <summary>
    /// The definition of a property defined at run time. Its value is held as a string in the slot
    /// of the entity's dynamic values that SlotIndex names.
    /// </summary>
    public class IxvitixDynamicPropertyDefinition : IxvitixAbstractPropertyDefinition
    {
        private IxvitixUniqueId mId;
        private int mSlotIndex;

        public IxvitixDynamicPropertyDefinition()
        {
        }

        public IxvitixDynamicPropertyDefinition(string lookupName, Type actualType, int slotIndex)
        {
            LookupName = lookupName;
            ActualType = actualType;
            SlotIndex = slotIndex;
        }

        #region Properties

        public virtual IxvitixUniqueId Id
        {
            get { return mId; }
            set { mId = value; }
        }

        /// <summary>
        /// The slot of the dynamic values that holds the property's value.
        /// </summary>
        public virtual int SlotIndex
        {
            get { return mSlotIndex; }
            set { mSlotIndex = value; }
        }

        #endregion
    }
}
