/*
 * A single shared NHibernate interceptor that passes save, flush-dirty, load and delete events to
 * IxvitixEntityInterceptor.Instance and returns its answer unchanged. OnFlushDirty is the update
 * hook: NHibernate calls it when it flushes a dirty entity, and it goes on to OnUpdate with both
 * the current and the previous state. A true result tells NHibernate that the state array was
 * changed.
 */
#region Using

using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.EntityServices;
using NHibernate;
using NHibernate.Type;

#endregion

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate
{
    /// <summary>
    /// The NHibernate interceptor of data access: hands the save, update, load and delete
    /// events to the entity interceptor.
    /// </summary>
    public sealed class IxvitixDataAccessHibernateInterceptor : EmptyInterceptor
    {
        /// <summary>
        /// Made once, when the type is first used; the private constructor keeps this the only
        /// instance, and IxvitixHibernateConfiguration sets it on each configuration it builds.
        /// </summary>
        private static readonly IxvitixDataAccessHibernateInterceptor sInstance = new IxvitixDataAccessHibernateInterceptor();

        private IxvitixDataAccessHibernateInterceptor()
        {
        }

        public static IxvitixDataAccessHibernateInterceptor Instance
        {
            get { return sInstance; }
        }

        public override bool OnSave(object entity, object id, object[] state, string[] propertyNames, IType[] types)
        {
            return IxvitixEntityInterceptor.Instance.OnSave(entity, id, state, propertyNames, types);
        }

        public override bool OnFlushDirty(object entity, object id, object[] currentState, object[] previousState,
            string[] propertyNames, IType[] types)
        {
            return IxvitixEntityInterceptor.Instance.OnUpdate(entity, id, currentState, previousState, propertyNames, types);
        }

        public override bool OnLoad(object entity, object id, object[] state, string[] propertyNames, IType[] types)
        {
            return IxvitixEntityInterceptor.Instance.OnLoad(entity, id, state, propertyNames, types);
        }

        /// <summary>
        /// Delete returns nothing, so no change to the state can be reported from here.
        /// </summary>
        public override void OnDelete(object entity, object id, object[] state, string[] propertyNames, IType[] types)
        {
            IxvitixEntityInterceptor.Instance.OnDelete(entity, id, state, propertyNames, types);
        }
    }
}
