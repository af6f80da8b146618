using System.Windows.Controls;

namespace Dial.Tgl.Plugin.Gui.Views.Product.DetailsTab
{
    /// <summary>
    ///     TabDescriptionView.xaml 的交互逻辑
    /// </summary>
    public partial class TabDescriptionView : UserControl
    {
    }
}
