using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity
{
    /// <summary>
    /// An entity type defined at run time. Its entities hold their values in dynamic entity data:
    /// up to MaxDataValues values, with dependents, associations and data lists as the type says.
    /// </summary>
    public class IxvitixDynamicEntityType : IxvitixAbstractEntityType
    {
        /// <summary>
        /// The number of values that dynamic entity data holds (Value0 to Value127).
        /// </summary>
        public const int MaxDataValues = 128;

        /// <summary>
        /// The number of custom field values that an entity holds (Value0 to Value29).
        /// </summary>
        public const int MaxFieldValues = 30;

        private IxvitixUniqueId mId;
        private string mName;
        private bool mHasDependents;
        private bool mHasAssociations;
        private bool mHasDataLists;

        public IxvitixDynamicEntityType()
        {
        }

        public IxvitixDynamicEntityType(string name)
        {
            mName = name;
        }

        #region Properties

        public virtual IxvitixUniqueId Id
        {
            get { return mId; }
            set { mId = value; }
        }

        public virtual string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// Whether the data of its entities has dependent entity data.
        /// </summary>
        public virtual bool HasDependents
        {
            get { return mHasDependents; }
            set { mHasDependents = value; }
        }

        /// <summary>
        /// Whether the data of its entities has associated entity data.
        /// </summary>
        public virtual bool HasAssociations
        {
            get { return mHasAssociations; }
            set { mHasAssociations = value; }
        }

        /// <summary>
        /// Whether the data of its entities has data lists.
        /// </summary>
        public virtual bool HasDataLists
        {
            get { return mHasDataLists; }
            set { mHasDataLists = value; }
        }

        #endregion

        public override string TypeName()
        {
            return mName;
        }

        public override bool IsDynamic()
        {
            return true;
        }
    }
}
