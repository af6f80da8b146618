/*
 * Configures log4net once per process from the XML file next to the running assembly, then hands
 * out named loggers wrapped as ILogger. The static flag, checked under a lock, lets any number of
 * factories be built while configuration runs only once.
 */
using System.IO;
using System.Reflection;
using log4net;
using log4net.Config;

namespace Dial.Infrastructure.Logging.Log4Net
{
    /// <summary>
    /// Hands out log4net loggers, configured once from the program's config file (Program.exe.config)
    /// </summary>
    public class Log4NetLoggerFactory : ILoggerFactory
    {
        private static readonly object Lock = new object();
        private static bool _isConfigured;

        public Log4NetLoggerFactory()
        {
            lock (Lock)
            {
                if (_isConfigured)
                {
                    return;
                }
                // GetEntryAssembly can be null, for example when managed code is started from
                // unmanaged code; then this library's assembly is used instead.
                var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                // For an assembly at C:\App\Program.exe this reads C:\App\Program.exe.config.
                // Create looks up the repository of the same assembly, so its loggers use this
                // configuration.
                XmlConfigurator.Configure(LogManager.GetRepository(assembly), new FileInfo(assembly.Location + ".config"));
                _isConfigured = true;
            }
        }

        /// <inheritdoc />
        public ILogger Create(string name)
        {
            return new Log4NetLogger(LogManager.GetLogger(Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly(), name));
        }
    }
}
