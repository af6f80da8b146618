namespace Dial.Tgl.Data.Model.Culture
{
    /// <summary>
    /// The content of a text in one language
    /// </summary>
    public class Translation
    {
        /// <summary>
        /// The language id (LCID) of the translation
        /// </summary>
        public int Lcid { get; set; }

        /// <summary>
        /// The translated text
        /// </summary>
        public string Content { get; set; }
    }
}
