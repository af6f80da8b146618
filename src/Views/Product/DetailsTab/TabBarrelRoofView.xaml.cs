using System.Windows.Controls;

namespace Dial.Tgl.Plugin.Gui.Views.Product.DetailsTab
{
    /// <summary>
    ///     Interaktionslogik für TabBarrelRoofView.xaml
    /// </summary>
    public partial class TabBarrelRoofView : UserControl
    {
    }
}
