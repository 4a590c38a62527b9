/*
 * Lets NHibernate read and write three set-valued properties of a dynamic entity data object,
 * translating between the entity's own data-set wrapper and the Iesi ISet collections the mapper
 * works with. GetGetter and GetSetter choose one of six shared getter or setter instances by exact
 * property name: DependentEntityData, EntityDataLists or AssociatedEntityData. Each getter casts
 * the stored value to IxvitixDataSetImpl and returns its ToSpecific result, and each setter wraps an
 * incoming ISet in a new IxvitixDataSetImpl. Null passes through unchanged in both directions.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices.DynamicEntity;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.Util.Collection;
using NHibernate.Properties;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.TypeConversion
{
    public sealed class IxvitixDynamicEntityDataPropertyAccessor : IPropertyAccessor
    {

        [Serializable]
        public sealed class DependentEntityDataGetter : IGetter
        {
            internal DependentEntityDataGetter() { }
            public object GetForInsert(object owner, System.Collections.IDictionary mergeMap, NHibernate.Engine.ISessionImplementor session) { return Get(owner); }

            public object Get(object target)
            {
                // The target must be a concrete IxvitixDynamicEntityData and its stored set a
                // IxvitixDataSetImpl; any other type makes these casts throw InvalidCastException.
                IxvitixDynamicEntityData entityData = (IxvitixDynamicEntityData)target;
                IxvitixDataSetImpl<IIxvitixDynamicEntityData> dataSet = (IxvitixDataSetImpl<IIxvitixDynamicEntityData>)entityData.DependentEntityData;
                // A property that was never assigned, or was assigned null by the setter, reads
                // back as null rather than as an empty set.
                return (dataSet == null ? null : dataSet.ToSpecific());
            }

            public System.Reflection.MethodInfo Method
            {
                get
                {
                    // No reflected method backs this getter, since the value is computed in Get;
                    // PropertyName likewise reports null.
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
                    // Reports the property type as an Iesi generic set of IIxvitixDynamicEntityData,
                    // which is the form the matching setter casts incoming values to.
                    return typeof(Iesi.Collections.Generic.ISet<IIxvitixDynamicEntityData>);
                }
            }
        }

        [Serializable]
        public sealed class DependentEntityDataSetter : ISetter
        {
            internal DependentEntityDataSetter() { }

            public void Set(Object target, Object value)
            {
                IxvitixDynamicEntityData anEntityData = (IxvitixDynamicEntityData)target;
                // A null from the mapper clears the property instead of being wrapped, so the
                // getter's null case round-trips.
                if (value == null)
                {
                    anEntityData.DependentEntityData = null;
                }
                else
                {
                    // Any value that is not an Iesi generic set of IIxvitixDynamicEntityData fails
                    // this cast. The set is passed to a new IxvitixDataSetImpl, which becomes the
                    // entity's property value.
                    Iesi.Collections.Generic.ISet<IIxvitixDynamicEntityData> typedSet = (Iesi.Collections.Generic.ISet<IIxvitixDynamicEntityData>)value;
                    anEntityData.DependentEntityData = new IxvitixDataSetImpl<IIxvitixDynamicEntityData>(typedSet);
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

        [Serializable]
        public sealed class AssociatedEntityDataGetter : IGetter
        {
            internal AssociatedEntityDataGetter() { }
            public object GetForInsert(object owner, System.Collections.IDictionary mergeMap, NHibernate.Engine.ISessionImplementor session) { return Get(owner); }

            public object Get(object target)
            {
                IxvitixDynamicEntityData entityData = (IxvitixDynamicEntityData)target;
                // Same conversion as DependentEntityDataGetter, applied to the
                // AssociatedEntityData property.
                IxvitixDataSetImpl<IIxvitixDynamicEntityData> dataSet = (IxvitixDataSetImpl<IIxvitixDynamicEntityData>)entityData.AssociatedEntityData;
                return (dataSet == null ? null : dataSet.ToSpecific());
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
                    return typeof(Iesi.Collections.Generic.ISet<IIxvitixDynamicEntityData>);
                }
            }
        }

        [Serializable]
        public sealed class AssociatedEntityDataSetter : ISetter
        {
            internal AssociatedEntityDataSetter() { }

            public void Set(Object target, Object value)
            {
                IxvitixDynamicEntityData anEntityData = (IxvitixDynamicEntityData)target;
                if (value == null)
                {
                    anEntityData.AssociatedEntityData = null;
                }
                else
                {
                    // Same wrapping as DependentEntityDataSetter, applied to the
                    // AssociatedEntityData property.
                    Iesi.Collections.Generic.ISet<IIxvitixDynamicEntityData> typedSet = (Iesi.Collections.Generic.ISet<IIxvitixDynamicEntityData>)value;
                    anEntityData.AssociatedEntityData = new IxvitixDataSetImpl<IIxvitixDynamicEntityData>(typedSet);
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

        [Serializable]
        public sealed class EntityDataListGetter : IGetter
        {
            internal EntityDataListGetter() { }
            public object GetForInsert(object owner, System.Collections.IDictionary mergeMap, NHibernate.Engine.ISessionImplementor session) { return Get(owner); }

            public object Get(object target)
            {
                IxvitixDynamicEntityData entityData = (IxvitixDynamicEntityData)target;
                // Same pattern as the other getters, but the element type is
                // IxvitixDynamicEntityDataList, so the cast targets a data set of lists rather than
                // of entity data.
                IxvitixDataSetImpl<IxvitixDynamicEntityDataList> dataSet = (IxvitixDataSetImpl<IxvitixDynamicEntityDataList>)entityData.EntityDataLists;
                return (dataSet == null ? null : dataSet.ToSpecific());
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
                    return typeof(Iesi.Collections.Generic.ISet<IxvitixDynamicEntityDataList>);
                }
            }
        }

        [Serializable]
        public sealed class EntityDataListSetter : ISetter
        {
            internal EntityDataListSetter() { }

            public void Set(Object target, Object value)
            {
                IxvitixDynamicEntityData anEntityData = (IxvitixDynamicEntityData)target;
                if (value == null)
                {
                    anEntityData.EntityDataLists = null;
                }
                else
                {
                    // The incoming set must hold IxvitixDynamicEntityDataList elements, matching the
                    // element type EntityDataListGetter reports.
                    Iesi.Collections.Generic.ISet<IxvitixDynamicEntityDataList> typedSet = (Iesi.Collections.Generic.ISet<IxvitixDynamicEntityDataList>)value;
                    anEntityData.EntityDataLists = new IxvitixDataSetImpl<IxvitixDynamicEntityDataList>(typedSet);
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

        public bool CanAccessThroughReflectionOptimizer { get { return false; } }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public IxvitixDynamicEntityDataPropertyAccessor()
        {

        }

        /// <summary>
        /// Implementation of IPropertyAccessor. We've only defined a custom Getter
        /// and custom Setter for the DependentEntityData, EntityDataLists and AssociatedEntityData
        /// so any other property is disregarded.
        /// </summary>
        public IGetter GetGetter(Type type, String propertyName)
        {
            // Matching is exact and case-sensitive. Any other name yields null, and a null
            // propertyName throws because Equals is called on it.
            IGetter resultIGetter = null;
            if (propertyName.Equals("DependentEntityData"))
            {
                resultIGetter = sDependentEntityDataGetter;
            }
            else if (propertyName.Equals("EntityDataLists"))
            {
                resultIGetter = sEntityDataListGetter;
            }
            else if (propertyName.Equals("AssociatedEntityData"))
            {
                resultIGetter = sAssociatedEntityDataGetter;
            }
            return resultIGetter;
        }

        public ISetter GetSetter(Type type, String propertyName)
        {
            // Recognizes the same three names as GetGetter, so each supported property gets a
            // paired getter and setter, and every other name gets null.
            ISetter resultISetter = null;
            if (propertyName.Equals("DependentEntityData"))
            {
                resultISetter = sDependentEntityDataSetter;
            }
            else if (propertyName.Equals("EntityDataLists"))
            {
                resultISetter = sEntityDataListSetter;
            }
            else if (propertyName.Equals("AssociatedEntityData"))
            {
                resultISetter = sAssociatedEntityDataSetter;
            }
            return resultISetter;
        }

        /// <summary>
        /// The getters and setters hold no state, so one shared instance of each is handed out for
        /// every entity and every lookup.
        /// </summary>
        private static readonly DependentEntityDataGetter sDependentEntityDataGetter = new DependentEntityDataGetter();
        private static readonly DependentEntityDataSetter sDependentEntityDataSetter = new DependentEntityDataSetter();
        private static readonly AssociatedEntityDataGetter sAssociatedEntityDataGetter = new AssociatedEntityDataGetter();
        private static readonly AssociatedEntityDataSetter sAssociatedEntityDataSetter = new AssociatedEntityDataSetter();
        private static readonly EntityDataListGetter sEntityDataListGetter = new EntityDataListGetter();
        private static readonly EntityDataListSetter sEntityDataListSetter = new EntityDataListSetter();
    }
}
