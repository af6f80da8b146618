namespace Dial.Tgl.Data.Model.Base
{
    /// <summary>
    /// The bytes of a file
    /// </summary>
    public class BinaryData
    {
        /// <summary>
        /// The bytes
        /// </summary>
        public byte[] Content { get; set; }
    }
}
