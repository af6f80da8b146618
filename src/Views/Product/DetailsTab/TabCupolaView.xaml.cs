using System.Windows.Controls;

namespace Dial.Tgl.Plugin.Gui.Views.Product.DetailsTab
{
    /// <summary>
    ///     Interaktionslogik für TabCupolaView.xaml
    /// </summary>
    public partial class TabCupolaView : UserControl
    {
    }
}
