using System;
using System.Windows;
using Dial.Tgl.Plugin.Gui.Configuration;

namespace Dial.Tgl.Plugin.Gui.Windows
{
    /// <summary>
    ///     Shows the progress of a download, which the cancel button stops
    /// </summary>
    public partial class ProgressWindow : Window
    {
        /// <summary>
        /// Called before the window closes on cancel. When null, cancelling only closes the window.
        /// </summary>
        public Action OnCancel { get; set; }

        /// <summary>
        /// The progress from 0 to 1
        /// </summary>
        public double Progress
        {
            get { return ProgressBar.Value; }
            set { ProgressBar.Value = value; }
        }

        public ProgressWindow()
        {
            InitializeComponent();
            // Set after InitializeComponent, because the named elements exist only once it has
            // run.
            DownloadingUpdateText.Text = Resource.DownloadingUpdate;
            CancelButton.Content = Resource.Cancel;
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            // Runs while the window is still open, before Close.
            OnCancel?.Invoke();
            Close();
        }
    }
}
