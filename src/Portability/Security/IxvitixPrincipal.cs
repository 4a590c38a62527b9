using System;
using System.Collections.Generic;

namespace Intuit.Jalrato.Foundations.Portability.Security
{
    /// <summary>
    /// The user that code runs for: an id and the names of the permissions granted to it. Each
    /// thread has its own current principal.
    /// </summary>
    public sealed class IxvitixPrincipal
    {
        [ThreadStatic]
        private static IxvitixPrincipal sCurrent;

        private readonly string mId;
        private readonly ICollection<string> mPermissionNames;

        public IxvitixPrincipal(string id, IEnumerable<string> permissionNames)
        {
            IxvitixParamValidator.CheckIsNotNull(id, "id");
            mId = id;
            mPermissionNames = new HashSet<string>(permissionNames ?? new string[0]);
        }

        /// <summary>
        /// The principal of the calling thread; null when none is set.
        /// </summary>
        public static IxvitixPrincipal Current
        {
            get { return sCurrent; }
            set { sCurrent = value; }
        }

        public string Id
        {
            get { return mId; }
        }

        /// <summary>
        /// The names of the permissions granted to this principal.
        /// </summary>
        public ICollection<string> PermissionNames
        {
            get { return mPermissionNames; }
        }
    }
}
