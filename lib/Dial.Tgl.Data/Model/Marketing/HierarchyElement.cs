using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Culture;

namespace Dial.Tgl.Data.Model.Marketing
{
    /// <summary>
    /// A category of the catalogue's hierarchy
    /// </summary>
    public class HierarchyElement : TranslatableObject
    {
        /// <summary>
        /// The id; the top element has the id 1
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The parent category, null for the top element
        /// </summary>
        public HierarchyElement Parent { get; set; }

        /// <summary>
        /// The sub-categories in their order
        /// </summary>
        public List<HierarchyElement> Childs { get; set; } = new List<HierarchyElement>();

        /// <summary>
        /// The products filed under this category
        /// </summary>
        public List<DayLightSystem> DayLightSystems { get; set; } = new List<DayLightSystem>();

        /// <summary>
        /// Whether the category is the selected one
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Unselects the category and all its descendants
        /// </summary>
        public void UnselectSelfAndChilds()
        {
            IsSelected = false;
            Childs.ForEach(child => child.UnselectSelfAndChilds());
        }

        /// <summary>
        /// Gets the category itself followed by its parents up to the top element
        /// </summary>
        public List<HierarchyElement> GetParentList()
        {
            var result = new List<HierarchyElement>();
            for (var element = this; element != null; element = element.Parent)
            {
                result.Add(element);
            }
            return result;
        }

        /// <summary>
        /// Gets the top element of the hierarchy
        /// </summary>
        public HierarchyElement GetTopParent()
        {
            return GetParentList().Last();
        }

        /// <summary>
        /// The name in the current UI culture
        /// </summary>
        public override string ToString()
        {
            return GetLdi(CultureInfo.CurrentUICulture.LCID, TranslationType.Name, true) ?? string.Empty;
        }
    }
}
