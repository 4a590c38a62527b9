using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.Util.Collection;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Collection
{
    /// <summary>
    /// Makes the data sets of the platform.
    /// </summary>
    public sealed class IxvitixDataSetFactory
    {
        private IxvitixDataSetFactory()
        {
        }

        /// <summary>
        /// A new, empty data set.
        /// </summary>
        public static IIxvitixDataSet<T> CreateInstance<T>()
        {
            return new IxvitixDataSetImpl<T>(new Iesi.Collections.Generic.HashedSet<T>());
        }
    }
}
