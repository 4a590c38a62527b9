using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Collection;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity
{
    /// <summary>
    /// The type of an entity, with the definitions of its dynamic properties.
    /// </summary>
    public abstract class IxvitixAbstractEntityType
    {
        private IIxvitixDataSet<IxvitixDynamicPropertyDefinition> mDynamicPropertyDefinitions;

        protected IxvitixAbstractEntityType()
        {
        }

        #region Type

        /// <summary>
        /// The name of the type.
        /// </summary>
        public abstract string TypeName();

        /// <summary>
        /// True for a type defined at run time.
        /// </summary>
        public abstract bool IsDynamic();

        /// <summary>
        /// True for a type that extends another; no type here does.
        /// </summary>
        public virtual bool IsExtension()
        {
            return false;
        }

        /// <summary>
        /// The type whose permissions decide what may be done with entities of this type: the type itself.
        /// </summary>
        public virtual IxvitixAbstractEntityType AuthorizationBasis
        {
            get { return this; }
        }

        #endregion

        #region Dynamic property definitions

        /// <summary>
        /// The definitions of the type's dynamic properties.
        /// </summary>
        public virtual IIxvitixDataSet<IxvitixDynamicPropertyDefinition> DynamicPropertyDefinitions
        {
            get
            {
                if (mDynamicPropertyDefinitions == null)
                {
                    mDynamicPropertyDefinitions = IxvitixDataSetFactory.CreateInstance<IxvitixDynamicPropertyDefinition>();
                }
                return mDynamicPropertyDefinitions;
            }
        }

        /// <summary>
        /// The dynamic property definition with the lookup name, null when the type has none.
        /// </summary>
        public virtual IxvitixDynamicPropertyDefinition GetDynamicPropertyDefinition(string lookupName)
        {
            foreach (IxvitixDynamicPropertyDefinition definition in DynamicPropertyDefinitions)
            {
                if (definition.LookupName == lookupName)
                {
                    return definition;
                }
            }
            return null;
        }

        /// <summary>
        /// Read by NHibernate through IxvitixDynamicEntityTypePropertyAccessor.
        /// </summary>
        private IIxvitixDataSet<IxvitixDynamicPropertyDefinition> getPersistentDynamicPropertyDefinitions()
        {
            return DynamicPropertyDefinitions;
        }

        /// <summary>
        /// Written by NHibernate through IxvitixDynamicEntityTypePropertyAccessor.
        /// </summary>
        private void setPersistentDynamicPropertyDefinitions(IIxvitixDataSet<IxvitixDynamicPropertyDefinition> definitions)
        {
            mDynamicPropertyDefinitions = definitions;
        }

        #endregion
    }
}
