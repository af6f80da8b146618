/*
 * Keeps the breadcrumb trail in step with navigation: it starts at a given hierarchy element,
 * follows hierarchy selection messages and limits the trail to the width reported by window size
 * messages. Clicking a crumb moves the trail to that crumb and publishes
 * BreadCrumbSelectedMessage, which HierarchyTreeViewModel handles by listing that element's
 * children.
 */
using System.Windows;
using Caliburn.Micro;
using Dial.Infrastructure.Logging;
using Dial.Tgl.Data.Model.Marketing;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.Controls;
using Dial.Tgl.Plugin.Gui.EventAggregation;
using Dial.Tgl.Plugin.Gui.EventAggregation.Hierarchy;
using Dial.Tgl.Plugin.Gui.EventAggregation.Menu;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;
using Ninject;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Search
{
    public class BreadCrumbViewModel : ViewModelBaseOneActive, IHandle<WindowSizeChangedMessage>, IHandle<HierarchySelectedMessage>
    {
        private BreadCrumbs.BreadCrumbContainer _breadCrumbs;
        public BreadCrumbs.BreadCrumbContainer BreadCrumbs
        {
            // Built on first read with " » " as separator and the main window's width as the
            // initial limit, so the main window must exist when the constructor runs.
            get { return _breadCrumbs ?? (_breadCrumbs = new BreadCrumbs.BreadCrumbContainer(" » ", Application.Current.MainWindow.Width)); }
            set
            {
                _breadCrumbs = value;
                NotifyOfPropertyChange(() => BreadCrumbs);
            }
        }

        public BreadCrumbViewModel(HierarchyElement hierarchyElement)
        {
            BreadCrumbs.SetCrumb(hierarchyElement);
        }

        public void BreadCrumbSelected(Dial.Tgl.Plugin.Gui.BreadCrumbs.BreadCrumb breadCrumb)
        {
            using (new WaitCursor())
            {
                BreadCrumbs.SetCrumb(breadCrumb.Hierarchy);

                var message = new BreadCrumbSelectedMessage(breadCrumb.Hierarchy);
                EventAggregator.PublishOnCurrentThread(message);
            }
        }

        public void Handle(WindowSizeChangedMessage windowSizeChangedMessage)
        {
            BreadCrumbs.SetMaxWidth(windowSizeChangedMessage.ActualWidth);
        }

        /// <summary>
        /// Selected moves the trail to the element and Unselected moves it to the element's parent,
        /// so deselecting a leaf shows the level that contains it. Preview and UnPreview leave the
        /// trail unchanged.
        /// </summary>
        public void Handle(HierarchySelectedMessage hierarchySelectedMessage)
        {
            var selected = hierarchySelectedMessage.SelectionType == SelectionType.Selected;
            var unselected = hierarchySelectedMessage.SelectionType == SelectionType.Unselected;

            if (selected)
            {
                BreadCrumbs.SetCrumb(hierarchySelectedMessage.HierarchyElement);
            }
            else if (unselected)
            {
                BreadCrumbs.SetCrumb(hierarchySelectedMessage.HierarchyElement.Parent);
            }
        }
    }
}
