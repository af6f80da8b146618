using System.Collections.Generic;
using Dial.Tgl.Data.Model.Culture;

namespace Dial.Tgl.Data.Model.Marketing
{
    /// <summary>
    /// The texts and files of a product
    /// </summary>
    public class MarketingInfo : TranslatableObject
    {
        /// <summary>
        /// The name when there is no name text
        /// </summary>
        public string DefaultArticleName { get; set; }

        /// <summary>
        /// The article number when there is no article number text
        /// </summary>
        public string DefaultArticleNumber { get; set; }

        /// <summary>
        /// The pictures and documents of the product
        /// </summary>
        public List<MarketingInfoFile> Files { get; set; } = new List<MarketingInfoFile>();
    }
}
