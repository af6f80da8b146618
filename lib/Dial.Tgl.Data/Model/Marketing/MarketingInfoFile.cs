using Dial.Tgl.Data.Model.Base;

namespace Dial.Tgl.Data.Model.Marketing
{
    /// <summary>
    /// A picture or document of a product
    /// </summary>
    public class MarketingInfoFile
    {
        /// <summary>
        /// The kind of file
        /// </summary>
        public FileType FileType { get; set; }

        /// <summary>
        /// The order among the files of the same kind
        /// </summary>
        public int SortNo { get; set; }

        /// <summary>
        /// The file name
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// The file's bytes
        /// </summary>
        public BinaryData BinaryData { get; set; } = new BinaryData();

        /// <summary>
        /// The file's bytes
        /// </summary>
        public byte[] Content => BinaryData.Content;

        /// <summary>
        /// The file name
        /// </summary>
        public override string ToString()
        {
            return FileName;
        }
    }
}
