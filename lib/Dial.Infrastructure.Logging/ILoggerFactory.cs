namespace Dial.Infrastructure.Logging
{
    /// <summary>
    /// Hands out loggers
    /// </summary>
    public interface ILoggerFactory
    {
        /// <summary>
        /// Gets the logger of the given name
        /// </summary>
        ILogger Create(string name);
    }
}
