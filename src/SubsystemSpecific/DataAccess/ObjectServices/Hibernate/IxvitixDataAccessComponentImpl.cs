#region Using

using System.Threading;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;

#endregion

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate
{
    /// <summary>
    /// Keeps one open data context per thread.
    /// </summary>
    public sealed class IxvitixDataAccessComponentImpl : IIxvitixDataAccessComponent
    {
        private readonly IxvitixDataContextFactoryImpl mFactory;
        private readonly ThreadLocal<IxvitixDataContextImpl> mCurrentContext = new ThreadLocal<IxvitixDataContextImpl>();

        public IxvitixDataAccessComponentImpl(IxvitixDataContextFactoryImpl factory)
        {
            mFactory = factory;
        }

        /// <summary>
        /// The context of the calling thread, made anew when there is none or it is closed.
        /// </summary>
        public IIxvitixDataContext CurrentContext
        {
            get
            {
                IxvitixDataContextImpl context = mCurrentContext.Value;
                if (context == null || !context.IsOpen)
                {
                    context = (IxvitixDataContextImpl)mFactory.CreateDataContext();
                    mCurrentContext.Value = context;
                }
                return context;
            }
        }
    }
}
