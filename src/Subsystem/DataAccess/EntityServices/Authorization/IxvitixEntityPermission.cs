/*
 * Builds permission names of the form "<type>-<action>" for entity operations and checks them
 * against the authorization manager. Entities whose definition is dynamic are allowed without any
 * check.
 */
using Intuit.Jalrato.Foundations.Component.Access;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices.Authorization
{
    /// <summary>
    /// The permission name is composed entirely in the base-constructor call, so validation has to
    /// happen in static helpers that run before the base runs.
    /// </summary>
    public sealed class IxvitixEntityPermission : IxvitixPermission
    {
        /// <summary>
        /// For example, type name "Invoice" with an action whose ToString gives "Delete" produces
        /// the permission "Invoice-Delete".
        /// </summary>
        public IxvitixEntityPermission( string canonicalTypeName, IxvitixEntityActionType action )
                :base( GetCheckedString( canonicalTypeName ) + "-" + GetActionString( action ) )
        {
        }

        /// <summary>
        /// Delegates to the string constructor, using the entity type's TypeString as the type
        /// part.
        /// </summary>
        public IxvitixEntityPermission( IxvitixEntityType entityType, IxvitixEntityActionType action )
                :this( GetTypeString( entityType ), action )
        {
        }

        /// <summary>
        /// Throws on a null or blank name; otherwise it returns the argument unchanged so it can
        /// sit inside the concatenation.
        /// </summary>
        private static string GetCheckedString( string checkString )
        {
            IxvitixParamValidator.CheckIsNotNullOrBlankString( checkString, "checkString",
                                                0, 0,
                                                IxvitixArchitectureModuleEnum.DataAccess.Id
                                               );
            return checkString;
        }

        /// <summary>
        /// The action's ToString text becomes the part after the hyphen.
        /// </summary>
        private static string GetActionString( IxvitixEntityActionType action )
        {
            IxvitixParamValidator.CheckIsNotNull( action, "action",
                                                0, 0,
                                                IxvitixArchitectureModuleEnum.DataAccess.Id
                                               );
            return action.ToString();
        }

        /// <summary>
        /// Null-checks before dereferencing, because this runs inside a constructor chain where no
        /// body-level check is possible.
        /// </summary>
        private static string GetTypeString( IxvitixEntityType entityType )
        {
            IxvitixParamValidator.CheckIsNotNull( entityType, "entityType",
                                                0, 0,
                                                IxvitixArchitectureModuleEnum.DataAccess.Id
                                               );
            return entityType.TypeString;
        }
    }

    /// <summary>
    /// A static-only helper; the private constructor prevents instances.
    /// </summary>
    public sealed class IxvitixEntityPermissionHelper
    {
        private IxvitixEntityPermissionHelper(){}

        public static bool HasPermission( IxvitixEntity entity,
                                          IxvitixEntityActionType action
                                        )
        {
            IxvitixParamValidator.CheckIsNotNull( entity, "entity",
                                                0, 0,
                                                IxvitixArchitectureModuleEnum.DataAccess.Id
                                               );

            // The check uses the entity's definition rather than the entity itself.
            IxvitixAbstractEntityType definition = entity.EntityInfo.Definition;
            // Dynamic definitions return true at once, skipping any permission lookup.
            if ( definition.IsDynamic() )
            {
                return true;
            }

            // This cast throws InvalidCastException if the authorization basis is some other kind
            // of type.
            IxvitixEntityType authBasis = (IxvitixEntityType)definition.AuthorizationBasis;
            IxvitixEntityPermission permission = new IxvitixEntityPermission( authBasis, action );
            // The result comes entirely from the authorization manager for the composed permission
            // name.
            return IxvitixAuthorizationManager.CheckPermission( permission );
        }
    }
}
