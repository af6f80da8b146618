/*
 * Switches the hierarchy search area between the picture search list and the details of one chosen
 * product. Closing the picture search after a product has been picked opens that product's
 * details; closing the details returns to the picture search. Hierarchy and breadcrumb selection
 * messages also bring the picture search back when the details are showing. PictureSearchViewModel
 * handles the same message types to refill its list. A closing flag stops this switching while the
 * shell itself shuts down.
 */
using System.Linq;

using Caliburn.Micro;

using Dial.Tgl.Plugin.Gui.Controls;
using Dial.Tgl.Plugin.Gui.EventAggregation;
using Dial.Tgl.Plugin.Gui.EventAggregation.Hierarchy;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;
using Dial.Tgl.Plugin.Gui.ViewModels.Product;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Search.Hierarchy
{
    public class HierarchyShellViewModel : ViewModelBaseOneActive,
        IHandle<HierarchySelectedMessage>,
        IHandle<BreadCrumbSelectedMessage>
    {
        #region binding props

        private HierarchyTreeViewModel _hierarchy;

        public HierarchyTreeViewModel Hierarchy
        {
            get { return _hierarchy ?? (_hierarchy = new HierarchyTreeViewModel()); }
            set
            {
                _hierarchy = value;
                NotifyOfPropertyChange(() => Hierarchy);
            }
        }

        private PictureSearchViewModel _pictureSearchViewModel;

        public PictureSearchViewModel PictureSearchViewModel
        {
            get { return _pictureSearchViewModel ?? (_pictureSearchViewModel = new PictureSearchViewModel()); }
            set
            {
                _pictureSearchViewModel = value;
                NotifyOfPropertyChange(() => PictureSearchViewModel);
            }
        }

        private HierarchyDetailsViewModel _hierarchyDetailsViewModel;

        public HierarchyDetailsViewModel HierarchyDetails
        {
            // Built on first read from the top parent of the first hierarchy element, so the tree
            // needs at least one element, because First throws on an empty sequence.
            get { return _hierarchyDetailsViewModel ?? (_hierarchyDetailsViewModel = new HierarchyDetailsViewModel(Hierarchy.Hierarchy.First().GetTopParent())); }
            set
            {
                _hierarchyDetailsViewModel = value;
                NotifyOfPropertyChange(() => HierarchyDetails);
            }
        }

        #endregion

        /// <summary>
        /// Set by TryClose so that the child screens closed there do not start the swap in
        /// DeactivateItem.
        /// </summary>
        private bool _isClosing;

        /// <summary>
        /// Initializes a new instance of the <see cref="HierarchyShellViewModel" /> class.
        /// </summary>
        public HierarchyShellViewModel()
        {
            ActivateItem(PictureSearchViewModel);
        }

        public override void DeactivateItem(IScreen screen, bool close)
        {
            base.DeactivateItem(screen, close);
            // Without this return, closing the shell would open a details view or reactivate the
            // picture search while the shell is being closed.
            if (_isClosing)
            {
                return;
            }
            // PictureSearchViewModel closes itself after setting SelectedArticle in
            // OnArticleSelected, so a non-null article here means the user picked a product.
            if (screen is PictureSearchViewModel &&
                (screen as PictureSearchViewModel).SelectedArticle != null)
            {
                var selectedArticle = (screen as PictureSearchViewModel).SelectedArticle;
                // The WaitCursor scope covers building the details view model, including its tabs
                // and the start of its DCF task, and activating it.
                using (new WaitCursor())
                {
                    var detailViewModel = new DetailsShellViewModel(selectedArticle);
                    ActivateItem(detailViewModel);
                }
            }
            // The details screen closing in any way, for example through its Close label, leads
            // back to the product list.
            if (screen is DetailsShellViewModel)
            {
                ActivateItem(PictureSearchViewModel);
            }
        }

        /// <summary>
        /// Handles the specified hierarchy selected message.
        /// </summary>
        /// <param name="hierarchySelectedMessage">The hierarchy selected message.</param>
        public void Handle(HierarchySelectedMessage hierarchySelectedMessage)
        {
            // Only Selected and Unselected selection types switch the view; other selection types
            // leave the active screen as it is.
            bool articleSelectedAgain =
                hierarchySelectedMessage.SelectionType == SelectionType.Selected ||
                hierarchySelectedMessage.SelectionType == SelectionType.Unselected;

            // Only the picture search can show the new selection, so any other active screen is
            // replaced by it.
            bool cannotModifyActiveView = !(ActiveItem is PictureSearchViewModel);

            if (articleSelectedAgain && cannotModifyActiveView)
            {
                ActivateItem(PictureSearchViewModel);
            }
        }

        /// <summary>
        /// Handles the specified bread crumb selected message.
        /// </summary>
        /// <param name="breadCrumbSelectedMessage">The bread crumb selected message.</param>
        public void Handle(BreadCrumbSelectedMessage breadCrumbSelectedMessage)
        {
            bool cannotModifyActiveView = !(ActiveItem is PictureSearchViewModel);

            if (cannotModifyActiveView)
            {
                ActivateItem(PictureSearchViewModel);
            }
        }

        public override void TryClose(bool? dialogResult = null)
        {
            _isClosing = true;
            foreach (var screen in Items.ToList())
            {
                screen.TryClose();
            }
            base.TryClose(dialogResult);
        }
    }
}
