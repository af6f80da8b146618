using System.Windows.Controls;

namespace Dial.Tgl.Plugin.Gui.Views.Basic
{
    /// <summary>
    ///     Interaction logic for MenuView.xaml
    /// </summary>
    public partial class MenuView : UserControl
    {
    }
}
