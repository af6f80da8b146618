/*
 * Shows the detail view for one daylight system and can send that system to DIALux as a DDLS
 * archive. The constructor builds a description tab and a technical-data tab and makes the
 * description tab active. It also starts a background task that connects a DCF sender and then
 * polls every 500 ms for connected clients; that poll drives IsDialuxRunning and so whether
 * sending is enabled. TryClose waits for that task before it stops the poll and disposes the
 * sender, closes the child tabs, and deletes the PDF temp files that ShowPdf created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Caliburn.Micro;

using Dial.Tgl.Data.Ddls;
using Dial.Tgl.Data.Model.Article.Base;
using Dial.Tgl.Data.Model.Base;
using Dial.Tgl.Data.Model.Marketing;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.EventAggregation;
using Dial.Tgl.Plugin.Gui.Helpers;
using Dial.Tgl.Plugin.Gui.ViewModels.Abstract;
using Dial.Tgl.Plugin.Gui.ViewModels.Product.DetailsTab;
using Logger = Dial.Tgl.Plugin.Gui.Helpers.Logger;

namespace Dial.Tgl.Plugin.Gui.ViewModels.Product
{
    public class DetailsShellViewModel : ViewModelBaseOneActive
    {
        #region binding props

        private DayLightSystem _dayLightSystem;

        public DayLightSystem DayLightSystem
        {
            get
            {
                return _dayLightSystem;
            }
            set
            {
                _dayLightSystem = value;
                NotifyOfPropertyChange(() => DayLightSystem);
            }
        }

        private IScreen _imageViewModel;

        public IScreen ImageViewModel
        {
            get
            {
                // Created on first read from the current DayLightSystem, so a system assigned
                // after that first read does not rebuild the image view.
                return _imageViewModel ?? (_imageViewModel = new DetailsImageViewModel(DayLightSystem));
            }
            set
            {
                _imageViewModel = value;
                NotifyOfPropertyChange(() => ImageViewModel);
            }
        }

        public BindableCollection<MarketingInfoFile> Pdfs
        {
            get
            {
                // Builds a new filtered collection on every read, holding only the marketing files
                // whose type is Pdf; HasPdf applies the same filter.
                return new BindableCollection<MarketingInfoFile>(_dayLightSystem.MarketingInfo.Files.Where(file => file.FileType == FileType.Pdf));
            }
        }

        private bool _isDialuxRunning;

        public bool IsDialuxRunning
        {
            get { return _isDialuxRunning; }
            set
            {
                _isDialuxRunning = value;
                NotifyOfPropertyChange(() => IsDialuxRunning);
                // CanSendToDialux is derived from this flag, so it is notified too; under
                // Caliburn.Micro's "Can" naming convention this refreshes the enabled state of the
                // SendToDialux action.
                NotifyOfPropertyChange(() => CanSendToDialux);
            }
        }

        public bool CanSendToDialux
        {
            get
            {
                // True only when the system has at least one measurement layer and the poll has
                // found at least one DCF client name.
                return DayLightSystem.Layers.Any() && IsDialuxRunning;
            }
        }

        public string SendToDialuxLabel
        {
            get
            {
                // Without layers, the label reads as "no measurement data" instead of offering to
                // send.
                if (!DayLightSystem.Layers.Any())
                {
                    return Resource.NoMeasurementData;
                }
                return Resource.SendToDialux;
            }
        }

        public string CloseLabel
        {
            get
            {
                return Resource.Close;
            }
        }

        #endregion

        private DdlsToDcfSender _ddlsToDcfSender;

        /// <summary>
        /// Holds the background task that runs InitDcf and then CheckIfDialuxIsRunning; TryClose
        /// chains its cleanup onto this task.
        /// </summary>
        private Task _initDcfTask;

        #region construct

        /// <summary>
        /// Initializes a new instance of the <see cref="DetailsShellViewModel" /> class.
        /// </summary>
        /// <param name="dayLightSystem">The day light system.</param>
        public DetailsShellViewModel(DayLightSystem dayLightSystem)
        {
            _tempFiles = new List<string>();
            DayLightSystem = dayLightSystem;
            ActivateItem(new TabDescriptionViewModel(DayLightSystem));
            ActivateItem(new TabShellViewModel(DayLightSystem));
            // Items[0] is the description tab added first, so it becomes the visible tab even
            // though the technical-data tab was activated last.
            ChangeActiveItem(Items[0], false);
            // Connecting and polling run off the UI thread so building the view does not wait for
            // the DCF connection.
            _initDcfTask = Task.Factory.StartNew(() =>
            {
                InitDcf();
                CheckIfDialuxIsRunning();
            });
        }

        #endregion

        #region actions

        private List<string> _tempFiles;

        public void SendToDialux()
        {
            try
            {
                // Exports the current system to an in-memory archive and hands the bytes to the
                // sender created by InitDcf; any failure is logged and not rethrown.
                DdlsExport ddlsExport = CreateDdlsExport();
                var archiveBytes = ddlsExport.ExportToMemory(_dayLightSystem);

                _ddlsToDcfSender.SendDdls(archiveBytes);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        public bool HasPdf
        {
            get
            {
                return _dayLightSystem.MarketingInfo.Files.Any(file => file.FileType == FileType.Pdf);
            }
        }

        public void ShowPdf(MarketingInfoFile pdfFile)
        {
            try
            {
                // A random file name with a .pdf extension lets the shell open the file with the
                // PDF viewer associated with that extension.
                var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
                File.WriteAllBytes(tempFile, pdfFile.Content);
                System.Diagnostics.Process.Start(tempFile);
                // The path is recorded only after the viewer has started, and TryClose deletes
                // every recorded file.
                _tempFiles.Add(tempFile);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        public override void TryClose(bool? dialogResult = null)
        {
            try
            {
                // Runs only once InitDcf and the polling setup have finished, so the token source
                // and sender exist before they are cancelled and disposed.
                _initDcfTask.ContinueWith(task =>
                {
                    _dxRunningCts.Cancel();
                    _ddlsToDcfSender.Dispose();
                });

                foreach (var screen in Items.ToList())
                {
                    screen.TryClose();
                }
                // Deleting a file still held open by a viewer throws; the catch logs it, skips the
                // remaining deletions and the Clear, and base.TryClose still runs.
                _tempFiles.ForEach(File.Delete);
                _tempFiles.Clear();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            base.TryClose(dialogResult);
        }


        private DdlsExport CreateDdlsExport()
        {
            string manufacturer = Resource.ManufName;
            // The author is the window-title format string filled in with the manufacturer name;
            // InitDcf uses the same text as the application name.
            string author = string.Format(Resource.WindowTitle, Resource.ManufName);
            var ddlsExport = new DdlsExport(manufacturer, author);
            return ddlsExport;
        }

        #endregion

        private void InitDcf()
        {
            //Sender
            string applicationName = string.Format(Resource.WindowTitle, Resource.ManufName);
            string filePath = string.Empty;
            string targetId = Resource.ManufDcfGuid;

            // The callbacks only write debug log entries; Connect is called after they have all
            // been assigned.
            _ddlsToDcfSender = new DdlsToDcfSender(applicationName, filePath, targetId)
            {
                OnMessageReceived = () =>
                {
                    Logger.Debug("DCF: Message received");
                },
                OnRejected = () =>
                {
                    Logger.Debug("DCF: Senden fehlgeschlagen");
                },
                OnConnected = conInfo =>
                {
                    Logger.Debug("DCF: Verbindung offen");
                },
                OnDisconnected = () =>
                {
                    Logger.Debug("DCF: Verbindung geschlossen");
                }
            };

            _ddlsToDcfSender.Connect();
        }

        private CancellationTokenSource _dxRunningCts;

        private void CheckIfDialuxIsRunning()
        {
            _dxRunningCts = new CancellationTokenSource();
            // The token passed to StartNew only keeps the loop from starting if cancellation came
            // first; after that, the loop ends at the next check of IsCancellationRequested.
            Task.Factory.StartNew(async () =>
            {
                while (!_dxRunningCts.Token.IsCancellationRequested)
                {
                    // Any client name reported by the sender counts as DIALux running; the setter
                    // also refreshes CanSendToDialux.
                    IsDialuxRunning = _ddlsToDcfSender.GetClientNames().Any();
                    await Task.Delay(500);
                }
            }, _dxRunningCts.Token);
        }
    }
}
