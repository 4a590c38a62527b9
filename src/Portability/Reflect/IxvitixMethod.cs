using System.Reflection;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
    /// <summary>
    /// A method of a class, to be called on an object.
    /// </summary>
    public sealed class IxvitixMethod
    {
        private readonly MethodInfo mMethod;

        internal IxvitixMethod(MethodInfo method)
        {
            mMethod = method;
        }

        /// <summary>
        /// Calls the method on the target (null for a static method) and returns its result.
        /// </summary>
        public object Invoke(object target, object[] args)
        {
            return mMethod.Invoke(target, args);
        }
    }
}
