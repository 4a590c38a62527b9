using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity
{
    /// <summary>
    /// The actions on an entity that need a permission; the name goes into the permission's name.
    /// </summary>
    public sealed class IxvitixEntityActionType : IxvitixIdentifierEnum
    {
        public static readonly IxvitixEntityActionType Create = new IxvitixEntityActionType(1, "Create");
        public static readonly IxvitixEntityActionType Read = new IxvitixEntityActionType(2, "Read");
        public static readonly IxvitixEntityActionType Update = new IxvitixEntityActionType(3, "Update");
        public static readonly IxvitixEntityActionType Delete = new IxvitixEntityActionType(4, "Delete");

        private IxvitixEntityActionType(int id, string name)
            : base(id, name)
        {
        }
    }
}
