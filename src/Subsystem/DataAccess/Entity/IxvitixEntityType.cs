using System;
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity
{
    /// <summary>
    /// The type of the entities of one entity class; there is one for each class.
    /// </summary>
    public sealed class IxvitixEntityType : IxvitixAbstractEntityType
    {
        private static readonly Dictionary<Type, IxvitixEntityType> sEntityTypes = new Dictionary<Type, IxvitixEntityType>();

        private readonly Type mEntityClass;

        private IxvitixEntityType(Type entityClass)
        {
            mEntityClass = entityClass;
        }

        /// <summary>
        /// The type of the entity class. A class made at run time, such as a proxy, counts as the
        /// class it derives from.
        /// </summary>
        public static IxvitixEntityType GetInstance(Type entityClass)
        {
            IxvitixParamValidator.CheckIsNotNull(entityClass, "entityClass", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
            while (entityClass.Assembly.IsDynamic && entityClass.BaseType != null)
            {
                entityClass = entityClass.BaseType;
            }
            lock (sEntityTypes)
            {
                IxvitixEntityType entityType;
                if (!sEntityTypes.TryGetValue(entityClass, out entityType))
                {
                    entityType = new IxvitixEntityType(entityClass);
                    sEntityTypes.Add(entityClass, entityType);
                }
                return entityType;
            }
        }

        /// <summary>
        /// The full name of the entity class.
        /// </summary>
        public string TypeString
        {
            get { return mEntityClass.FullName; }
        }

        public override string TypeName()
        {
            return TypeString;
        }

        public override bool IsDynamic()
        {
            return false;
        }
    }
}
