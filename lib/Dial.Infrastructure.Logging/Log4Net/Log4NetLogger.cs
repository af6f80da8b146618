/*
 * Forwards each message to the log4net ILog it was given. Exceptions are logged with their own
 * message as the text.
 */
using System;
using log4net;

namespace Dial.Infrastructure.Logging.Log4Net
{
    /// <summary>
    /// A logger that writes through log4net
    /// </summary>
    public class Log4NetLogger : ILogger
    {
        private readonly ILog _log;

        public Log4NetLogger(ILog log)
        {
            _log = log;
        }

        /// <inheritdoc />
        public void Debug(string message)
        {
            _log.Debug(message);
        }

        /// <inheritdoc />
        public void Info(string message)
        {
            _log.Info(message);
        }

        /// <inheritdoc />
        public void Error(string message)
        {
            _log.Error(message);
        }

        /// <inheritdoc />
        public void Error(Exception exception)
        {
            // Passing the exception as the second argument lets a log4net layout print its stack
            // trace. A null exception throws here.
            _log.Error(exception.Message, exception);
        }
    }
}
