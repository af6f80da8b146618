using Dial.Tgl.Data.Model.Marketing;

namespace Dial.Tgl.Plugin.Gui.EventAggregation.Hierarchy
{
    /// <summary>
    /// HierarchySelectedMessage
    /// </summary>
    public class HierarchySelectedMessage
    {
        #region Properties

        /// <summary>
        /// Gets the selection type.
        /// </summary>
        /// <value>
        /// The selection type.
        /// </value>
        public SelectionType SelectionType { get; protected set; }

        /// <summary>
        /// Gets the hierarchy element.
        /// </summary>
        /// <value>
        /// The hierarchy element.
        /// </value>
        public HierarchyElement HierarchyElement { get; protected set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="HierarchySelectedMessage" /> class.
        /// </summary>
        /// <param name="selectionType">Type of the selection.</param>
        /// <param name="hierarchyElement">The hierarchy element.</param>
        public HierarchySelectedMessage(SelectionType selectionType, HierarchyElement hierarchyElement)
        {
            SelectionType = selectionType;
            // For SelectionType.Unselected, PictureSearchViewModel loads articles from
            // HierarchyElement.Parent, so that element needs a parent. For Selected, it loads from
            // the element itself.
            HierarchyElement = hierarchyElement;
        }
    }
}
