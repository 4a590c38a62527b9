/*
 * Forwards each message to the wrapped log4net ILog at debug, info, error or fatal level, and
 * reports whether debug output is on.
 */
using log4net;

namespace Intuit.Jalrato.Foundations.Primary.Logging
{
    /// <summary>
    /// Writes messages to a log4net logger.
    /// </summary>
    public sealed class IxvitixLogger
    {
        private readonly ILog mLog;

        /// <summary>
        /// Internal, so loggers come from IxvitixLogManager, which wraps log4net's logger for a
        /// type.
        /// </summary>
        internal IxvitixLogger(ILog log)
        {
            mLog = log;
        }

        public bool IsDebugEnabled()
        {
            return mLog.IsDebugEnabled;
        }

        public void Debug(object message)
        {
            mLog.Debug(message);
        }

        public void Info(object message)
        {
            mLog.Info(message);
        }

        public void Error(object message)
        {
            mLog.Error(message);
        }

        public void Fatal(object message)
        {
            mLog.Fatal(message);
        }
    }
}
