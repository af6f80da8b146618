using Dial.Tgl.Data.Model.Marketing;
using Dial.Tgl.Plugin.Gui.ViewModels.Search.Hierarchy;

namespace Dial.Tgl.Plugin.Gui.EventAggregation
{
    /// <summary>
    /// Published when a breadcrumb entry is chosen. PictureSearchViewModel reloads its product list
    /// from this element and its children, so the element must not be null.
    /// </summary>
    public class BreadCrumbSelectedMessage
    {
        /// <summary>
        /// Gets the hierarchy.
        /// </summary>
        /// <value>
        /// The hierarchy.
        /// </value>
        public HierarchyElement SelectedHierarchy { get; protected set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BreadCrumbSelectedMessage" /> class.
        /// </summary>
        /// <param name="hierarchyElement">The hierarchy element.</param>
        public BreadCrumbSelectedMessage(HierarchyElement hierarchyElement)
        {
            SelectedHierarchy = hierarchyElement;
        }
    }
}
