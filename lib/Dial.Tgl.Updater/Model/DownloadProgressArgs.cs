namespace Dial.Tgl.Updater.Model
{
    /// <summary>
    /// The progress of a download
    /// </summary>
    public class DownloadProgressArgs
    {
        /// <summary>
        /// The bytes transferred so far
        /// </summary>
        public long BytesTransferred { get; set; }
    }
}
