using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using static System.Environment;
using Dial.Infrastructure.Logging;
using Dial.Tgl.Plugin.Gui.Configuration;
using log4net;

namespace Dial.Tgl.Plugin.Gui
{
    public partial class App
    {
        /// <summary>
        /// The logger is injected as a property by AppBootstrapper.BuildUp in the constructor; it
        /// is not passed in through the constructor.
        /// </summary>
        [Ninject.Inject]
        public ILogger Logger { get; set; }

        public App()
        {
            // The log file name has to be in the log4net context before BuildUp creates the
            // injected logger, so the log4net configuration can use it.
            ConfigureLogging();
            // The first access to Instance builds the bootstrapper and its container.
            AppBootstrapper.Instance.BuildUp(this);
            InitializeComponent();
        }

        /// <summary>
        /// Gets the byte array of an embedded image
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>
        /// null if the given file doesn't exist, otherwise the byte array
        /// </returns>
        public static byte[] GetEmbeddedImage(string fileName)
        {
            var embeddedImagePath = "pack://application:,,,/" + fileName;
            var uri = new Uri(embeddedImagePath, UriKind.RelativeOrAbsolute);

            var resourceInfo = GetResourceStream(uri);
            if (resourceInfo == null)
            {
                return null;
            }

            using (resourceInfo.Stream)
            using (var ms = new MemoryStream())
            {
                resourceInfo.Stream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Joins the messages of the exception chain, one per line; the prefix goes only before the
        /// outermost one, e.g. prefix "X: ", outer "A" and inner "B" give "X: A" and "B" on two
        /// lines.
        /// </summary>
        public static string GetExceptionMessage(Exception ex, string errorMessage = "")
        {
            errorMessage += ex.Message;

            if (ex.InnerException != null)
            {
                return string.Format("{0}{1}{2}", errorMessage, Environment.NewLine, GetExceptionMessage(ex.InnerException));
            }

            return errorMessage;
        }

        /// <summary>
        /// This is the same folder in which AppBootstrapper places Catalogue.talisys.
        /// </summary>
        public static string GetDbFolder()
        {
            var commonAppDataPath = Environment.GetFolderPath(SpecialFolder.CommonApplicationData);
            var addInPath = Path.Combine(commonAppDataPath, "RalneRen Plugins", Resource.ManufName);
            return addInPath;
        }

        /// <summary>
        /// Creates the folder on first use, so callers can write into it right away.
        /// </summary>
        public static string GetUpdateFolder()
        {
            var dbFolder = GetDbFolder();
            var updatePath = Path.Combine(dbFolder, "update");

            if (!Directory.Exists(updatePath))
            {
                Directory.CreateDirectory(updatePath);
            }

            return updatePath;
        }

        /// <summary>
        /// Sets the log file name that is used by the log4net configuration
        /// </summary>
        private void ConfigureLogging()
        {
            var filename = $"RalneRen TGL Plugin - {Resource.ManufName} - log.txt";
            GlobalContext.Properties["LogFileName"] = filename;

        }

        /// <summary>
        /// We want to catch all unhandled exceptions because we don't want the whole RalneRen to crash
        /// we show some information and exit after that
        /// </summary>
        /// <param name="sender">Provides access to the object that threw the unhandled exception.</param>
        /// <param name="e">Provides access to the values associated with the current exception event.</param>
        // ReSharper disable once UnusedMember.Local
        private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Logger is still null if the exception comes before BuildUp has run.
            if (Logger != null)
            {
                Logger.Error(e.Exception);
            }

            var errorMessage = GetExceptionMessage(e.Exception);
            var stackTrace = e.Exception.StackTrace ?? string.Empty;
            // The stack trace is cut to its first 1000 characters to keep the message box small.
            errorMessage += "\n\n" + (stackTrace.Length > 1000 ? stackTrace.Substring(0, 1000) : stackTrace);

            MessageBox.Show(errorMessage, "Unbehandelte Ausnahme", MessageBoxButton.OK, MessageBoxImage.Error);
            Environment.Exit(-1);
        }
    }
}
