using System.Windows.Controls;

namespace Dial.Tgl.Plugin.Gui.Views.Product.DetailsTab
{
    /// <summary>
    ///     Interaktionslogik für TabBasicDataView.xaml
    /// </summary>
    public partial class TabBasicDataView : UserControl
    {
    }
}
