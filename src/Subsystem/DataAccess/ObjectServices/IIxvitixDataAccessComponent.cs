namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices
{
    /// <summary>
    /// Gives each thread its data context.
    /// </summary>
    public interface IIxvitixDataAccessComponent
    {
        /// <summary>
        /// The data context of the calling thread; a closed one is replaced by a new one.
        /// </summary>
        IIxvitixDataContext CurrentContext { get; }
    }
}
