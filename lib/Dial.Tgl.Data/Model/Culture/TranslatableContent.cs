using System.Collections.Generic;

namespace Dial.Tgl.Data.Model.Culture
{
    /// <summary>
    /// A text of one type with its translations
    /// </summary>
    public class TranslatableContent
    {
        /// <summary>
        /// What the text stands for
        /// </summary>
        public TranslationType Type { get; set; }

        /// <summary>
        /// The untranslated text
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// The translations of the text
        /// </summary>
        public List<Translation> Translations { get; set; } = new List<Translation>();
    }
}
