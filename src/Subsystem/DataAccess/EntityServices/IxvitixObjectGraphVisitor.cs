using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Intuit.Jalrato.Foundations.Primary.Logging;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices
{
    /// <summary>
    /// Walks an entity and the entities its properties reach, visiting each entity once.
    /// </summary>
    public sealed class IxvitixObjectGraphVisitor
    {
        private static readonly IxvitixLogger Logger = IxvitixLogManager.GetLogger(typeof(IxvitixObjectGraphVisitor));

        private readonly string mVisitName;
        private readonly HashSet<object> mVisitedEntities = new HashSet<object>(new IdentityComparer());

        /// <summary>
        /// A visitor for one walk; the name of the walk goes into the log.
        /// </summary>
        public IxvitixObjectGraphVisitor(string visitName)
        {
            mVisitName = visitName;
        }

        /// <summary>
        /// In the entity's custom specialization data, the slots that no dynamic property
        /// definition of its type uses become null. With recurse, the same is done for the entities
        /// that its properties reach, directly or in a collection, one level deeper each time.
        /// </summary>
        public void RestoreDynamicFields(IxvitixEntity entity, int depth, bool recurse)
        {
            if (entity == null || !mVisitedEntities.Add(entity))
            {
                return;
            }
            if (Logger.IsDebugEnabled())
            {
                Logger.Debug(mVisitName + ": restoring dynamic fields of " + entity.EntityInfo.Definition.TypeName() + " at depth " + depth);
            }

            IxvitixDynamicCustomSpecializationData customData = EntityHelper.RetrieveCustomSpecializationData(entity);
            if (customData != null)
            {
                bool[] usedSlots = new bool[IxvitixDynamicEntityType.MaxFieldValues];
                foreach (IxvitixDynamicPropertyDefinition definition in entity.EntityInfo.Definition.DynamicPropertyDefinitions)
                {
                    if (definition.SlotIndex >= 0 && definition.SlotIndex < usedSlots.Length)
                    {
                        usedSlots[definition.SlotIndex] = true;
                    }
                }
                for (int index = 0; index < usedSlots.Length; index++)
                {
                    if (!usedSlots[index])
                    {
                        customData.SetDataValue(index, null);
                    }
                }
            }

            if (recurse)
            {
                foreach (PropertyInfo property in entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!property.CanRead || property.GetIndexParameters().Length > 0)
                    {
                        continue;
                    }
                    object value = property.GetValue(entity, null);
                    if (value is IxvitixEntity)
                    {
                        RestoreDynamicFields((IxvitixEntity)value, depth + 1, true);
                    }
                    else if (value is IEnumerable && !(value is string))
                    {
                        foreach (object item in (IEnumerable)value)
                        {
                            RestoreDynamicFields(item as IxvitixEntity, depth + 1, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tells entities apart by reference, whatever their own Equals says.
        /// </summary>
        private sealed class IdentityComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
