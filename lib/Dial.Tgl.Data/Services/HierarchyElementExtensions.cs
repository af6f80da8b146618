using System.Collections.Generic;
using System.Linq;
using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Marketing;

namespace Dial.Tgl.Data.Services
{
    /// <summary>
    /// Queries on the catalogue's hierarchy
    /// </summary>
    public static class HierarchyElementExtensions
    {
        /// <summary>
        /// Gets the products of the category and of all its descendants
        /// </summary>
        public static List<DayLightSystem> GetCurrentAndChildArticle(this HierarchyElement hierarchyElement)
        {
            return hierarchyElement.DayLightSystems
                .Concat(hierarchyElement.Childs.SelectMany(child => child.GetCurrentAndChildArticle()))
                .ToList();
        }
    }
}
