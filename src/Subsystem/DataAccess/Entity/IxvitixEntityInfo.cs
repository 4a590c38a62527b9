namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity
{
    /// <summary>
    /// What an entity knows of its type: the type that defines it and the type of its class.
    /// </summary>
    public sealed class IxvitixEntityInfo
    {
        private static volatile bool sMetadataInitialized;

        private readonly IxvitixAbstractEntityType mDefinition;
        private readonly IxvitixAbstractEntityType mInstanceDefinition;

        internal IxvitixEntityInfo(IxvitixAbstractEntityType definition, IxvitixAbstractEntityType instanceDefinition)
        {
            mDefinition = definition;
            mInstanceDefinition = instanceDefinition;
        }

        /// <summary>
        /// True once the application has said that the type metadata is loaded.
        /// </summary>
        public static bool IsMetadataInitialized()
        {
            return sMetadataInitialized;
        }

        /// <summary>
        /// Called by the application when it has loaded the type metadata (or unloaded it).
        /// </summary>
        public static void SetMetadataInitialized(bool initialized)
        {
            sMetadataInitialized = initialized;
        }

        /// <summary>
        /// The type that defines the entity: its dynamic type, else the type of its class.
        /// </summary>
        public IxvitixAbstractEntityType Definition
        {
            get { return mDefinition; }
        }

        /// <summary>
        /// The type of the entity's class.
        /// </summary>
        public IxvitixAbstractEntityType InstanceDefinition
        {
            get { return mInstanceDefinition; }
        }
    }
}
