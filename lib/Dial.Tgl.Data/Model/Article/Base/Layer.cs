namespace Dial.Tgl.Data.Model.Article.Base
{
    /// <summary>
    /// A layer of a product's measurement data
    /// </summary>
    public class Layer
    {
        /// <summary>
        /// The name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The measurement data
        /// </summary>
        public byte[] Data { get; set; }
    }
}
