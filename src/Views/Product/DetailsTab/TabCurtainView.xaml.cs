using System.Windows.Controls;

namespace Dial.Tgl.Plugin.Gui.Views.Product.DetailsTab
{
    /// <summary>
    ///     Interaktionslogik für TabCurtainView.xaml
    /// </summary>
    public partial class TabCurtainView : UserControl
    {
    }
}
