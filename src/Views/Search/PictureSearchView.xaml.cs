using System.Windows.Controls;

namespace Dial.Tgl.Plugin.Gui.Views.Search
{
    /// <summary>
    ///     Interaktionslogik für PictureSearchView.xaml
    /// </summary>
    public partial class PictureSearchView : UserControl
    {
    }
}
