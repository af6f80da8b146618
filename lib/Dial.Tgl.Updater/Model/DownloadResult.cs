namespace Dial.Tgl.Updater.Model
{
    /// <summary>
    /// A downloaded package
    /// </summary>
    public class DownloadResult
    {
        /// <summary>
        /// Where the package was written
        /// </summary>
        public string LocalFilePath { get; set; }

        /// <summary>
        /// Whether the package's MD5 checksum is the published one
        /// </summary>
        public bool IsValid { get; set; }
    }
}
