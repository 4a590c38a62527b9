/*
 * Signals that an entity action was refused, as an NHibernate CallbackException whose message is
 * either given by the caller or built from the action and the entity's authorization-basis type
 * name.
 */
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices.Authorization;
using NHibernate;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.EntityServices {
    public class IxvitixNoPermissionException : CallbackException {
        public IxvitixNoPermissionException(string msg) : base(msg) {}

        public IxvitixNoPermissionException(IxvitixEntity entity, IxvitixEntityActionType action) : base("Not authorized to " + action + " Entity of type '" + entity.EntityInfo.Definition.AuthorizationBasis.TypeName() + "'") {}
    }
}
