using System.Collections.Generic;
using System.Linq;

namespace Dial.Tgl.Data.Model.Culture
{
    /// <summary>
    /// Base class of everything that has language dependent texts
    /// </summary>
    public abstract class TranslatableObject
    {
        /// <summary>
        /// The language dependent texts, one for each translation type
        /// </summary>
        public HashSet<TranslatableContent> LangDependentInfos { get; set; } = new HashSet<TranslatableContent>();

        /// <summary>
        /// Gets the language dependent text of the given type
        /// </summary>
        /// <param name="lcid">The language id.</param>
        /// <param name="translationType">The type of the text.</param>
        /// <param name="before">Whether the untranslated text stands in for a missing translation.</param>
        /// <returns>
        /// The translation when there is one that isn't empty, else with before the untranslated text, else null;
        /// null when there is no text of that type
        /// </returns>
        public string GetLdi(int lcid, TranslationType translationType = TranslationType.Name, bool before = false)
        {
            var content = LangDependentInfos.FirstOrDefault(info => info.Type == translationType);
            if (content == null)
            {
                return null;
            }

            var translation = content.Translations.FirstOrDefault(t => t.Lcid == lcid && !string.IsNullOrWhiteSpace(t.Content));
            if (translation != null)
            {
                return translation.Content;
            }

            return before ? content.Content : null;
        }
    }
}
