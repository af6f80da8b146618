/*
 * Checks a remote server for newer plugin and database packages, exposes the progress of that
 * check as bindable flags, and applies one chosen update. The constructor starts CheckForUpdate,
 * which fetches two UpdateInfo records and compares both against the running assembly's version.
 * For the database record it also checks a timestamp or an MD5 checksum. ExecuteUpdate downloads
 * one package behind a cancellable progress window; a plugin package is launched and the process
 * exits, while a database package is handed on through a ChangeDbRequest event. The applied
 * UpdateInfo is saved as JSON in the update folder, and later database checks compare against it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Dial.Infrastructure.Logging;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.EventAggregation;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;
using Dial.Tgl.Plugin.Gui.Windows;
using Dial.Tgl.Updater.Abstract;
using Dial.Tgl.Updater.Model;
using Dial.Tgl.Updater.Util;
using Newtonsoft.Json;
using Formatting = Newtonsoft.Json.Formatting;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Basic
{
    public class UpdaterViewModel : ViewModelBaseScreen
    {
        [Ninject.Inject]
        public IAppUpdater AppUpdater { get; set; }

        /// <summary>
        /// Each name serves twice: it is appended to the remote URL base and used as the local file
        /// name in the update folder.
        /// </summary>
        protected const string PluginUpdateInfoFileName = "pluginupdate.json";
        protected const string DatabaseUpdateInfoFileName = "databaseupdate.json";

        private bool _isUpdateRunning;
        private bool _hasUpdateFound;
        private bool _hasUpdateConnectionError;
        private UpdateInfo _pluginUpdateInfo;
        private UpdateInfo _dataBaseUpdateInfo;
        private Version _currentPluginVersion;
        private bool _isPluginUpdate;
        private bool _isDataBaseUpdate;
        private bool _isNoUpdateRequired;
        private Exception _updateError;


        /// <summary>
        /// The file names are appended with no separator, so the formatted base must already end
        /// with one.
        /// </summary>
        protected string UpdateUrlBase
        {
            get
            {
                return string.Format(Resource.UpdateUrlBase, Resource.ManufName);
            }
        }

        protected string PluginUpdateUrl
        {
            get
            {
                return UpdateUrlBase + PluginUpdateInfoFileName;
            }
        }

        protected string DatabaseUpdateUrl
        {
            get
            {
                return UpdateUrlBase + DatabaseUpdateInfoFileName;
            }
        }

        public bool IsUpdateRunning
        {
            get => _isUpdateRunning;
            set
            {
                _isUpdateRunning = value;
                NotifyOfPropertyChange(() => IsUpdateRunning);
            }
        }

        public bool IsNoUpdateRequired
        {
            get => _isNoUpdateRequired;
            set
            {
                _isNoUpdateRequired = value;
                NotifyOfPropertyChange(() => IsNoUpdateRequired);
            }
        }

        public bool HasUpdateFound
        {
            get => _hasUpdateFound;
            set
            {
                _hasUpdateFound = value;
                NotifyOfPropertyChange(() => HasUpdateFound);
            }
        }

        public bool HasUpdateConnectionError
        {
            get => _hasUpdateConnectionError;
            set
            {
                _hasUpdateConnectionError = value;
                NotifyOfPropertyChange(() => HasUpdateConnectionError);
            }
        }

        public string UpdateSearchInfo => Resource.UpdateSearchInfo;

        public string UpdateSearchInfoFound => Resource.UpdateSearchInfoFound;

        public string UpdateSearchInfoNotFound => Resource.UpdateSearchInfoNotFound;

        public string UpdateSearchInfoConnectError => Resource.UpdateSearchInfoConnectError;

        public UpdaterViewModel()
        {
            CheckForUpdate();
        }

        public async void CheckForUpdate()
        {
            try
            {
                IsUpdateRunning = true;
                HasUpdateConnectionError = false;
                _pluginUpdateInfo = await AppUpdater.GetUpdateInfo(PluginUpdateUrl);
                _dataBaseUpdateInfo = await AppUpdater.GetUpdateInfo(DatabaseUpdateUrl);
                _currentPluginVersion = Assembly.GetExecutingAssembly().GetName().Version;
                _isPluginUpdate = _pluginUpdateInfo.Version.CompareTo(_currentPluginVersion) > 0;
                // The database record is compared with the plugin assembly version too, and &&
                // skips the timestamp and checksum check unless that version is newer.
                _isDataBaseUpdate = _dataBaseUpdateInfo.Version.CompareTo(_currentPluginVersion) > 0
                                    && await IsDbUpdateNewerTimeStamp();
                HasUpdateFound = _isPluginUpdate || _isDataBaseUpdate;
                IsNoUpdateRequired = !HasUpdateFound;
                Logger.Debug($"CheckForUpdate.IsPluginUpdate: {_isPluginUpdate}");
                Logger.Debug($"CheckForUpdate.IsDataBaseUpdate: {_isDataBaseUpdate}");
            }
            catch (Exception e)
            {
                // Any failure in the check, network or otherwise, lands here. HasUpdateFound and
                // IsNoUpdateRequired keep whatever values they had before.
                Logger.Error(e);
                _updateError = e;
                HasUpdateConnectionError = true;
            }

            // Runs after both success and failure, since the catch does not return.
            CloseUpdateProgress();
        }

        /// <summary>
        /// With no saved database info file, a checksum of the local database that differs from the
        /// remote one means an update. Otherwise a strictly later remote TimeStamp decides it. Any
        /// exception yields true, so an unreadable state counts as needing an update.
        /// </summary>
        private async Task<bool> IsDbUpdateNewerTimeStamp()
        {
            try
            {
                var updateFolder = App.GetUpdateFolder();
                var jsonFilePath = Path.Combine(updateFolder, DatabaseUpdateInfoFileName);
                if (!File.Exists(jsonFilePath))
                {
                    var checkSumMd5 = await new HashCalc().GetCheckSumMd5(PersistenceService.DbFilePath);
                    return checkSumMd5 != _dataBaseUpdateInfo.CheckSumMd5;
                }
                var jsonStr = File.ReadAllText(jsonFilePath);
                var currentInfo = JsonConvert.DeserializeObject<UpdateInfo>(jsonStr);
                return _dataBaseUpdateInfo.TimeStamp > currentInfo.TimeStamp;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return true;
            }
        }

        private async void CloseUpdateProgress()
        {
            // After a failed first check HasUpdateFound is still false, so this 3 s branch runs,
            // not the 5 s one. If an update was found without error, IsUpdateRunning stays true.
            if (!HasUpdateFound)
            {
                await Task.Delay(3000);
                IsUpdateRunning = false;
            }
            else if(HasUpdateConnectionError)
            {
                await Task.Delay(5000);
                IsUpdateRunning = false;
            }
        }

        /// <summary>
        /// The plugin update takes precedence, so at most one package is applied per call. A
        /// database update waits for a later call once the plugin flag is false.
        /// </summary>
        public async void ExecuteUpdate()
        {
            try
            {
                HasUpdateConnectionError = false;
                if (_isPluginUpdate)
                {
                    await UpdatePlugin();
                }
                else if (_isDataBaseUpdate)
                {
                    await UpdateDatabase();
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
                _updateError = e;
                HasUpdateConnectionError = true;
            }
        }

        private async Task UpdatePlugin()
        {
            var result = await DownloadUpdatePackage(_pluginUpdateInfo);

            // The info file is written before launching the package, because Environment.Exit
            // stops the process at once.
            SaveUpdateInfoFile(_pluginUpdateInfo, PluginUpdateInfoFileName);
            Logger.Info($"Shutting down for plugin update with: {result.LocalFilePath}");
            Process.Start(result.LocalFilePath);
            Environment.Exit(0);
        }

        private async Task UpdateDatabase()
        {
            var result = await DownloadUpdatePackage(_dataBaseUpdateInfo);
            SaveUpdateInfoFile(_dataBaseUpdateInfo, DatabaseUpdateInfoFileName);

            // Other code receives the downloaded file path through this synchronous publish.
            // IsUpdateRunning is cleared only after it returns.
            var msg = new ChangeDbRequest(result.LocalFilePath);
            EventAggregator.PublishOnCurrentThread(msg);

            IsUpdateRunning = false;
        }

        /// <summary>
        /// The download starts before the window is shown. The window's cancel action signals the
        /// token passed in DownloadOptions.
        /// </summary>
        private async Task<DownloadResult> DownloadUpdatePackage(UpdateInfo updateInfo)
        {
            var cts = new CancellationTokenSource();
            var progressWindow = new ProgressWindow
            {
                OnCancel = cts.Cancel,
                Title = Resource.Update
            };

            var downloadPath = App.GetUpdateFolder();

            void Progress(DownloadProgressArgs args)
            {
                // For example, 5,000,000 of 20,000,000 bytes gives 0.25. With a SizeInBytes of
                // zero, the double division gives Infinity or NaN and does not throw.
                progressWindow.Progress =
                    (double) args.BytesTransferred / updateInfo.SizeInBytes;
            }

            var downloadTask = AppUpdater.DownloadUpdate(updateInfo,
                new DownloadOptions(downloadPath, cts.Token, Progress));

            progressWindow.Show();

            DownloadResult result;
            try
            {
                result = await downloadTask;
            }
            finally
            {
                // The finally closes the window on success, cancellation or failure. The IsLoaded
                // check skips a window that is not loaded.
                if (progressWindow.IsLoaded)
                    progressWindow.Close();
            }

            // This exception propagates to ExecuteUpdate, which sets HasUpdateConnectionError. The
            // caller never reaches SaveUpdateInfoFile, so no info file is written for a bad
            // download.
            if (!result.IsValid)
            {
                Logger.Error("Invalid Download");
                throw new Exception("Invalid md5 hash");
            }

            return result;
        }

        /// <summary>
        /// Overwrites any existing file of the same name. The database copy is what
        /// IsDbUpdateNewerTimeStamp reads on later checks.
        /// </summary>
        private void SaveUpdateInfoFile(UpdateInfo updateInfo, string fileName)
        {
            var jsonStr =
                JsonConvert.SerializeObject(updateInfo, Formatting.Indented);
            var updateFolder = App.GetUpdateFolder();
            var dbInfoFilePath = Path.Combine(updateFolder, fileName);
            File.WriteAllText(dbInfoFilePath, jsonStr);
        }

        /// <summary>
        /// Also disposes the PersistenceService that the checksum step reads from.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            PersistenceService.Dispose();
        }
    }
}
