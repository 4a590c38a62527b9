namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// The modules of the architecture, identified in checks and exceptions.
    /// </summary>
    public sealed class IxvitixArchitectureModuleEnum : IxvitixIdentifierEnum
    {
        public static readonly IxvitixArchitectureModuleEnum DataAccess = new IxvitixArchitectureModuleEnum(1, "DataAccess");

        private IxvitixArchitectureModuleEnum(int id, string name)
            : base(id, name)
        {
        }
    }
}
