using System.Windows.Controls;

namespace Dial.Tgl.Plugin.Gui.Views.Product.DetailsTab
{
    /// <summary>
    ///     Interaktionslogik für TabRoofMaterialView.xaml
    /// </summary>
    public partial class TabRoofMaterialView : UserControl
    {
    }
}
