using System.Windows.Controls;

namespace Dial.Tgl.Plugin.Gui.Views.Product
{
    /// <summary>
    ///     DetailsShellView.xaml 的交互逻辑
    /// </summary>
    public partial class DetailsShellView : UserControl
    {
    }
}
