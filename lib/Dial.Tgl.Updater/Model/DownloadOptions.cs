using System;
using System.Threading;

namespace Dial.Tgl.Updater.Model
{
    /// <summary>
    /// Where a package is downloaded to, and how the download is followed
    /// </summary>
    public class DownloadOptions
    {
        /// <summary>
        /// The folder the package is written to
        /// </summary>
        public string DownloadPath { get; }

        /// <summary>
        /// Stops the download
        /// </summary>
        public CancellationToken CancellationToken { get; }

        /// <summary>
        /// Called on the caller's thread with the bytes transferred so far
        /// </summary>
        public Action<DownloadProgressArgs> OnProgress { get; }

        public DownloadOptions(string downloadPath, CancellationToken cancellationToken, Action<DownloadProgressArgs> onProgress)
        {
            DownloadPath = downloadPath;
            CancellationToken = cancellationToken;
            OnProgress = onProgress;
        }
    }
}
