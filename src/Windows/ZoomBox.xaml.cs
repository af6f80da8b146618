using System.Windows;

namespace Dial.Tgl.Plugin.Gui.Windows
{
    /// <summary>
    ///     Shows a picture of a product in a large window
    /// </summary>
    public partial class ZoomBox : Window
    {
        public ZoomBox()
        {
            // Loads the XAML. Named elements are null before this call.
            InitializeComponent();
        }
    }
}
