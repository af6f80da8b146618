// Stand-in for Caliburn.Micro: shows a view model in a window whose title follows DisplayName; closing the
// window asks the screen's CanClose.
using System.Windows;
using System.Windows.Data;

namespace Caliburn.Micro
{
    public interface IWindowManager
    {
        void ShowWindow(object rootModel);
    }

    public class WindowManager : IWindowManager
    {
        public void ShowWindow(object rootModel)
        {
            var view = ViewLocator.LocateForModel(rootModel);
            var window = view as Window ?? new Window { Content = view, SizeToContent = SizeToContent.WidthAndHeight };
            ViewModelBinder.Bind(rootModel, view);
            if (window != view)
            {
                window.DataContext = rootModel;
                window.SetBinding(Window.TitleProperty, new Binding("DisplayName") { Source = rootModel, Mode = BindingMode.OneWay });
            }

            if (rootModel is IScreen screen)
            {
                window.Closing += (sender, e) =>
                {
                    var canClose = true;
                    // A CanClose that answers later leaves canClose true, so the window closes;
                    // Caliburn.Micro cancels the close and closes the window again once a true
                    // answer comes.
                    screen.CanClose(result => canClose = result);
                    e.Cancel = !canClose;
                };
            }
            if (rootModel is Screen closable)
            {
                closable.CloseView = window.Close;
            }
            window.Show();
        }
    }
}
