/*
 * Code-behind of the main window that reports each width change of its ActiveItem element as
 * WindowSizeChangedMessage, which BreadCrumbViewModel uses as the trail's maximum width.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Dial.Tgl.Plugin.Gui.Configuration;
using Dial.Tgl.Plugin.Gui.EventAggregation.Menu;
using Ninject;

namespace Dial.Tgl.Plugin.Gui.Views.Basic
{
    public partial class ShellView : Window
    {
        [Inject]
        public IEventAggregator EventAggregator { get; set; }

        public ShellView()
        {
            InitializeComponent();

            // Injection has to run before the width handler is attached, since each change
            // publishes through the injected EventAggregator.
            AppBootstrapper.Instance.BuildUp(this);

            var dpd = System.ComponentModel.DependencyPropertyDescriptor
                .FromProperty(FrameworkElement.ActualWidthProperty, typeof(ListView));
            dpd.AddValueChanged(ActiveItem, (o, eventArgs) =>
            {
                OnWidthChanged(ActiveItem.ActualWidth);

            });
        }

        private void OnWidthChanged(double actualWidth)
        {
            var message = new WindowSizeChangedMessage(actualWidth);
            EventAggregator.PublishOnCurrentThread(message);
        }
    }
}
