using System;

namespace Dial.Infrastructure.Logging
{
    /// <summary>
    /// Writes to the log
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Writes a debug message
        /// </summary>
        void Debug(string message);

        /// <summary>
        /// Writes an info message
        /// </summary>
        void Info(string message);

        /// <summary>
        /// Writes an error message
        /// </summary>
        void Error(string message);

        /// <summary>
        /// Writes an exception as error
        /// </summary>
        void Error(Exception exception);
    }
}
