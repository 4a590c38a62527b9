using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices
{
    /// <summary>
    /// Reaches the custom specialization data of an entity: the values of its custom fields.
    /// </summary>
    public sealed class EntityHelper
    {
        private EntityHelper()
        {
        }

        /// <summary>
        /// The entity's custom specialization data, null when it has none.
        /// </summary>
        public static IxvitixDynamicCustomSpecializationData RetrieveCustomSpecializationData(IxvitixEntity entity)
        {
            IxvitixParamValidator.CheckIsNotNull(entity, "entity", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
            return entity.DynamicValues as IxvitixDynamicCustomSpecializationData;
        }

        /// <summary>
        /// Makes the value, an IxvitixDynamicCustomSpecializationData, the entity's custom specialization data.
        /// </summary>
        public static void StoreCustomSpecializationData(IxvitixEntity entity, object value)
        {
            IxvitixParamValidator.CheckIsNotNull(entity, "entity", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
            entity.DynamicValues = (IxvitixDynamicCustomSpecializationData)value;
        }
    }
}
