using System.Windows.Controls;

namespace Dial.Tgl.Plugin.Gui.Views.Product.DetailsTab
{
    /// <summary>
    ///     Interaktionslogik für TabPrismGlassView.xaml
    /// </summary>
    public partial class TabPrismGlassView : UserControl
    {
    }
}
