using System;
using log4net;

namespace Intuit.Jalrato.Foundations.Primary.Logging
{
    /// <summary>
    /// Hands out the loggers, which write through log4net.
    /// </summary>
    public sealed class IxvitixLogManager
    {
        private IxvitixLogManager()
        {
        }

        /// <summary>
        /// The logger named after the type.
        /// </summary>
        public static IxvitixLogger GetLogger(Type type)
        {
            return new IxvitixLogger(LogManager.GetLogger(type));
        }
    }
}
