/*
 * Shows the name and description of a catalogue category and follows the hierarchy's selection and
 * bread-crumb messages. A committed selection is kept apart from a preview. Selecting, unselecting
 * and bread crumbs replace it. Previewing only shows another element, and un-previewing shows the
 * kept one again. Every path ends in ShowHierarchy, whose property setters notify the bound view.
 */
using Caliburn.Micro;
using Dial.Tgl.Data.Model.Culture;
using Dial.Tgl.Data.Model.Marketing;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.EventAggregation;
using Dial.Tgl.Plugin.Gui.EventAggregation.Hierarchy;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Search.Hierarchy
{
    public class HierarchyDetailsViewModel : ViewModelBaseScreen,
        IHandle<HierarchySelectedMessage>,
        IHandle<BreadCrumbSelectedMessage>
    {
        #region binding props

        private string _hierarchyName;

        public string HierarchyName
        {
            get { return _hierarchyName; }
            // Every assignment raises the change notice, even when the text is unchanged.
            set
            {
                _hierarchyName = value;
                NotifyOfPropertyChange(() => HierarchyName);
            }
        }

        private string _hierarchyDescription;

        public string HierarchyDescription
        {
            get { return _hierarchyDescription; }
            set
            {
                _hierarchyDescription = value;
                NotifyOfPropertyChange(() => HierarchyDescription);
            }
        }

        #endregion

        /// <summary>
        /// The committed element. Previews never touch it, so UnPreview can return to it. It may be
        /// null after the top element is unselected.
        /// </summary>
        private HierarchyElement _selectedHierarchy;

        /// <summary>
        /// Initializes a new instance of the <see cref="HierarchyDetailsViewModel" /> class.
        /// </summary>
        /// <param name="hierarchyElement">The hierarchy element shown first.</param>
        public HierarchyDetailsViewModel(HierarchyElement hierarchyElement)
        {
            _selectedHierarchy = hierarchyElement;
            // The starting element counts as selected, so an UnPreview before any selection shows
            // it again.
            ShowHierarchy(hierarchyElement);
        }

        /// <summary>
        /// Shows the selected or previewed element; unselecting shows the parent, unpreviewing the selected one again.
        /// </summary>
        /// <param name="hierarchySelectedMessage">The hierarchy selected message.</param>
        public void Handle(HierarchySelectedMessage hierarchySelectedMessage)
        {
            switch (hierarchySelectedMessage.SelectionType)
            {
                case SelectionType.Selected:
                    _selectedHierarchy = hierarchySelectedMessage.HierarchyElement;
                    ShowHierarchy(_selectedHierarchy);
                    break;
                case SelectionType.Unselected:
                    // Unselecting falls back to the parent. For the top element, Parent is null,
                    // so both texts become empty (null) and the null stays as the selection.
                    _selectedHierarchy = hierarchySelectedMessage.HierarchyElement.Parent;
                    ShowHierarchy(_selectedHierarchy);
                    break;
                case SelectionType.Preview:
                    // The preview is shown but not stored.
                    ShowHierarchy(hierarchySelectedMessage.HierarchyElement);
                    break;
                case SelectionType.UnPreview:
                    ShowHierarchy(_selectedHierarchy);
                    break;
            }
        }

        /// <summary>
        /// Shows the element of the selected bread crumb.
        /// </summary>
        /// <param name="breadCrumbSelectedMessage">The bread crumb selected message.</param>
        public void Handle(BreadCrumbSelectedMessage breadCrumbSelectedMessage)
        {
            _selectedHierarchy = breadCrumbSelectedMessage.SelectedHierarchy;
            ShowHierarchy(_selectedHierarchy);
        }

        private void ShowHierarchy(HierarchyElement hierarchyElement)
        {
            // A null element clears both texts instead of failing.
            HierarchyName = hierarchyElement?.GetLdi(CultureSettings.CurrentLCID, TranslationType.Name, true);
            HierarchyDescription = hierarchyElement?.GetLdi(CultureSettings.CurrentLCID, TranslationType.Description, true);
        }
    }
}
