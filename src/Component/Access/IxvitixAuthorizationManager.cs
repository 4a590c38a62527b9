using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Security;

namespace Intuit.Jalrato.Foundations.Component.Access
{
    /// <summary>
    /// Decides whether the principal of the calling thread holds a permission.
    /// </summary>
    public sealed class IxvitixAuthorizationManager
    {
        private IxvitixAuthorizationManager()
        {
        }

        /// <summary>
        /// True when the current principal is granted the permission's name; false when it is not
        /// or when no principal is set.
        /// </summary>
        public static bool CheckPermission(IxvitixPermission permission)
        {
            IxvitixParamValidator.CheckIsNotNull(permission, "permission");
            IxvitixPrincipal principal = IxvitixPrincipal.Current;
            return principal != null && principal.PermissionNames.Contains(permission.Name);
        }
    }
}
