/*
 * Hosts the main window, which owns lazily built header, menu and updater view models, starts on
 * the product search screen and swaps the active screen when menu messages arrive. A database
 * change request closes the current screen and releases the persistence service. It then replaces
 * the catalogue file in the app's database folder with the requested file, reopens persistence on
 * it and rebuilds the search screen and updater. Closing the window closes every child screen
 * first, and disposing also disposes the persistence service.
 */
using System;
using System.IO;
using System.Linq;
using Caliburn.Micro;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.Controls;
using Dial.Tgl.Plugin.Gui.EventAggregation;
using Dial.Tgl.Plugin.Gui.EventAggregation.Menu;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;
using Dial.Tgl.Plugin.Gui.ViewModels.ManufInfo;
using Dial.Tgl.Plugin.Gui.ViewModels.Search;
using Ninject;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Basic
{
    public class ShellViewModel : ViewModelBaseOneActive, IHandle<MenuItemChangedMessage>, IHandle<ChangeDbRequest>
    {
        private HeaderViewModel _header;
        public HeaderViewModel Header
        {
            get { return _header ?? (_header = new HeaderViewModel()); }
            set
            {
                _header = value;
                NotifyOfPropertyChange(() => Header);
            }
        }

        private MenuViewModel _menu;
        public MenuViewModel Menu
        {
            get { return _menu ?? (_menu = new MenuViewModel()); }
            set
            {
                _menu = value;
                NotifyOfPropertyChange(() => Menu);
            }
        }

        private UpdaterViewModel _updater;
        public UpdaterViewModel Updater
        {
            get { return _updater ?? (_updater = new UpdaterViewModel()); }
            set
            {
                _updater = value;
                NotifyOfPropertyChange(() => Updater);
            }
        }

        public ShellViewModel()
        {
            DisplayName = string.Format(Resource.WindowTitle, Resource.ManufName);
            ActivateItem(new SearchShellViewModel());
        }

        /// <summary>
        /// Closes each child over a copy of Items, since closing a screen can remove it from the
        /// conductor's list, then always lets the window close.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            foreach (var item in Items.ToList())
            {
                item.TryClose();
            }
            callback(true);
        }

        public void Handle(MenuItemChangedMessage message)
        {
            using (var waitCursor = new WaitCursor())
            {
                switch (message.MenuSelection)
                {
                    case MenuItem.ProductHierarchySearch:
                        ActivateItem(new SearchShellViewModel());
                        break;
                    case MenuItem.ShowManufInfo:
                        ActivateItem(new ManufInfoViewModel());
                        break;
                    // An update request replaces the Updater property instead of activating a
                    // screen, so the new updater appears alongside the active item.
                    case MenuItem.DoUpdate:
                        Updater = new UpdaterViewModel();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public void Handle(ChangeDbRequest request)
        {
            var dbFolderFilePath = App.GetDbFolder();
            string dbFilePath = Path.Combine(dbFolderFilePath, "catalogue.talisys");
            var newDbFilePath = request.NewDbFilePath;

            Logger.Info(string.Format("Handling ChangeDbRequest. Replacing '{0}' with '{1}'", dbFilePath, newDbFilePath));

            // A missing source file ends the request with nothing changed but the log entry.
            if (!File.Exists(newDbFilePath)) return;

            DeactivateItem(Items[0], true);
            // Persistence is released before the catalogue file is deleted and moved into place,
            // and is reopened on the same path afterwards. The search screen is rebuilt so it
            // loads from the replaced file.
            PersistenceService.Dispose();

            File.Delete(dbFilePath);
            File.Move(newDbFilePath, dbFilePath);

            PersistenceService.ChangeDb(dbFilePath, false);

            ActivateItem(new SearchShellViewModel());
            Updater = new UpdaterViewModel();
        }

        public override void Dispose()
        {
            base.Dispose();

            PersistenceService.Dispose();
        }
    }
}
