/*
 * Turns clicks on the three menu entries into MenuItemChangedMessage events on the event
 * aggregator. ShellViewModel handles them by swapping its active screen or replacing its updater.
 * The label properties only expose localized resource strings.
 */
using Caliburn.Micro;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.EventAggregation.Menu;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;
using Ninject;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Basic
{
    public class MenuViewModel : ViewModelBaseOneActive
    {
        public string ProductSearch => Resource.ProductSearch;
        public string ManufInfo => Resource.Manufacturer;
        public string Update => Resource.Update;

        /// <summary>
        /// The getter always returns false. The setter discards the assigned value and only raises
        /// a change notification, so bound controls read false again.
        /// </summary>
        public bool IsUpdateChecked
        {
            get
            {
                return false;
            }
            set
            {
                NotifyOfPropertyChange(() => IsUpdateChecked);
            }
        }

        public void OnProductSearch()
        {
            PublishMenuItemSelectedMessage(MenuItem.ProductHierarchySearch);
        }

        public void OnShowManufInfo()
        {
            PublishMenuItemSelectedMessage(MenuItem.ShowManufInfo);
        }

        public void OnUpdate()
        {
            PublishMenuItemSelectedMessage(MenuItem.DoUpdate);
        }

        private void PublishMenuItemSelectedMessage(MenuItem menuSelection)
        {
            var message = new MenuItemChangedMessage(menuSelection);
            EventAggregator.PublishOnCurrentThread(message);
        }
    }
}
