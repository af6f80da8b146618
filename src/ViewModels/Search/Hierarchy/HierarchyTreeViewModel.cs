/*
 * Drives the product hierarchy list, showing the children of one element at a time, starting below
 * the element with id 1. Choosing an element with children drills into them, while choosing a leaf
 * toggles its selection. Each change is broadcast as HierarchySelectedMessage to keep
 * BreadCrumbViewModel's trail in step, and a crumb click comes back as BreadCrumbSelectedMessage.
 * Selection flags live on the elements, so each navigation step first clears them across the tree
 * from the top element.
 */
using System.Linq;
using System.Windows.Data;
using Caliburn.Micro;
using Dial.Tgl.Data.Model.Marketing;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.Controls;
using Dial.Tgl.Plugin.Gui.EventAggregation;
using Dial.Tgl.Plugin.Gui.EventAggregation.Hierarchy;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;
using Ninject;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Search.Hierarchy
{
    public class HierarchyTreeViewModel : ViewModelBaseScreen, IHandle<BreadCrumbSelectedMessage>
    {
        private HierarchyElement _topHierarchyElement;

        public string BackLabel => Resource.Back;
        public string ContainsSubElementsLabel => Resource.ContainsSubElements;
        
        private BindableCollection<HierarchyElement> _hierarchy;
        public BindableCollection<HierarchyElement> Hierarchy
        {
            get { return _hierarchy; }
            set
            {
                _hierarchy = value;
                NotifyOfPropertyChange(() => Hierarchy);
            }
        }

        private HierarchyElement _selectedHierarchy;
        public HierarchyElement SelectedHierarchy
        {
            get { return _selectedHierarchy; }
            set
            {
                _selectedHierarchy = value;
                NotifyOfPropertyChange(() => SelectedHierarchy);
            }
        }

        public HierarchyTreeViewModel()
        {
            _topHierarchyElement = PersistenceService.Hierarchy.FindById(1);
            _topHierarchyElement.UnselectSelfAndChilds();
            Hierarchy = new BindableCollection<HierarchyElement>(_topHierarchyElement.Childs);
        }

        public void OnHierarchySelected(HierarchyElement selectedHierarchy)
        {
            using (new WaitCursor())
            {
                _topHierarchyElement.UnselectSelfAndChilds();

                if (selectedHierarchy.Childs.Any())
                {
                    HandleHierarchyWithChildsSelection(selectedHierarchy);
                }
                else
                {
                    HandleHierarchyWithoutChildsSelection(selectedHierarchy);
                }

                // The flags changed on the elements but the collection did not, so the default
                // view is refreshed for the list to redraw them.
                CollectionViewSource.GetDefaultView(Hierarchy).Refresh();
            }
        }

        private void HandleHierarchyWithChildsSelection(HierarchyElement selectedHierarchy)
        {
            Hierarchy.Clear();
            Hierarchy.AddRange(selectedHierarchy.Childs);

            var message = new HierarchySelectedMessage(SelectionType.Selected, selectedHierarchy);
            EventAggregator.PublishOnCurrentThread(message);
        }

        private void HandleHierarchyWithoutChildsSelection(HierarchyElement selectedHierarchy)
        {
            // Toggle: picking the element that SelectedHierarchy already holds unselects it. With
            // leaf A held, clicking A sets IsSelected false, clears the view's current item and
            // publishes Unselected, so the breadcrumb falls back to A's parent; clicking sibling B
            // selects B.
            selectedHierarchy.IsSelected = selectedHierarchy != SelectedHierarchy;

            if (selectedHierarchy.IsSelected)
            {
                CollectionViewSource.GetDefaultView(Hierarchy).MoveCurrentTo(selectedHierarchy);

                var message = new HierarchySelectedMessage(SelectionType.Selected, selectedHierarchy);
                EventAggregator.PublishOnCurrentThread(message);
            }
            else
            {
                CollectionViewSource.GetDefaultView(Hierarchy).MoveCurrentTo(null);

                var message = new HierarchySelectedMessage(SelectionType.Unselected, selectedHierarchy);
                EventAggregator.PublishOnCurrentThread(message);
            }
        }

        public void OnHierarchyPreview(HierarchyElement selectedHierarchy)
        {
            var message = new HierarchySelectedMessage(SelectionType.Preview, selectedHierarchy);
            EventAggregator.PublishOnCurrentThread(message);
        }

        public void OnHierarchyUnPreview(HierarchyElement selectedHierarchy)
        {
            // Un-preview ignores a null element, while preview publishes whatever it gets.
            if (selectedHierarchy == null) return;

            var message = new HierarchySelectedMessage(SelectionType.UnPreview, selectedHierarchy);
            EventAggregator.PublishOnCurrentThread(message);
        }

        public void StepHierarchyBack()
        {
            using (new WaitCursor())
            {
                HierarchyElement newTopHierarchyElement;

                // With a leaf selected, the target is the list's own parent, so the list keeps its
                // elements and only the selection is cleared. Without a selection, the target is
                // the grandparent, and the list moves up one level. For example, while showing C's
                // children under B, no selection goes to B's children, and a selected leaf stays
                // on C's children with the trail back at C.
                if (SelectedHierarchy != null)
                {
                    newTopHierarchyElement = Hierarchy.First().Parent;
                }
                else
                {
                    newTopHierarchyElement = Hierarchy.First().Parent.Parent;
                }

                _topHierarchyElement.UnselectSelfAndChilds();

                if (newTopHierarchyElement != null)
                {
                    Hierarchy.Clear();
                    Hierarchy.AddRange(newTopHierarchyElement.Childs);

                    var message = new HierarchySelectedMessage(SelectionType.Selected, newTopHierarchyElement);
                    EventAggregator.PublishOnCurrentThread(message);
                }
                else
                {
                    // A null target ends the parent chain: the list is kept and only redrawn with
                    // cleared flags, and the trail is reset to the top element.
                    CollectionViewSource.GetDefaultView(Hierarchy).Refresh();

                    var message = new HierarchySelectedMessage(SelectionType.Selected, _topHierarchyElement);
                    EventAggregator.PublishOnCurrentThread(message);
                }
            }
        }

        public void Handle(BreadCrumbSelectedMessage breadCrumbSelectedMessage)
        {
            using (new WaitCursor())
            {
                // A crumb whose element has no children leaves the list as it is.
                if (!breadCrumbSelectedMessage.SelectedHierarchy.Childs.Any()) return;

                Hierarchy.Clear();
                Hierarchy.AddRange(breadCrumbSelectedMessage.SelectedHierarchy.Childs);

                _topHierarchyElement.UnselectSelfAndChilds();
            }
        }
    }
}
