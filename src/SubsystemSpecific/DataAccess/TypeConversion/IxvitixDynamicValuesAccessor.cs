/*
 * Maps an entity's custom specialization data for NHibernate through a getter and setter that
 * delegate to EntityHelper. Both act only once IxvitixEntityInfo reports its metadata initialized,
 * and only for entities whose instance definition is not an extension. Otherwise the getter
 * returns null and the setter does nothing. The accessor hands out the same two shared instances
 * for any type or property name.
 */
using System;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices;
using NHibernate.Properties;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.TypeConversion
{
    public sealed class IxvitixDynamicValuesAccessor : IPropertyAccessor
    {

        /// <summary>
        /// Getter Class that implements the magic methods neded to convert the
        /// readonly persistent properties back into the correct type and to access
        /// the correct field.
        /// </summary>
        [Serializable]
        public sealed class DynamicValuesGetter : IGetter
        {
            internal DynamicValuesGetter() { }
            public object GetForInsert(object owner, System.Collections.IDictionary mergeMap, NHibernate.Engine.ISessionImplementor session) { return Get(owner); }


            /// <summary>
            /// Unmarshal the blob into the IIxvitixDynamicCustomSpecializationData object
            /// and return that object.
            /// </summary>
            public object Get(object target)
            {
                IxvitixEntity entity = (IxvitixEntity)target;
                // DynamicCustomSpecializationData has no content - thus registry not yet initialized - we must not deserialize blob
                if (IxvitixEntityInfo.IsMetadataInitialized() && (!entity.EntityInfo.InstanceDefinition.IsExtension()))
                {
                    return EntityHelper.RetrieveCustomSpecializationData(entity);
                }
                else
                {
                    return null;
                }
            }

            public System.Reflection.MethodInfo Method
            {
                get
                {
                    return null;
                }
            }

            public string PropertyName
            {
                get
                {
                    return null;
                }
            }

            public Type ReturnType
            {
                get
                {
                    return typeof(IxvitixDynamicCustomSpecializationData);
                }
            }
        }

        /// <summary>
        /// Setter class that implements the methods needed to convert the back
        /// into a blob and to access the correct field
        /// </summary>
        [Serializable]
        public sealed class DynamicValuesSetter : ISetter
        {
            internal DynamicValuesSetter() { }

            /// <summary>
            /// Marshal the value into the blob.
            /// </summary>
            public void Set(Object target, Object value)
            {
                IxvitixEntity entity = (IxvitixEntity)target;
                // DynamicCustomSpecializationData has no content - thus registry not yet initialized - we must not serialize/store it
                if ((value != null) && IxvitixEntityInfo.IsMetadataInitialized() && (!entity.EntityInfo.InstanceDefinition.IsExtension()))
                {
                    EntityHelper.StoreCustomSpecializationData(entity, value);
                }
            }

            public System.Reflection.MethodInfo Method
            {
                get
                {
                    return null;
                }
            }

            public string PropertyName
            {
                get
                {
                    return null;
                }
            }

        }

        /// <summary>
        /// Shared, stateless instances: GetGetter and GetSetter ignore their arguments and always
        /// return these two.
        /// </summary>
        private static DynamicValuesSetter sDynamicValuesSetter = new DynamicValuesSetter();
        private static DynamicValuesGetter sDynamicValuesGetter = new DynamicValuesGetter();

        public bool CanAccessThroughReflectionOptimizer { get { return false; } }

        public IxvitixDynamicValuesAccessor()
        {
        }

        public IGetter GetGetter(Type type, String propertyName)
        {
            return sDynamicValuesGetter;
        }

        public ISetter GetSetter(Type type, String propertyName)
        {
            return sDynamicValuesSetter;
        }
    }
}
