using System;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity
{
    /// <summary>
    /// The definition of a property of an entity type: the name it is looked up by, the type of its
    /// values and the limits of its values.
    /// </summary>
    public abstract class IxvitixAbstractPropertyDefinition
    {
        private string mLookupName;
        private Type mActualType;
        private int mScale;
        private int mLength;

        protected IxvitixAbstractPropertyDefinition()
        {
        }

        #region Properties

        /// <summary>
        /// The name the property is looked up by.
        /// </summary>
        public virtual string LookupName
        {
            get { return mLookupName; }
            set { mLookupName = value; }
        }

        /// <summary>
        /// The type of the property's values.
        /// </summary>
        public virtual Type ActualType
        {
            get { return mActualType; }
            set { mActualType = value; }
        }

        /// <summary>
        /// The number of decimals of a decimal value.
        /// </summary>
        public virtual int Scale
        {
            get { return mScale; }
            set { mScale = value; }
        }

        /// <summary>
        /// The greatest length of a string value; 0 or less for no limit.
        /// </summary>
        public virtual int Length
        {
            get { return mLength; }
            set { mLength = value; }
        }

        #endregion
    }
}
