namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate.Metadata
{
    /// <summary>
    /// Visited by IxvitixClassMetadataWalker with each association and collection path it finds.
    /// </summary>
    public interface IIxvitixClassMetadataVisitor
    {
        void Accept(IxvitixClassMetadataPath path);
    }
}
