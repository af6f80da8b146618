using System.Windows.Controls;

namespace Dial.Tgl.Plugin.Gui.Views.Product.DetailsTab
{
    /// <summary>
    ///     Interaktionslogik für TabFilmView.xaml
    /// </summary>
    public partial class TabFilmView : UserControl
    {
    }
}
