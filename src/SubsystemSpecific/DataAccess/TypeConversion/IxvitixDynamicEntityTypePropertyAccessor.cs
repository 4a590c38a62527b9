/*
 * Gives NHibernate a getter and setter for an entity type's persistent dynamic property
 * definitions, reaching them through reflection on methods declared by IxvitixAbstractEntityType. The
 * getter invokes the read method and converts the returned data set into an ISet. The setter
 * converts an incoming ISet back into a data set and invokes the write method. The accessor
 * returns the same pair whatever type or property name is asked for.
 */
using System;
using Iesi.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Collection;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.Util;
using NHibernate;
using NHibernate.Properties;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.TypeConversion
{
    public sealed class IxvitixDynamicEntityTypePropertyAccessor : IPropertyAccessor
    {
        [Serializable]
        public sealed class IxvitixDynamicEntityTypeDynamicPropertyDefinitionsGetter : IGetter
        {
            internal IxvitixDynamicEntityTypeDynamicPropertyDefinitionsGetter() { }
            public object GetForInsert(object owner, System.Collections.IDictionary mergeMap, NHibernate.Engine.ISessionImplementor session) { return Get(owner); }

            public object Get(object target)
            {
                // The target must be an IxvitixDynamicEntityType; otherwise the cast throws before
                // any reflection happens.
                IxvitixDynamicEntityType entityType = (IxvitixDynamicEntityType)target;

                object getterResultValue = null;

                try
                {
                    // Invoked with an empty argument array, matching the parameterless lookup
                    // below. Any failure, including one thrown inside the invoked method, is
                    // rethrown as a HibernateException with the original as its inner exception.
                    getterResultValue = sGetDynamicPropertyDefinitionsMethod.Invoke(entityType, new object[0]);
                }
                catch (Exception e)
                {
                    throw new HibernateException("Unable to invoke persistent Dynamic Property Definitions getter in custom Property getter for Dynamic Entity Type: ", e);
                }

                IIxvitixDataSet<IxvitixDynamicPropertyDefinition> propertyDefinitions = (IIxvitixDataSet<IxvitixDynamicPropertyDefinition>)getterResultValue;

                // The data set returned by the entity is converted into the ISet form that
                // ReturnType announces.
                return IxvitixTypeConversionUtilities.ConvertDataSetToSet<IxvitixDynamicPropertyDefinition>(propertyDefinitions);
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
                    return typeof(ISet<IxvitixDynamicPropertyDefinition>);
                }
            }

            /// <summary>
            /// Looked up once, when this nested type is initialized, and shared by every Get call;
            /// the lookup passes an empty parameter type list.
            /// </summary>
            private static readonly IxvitixMethod sGetDynamicPropertyDefinitionsMethod = IxvitixClass.CreateInstance(typeof(IxvitixAbstractEntityType)).GetDeclaredMethod("getPersistentDynamicPropertyDefinitions", new Type[0], true);
        }

        [Serializable]
        public sealed class IxvitixDynamicEntityTypeDynamicPropertyDefinitionsSetter : ISetter
        {
            internal IxvitixDynamicEntityTypeDynamicPropertyDefinitionsSetter() { }

            public void Set(Object target, Object value)
            {
                IxvitixDynamicEntityType entityType = (IxvitixDynamicEntityType)target;

                Object[] setterArgs = new Object[1];

                // Null is passed straight to the write method, so the entity receives a null data
                // set rather than an empty one.
                if (value != null)
                {
                    setterArgs[0] = IxvitixTypeConversionUtilities.ConvertSetToDataSet<IxvitixDynamicPropertyDefinition>((ISet<IxvitixDynamicPropertyDefinition>)value);
                }
                else
                {
                    setterArgs[0] = null;
                }

                try
                {
                    sSetDynamicPropertyDefinitionsMethod.Invoke(entityType, setterArgs);
                }
                catch (Exception e)
                {
                    throw new HibernateException("Unable to invoke persistent Dynamic Property Definitions setter in custom Property setter for Dynamic Entity Type: ", e);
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
            /// <summary>
            /// Resolved by name and a single IIxvitixDataSet parameter of property definitions, which
            /// is why Set converts the ISet before invoking.
            /// </summary>
            private static readonly IxvitixMethod sSetDynamicPropertyDefinitionsMethod = IxvitixClass.CreateInstance(typeof(IxvitixAbstractEntityType)).GetDeclaredMethod("setPersistentDynamicPropertyDefinitions", new Type[] { typeof(IIxvitixDataSet<IxvitixDynamicPropertyDefinition>) }, true);
        }

        private static readonly IxvitixDynamicEntityTypeDynamicPropertyDefinitionsGetter sDynamicPropertyDefinitionsGetter = new IxvitixDynamicEntityTypeDynamicPropertyDefinitionsGetter();
        private static readonly IxvitixDynamicEntityTypeDynamicPropertyDefinitionsSetter sDynamicPropertyDefinitionsSetter = new IxvitixDynamicEntityTypeDynamicPropertyDefinitionsSetter();

        public bool CanAccessThroughReflectionOptimizer { get { return false; } }

        public IxvitixDynamicEntityTypePropertyAccessor() { }

        public IGetter GetGetter(Type type, String propertyName)
        {
            // Type and property name are ignored, so any property mapped with this accessor is
            // read through the dynamic property definitions getter.
            return sDynamicPropertyDefinitionsGetter;
        }

        public ISetter GetSetter(Type type, String propertyName)
        {
            return sDynamicPropertyDefinitionsSetter;
        }
    }
}
