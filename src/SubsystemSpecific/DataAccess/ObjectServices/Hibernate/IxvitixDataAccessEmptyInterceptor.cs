using System;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate
{
    /// <summary>
    /// An interceptor of entity life cycle events that does nothing; derived interceptors
    /// override the events they act on. A method returns true when it changed the state.
    /// </summary>
    public class IxvitixDataAccessEmptyInterceptor
    {
        public virtual bool OnSave(Object obj, Object id, Object[] state, string[] propertyNames, Object[] types)
        {
            return false;
        }

        public virtual bool OnUpdate(Object obj, Object id, Object[] currentState,
            Object[] previousState, string[] propertyNames, Object[] types)
        {
            return false;
        }

        public virtual bool OnLoad(Object obj, Object id, Object[] state, string[] propertyNames, Object[] types)
        {
            return false;
        }

        public virtual void OnDelete(Object obj, Object id, Object[] state, string[] propertyNames, Object[] types)
        {
        }
    }
}
