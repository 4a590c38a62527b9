using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Collection;
using Iesi.Collections.Generic;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.Util.Collection
{
    /// <summary>
    /// A data set over an Iesi set; the set itself, which NHibernate persists, is handed out by ToSpecific.
    /// </summary>
    public sealed class IxvitixDataSetImpl<T> : IIxvitixDataSet<T>
    {
        private readonly ISet<T> mSet;

        public IxvitixDataSetImpl(ISet<T> set)
        {
            IxvitixParamValidator.CheckIsNotNull(set, "set", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
            mSet = set;
        }

        public bool Add(T item)
        {
            return mSet.Add(item);
        }

        public int Size
        {
            get { return mSet.Count; }
        }

        /// <summary>
        /// The Iesi set that holds the objects.
        /// </summary>
        public ISet<T> ToSpecific()
        {
            return mSet;
        }

        public System.Collections.Generic.IEnumerator<T> GetEnumerator()
        {
            return mSet.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mSet.GetEnumerator();
        }
    }
}
