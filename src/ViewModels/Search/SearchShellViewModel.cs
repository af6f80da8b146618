/*
 * Hosts the search screen: it activates the hierarchy shell on construction and builds the
 * breadcrumb view model from the top ancestor of the first element the hierarchy list shows.
 * Closing it closes each child screen first, over a copy of Items, and then closes itself.
 */
using System.Linq;
using Caliburn.Micro;
using Dial.Infrastructure.Logging;
using Dial.Tgl.Data.Model.Marketing;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;
using Dial.Tgl.Plugin.Gui.ViewModels.Search.Hierarchy;
using Ninject;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Search
{
    public class SearchShellViewModel : ViewModelBaseOneActive
    {
        private BreadCrumbViewModel _breadCrumbs;

        public BreadCrumbViewModel BreadCrumbs
        {
            get
            {
                // The first element is read on every get, even once the breadcrumb model exists,
                // so the hierarchy list must not be empty whenever BreadCrumbs is read.
                var first = HierarchyShellViewModel.Hierarchy.Hierarchy.First();

                return _breadCrumbs ?? (_breadCrumbs = new BreadCrumbViewModel(first.GetTopParent()));
            }
            set
            {
                _breadCrumbs = value;
                NotifyOfPropertyChange(() => BreadCrumbs);
            }
        }


        private HierarchyShellViewModel _hierarchyShellViewModel;
        public HierarchyShellViewModel HierarchyShellViewModel
        {
            get
            {
                return _hierarchyShellViewModel ?? (_hierarchyShellViewModel = new HierarchyShellViewModel());
            }
            set
            {
                _hierarchyShellViewModel = value;
                NotifyOfPropertyChange(() => HierarchyShellViewModel);
            }
        }
        
        public SearchShellViewModel()
        {
            ActivateItem(HierarchyShellViewModel);
        }

        public override void TryClose(bool? dialogResult = null)
        {
            foreach (var item in Items.ToList())
            {
                item.TryClose();
            }
            base.TryClose(dialogResult);
        }
    }
}
