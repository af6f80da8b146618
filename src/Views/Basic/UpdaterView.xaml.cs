using System.Windows.Controls;

namespace Dial.Tgl.Plugin.Gui.Views.Basic
{
    /// <summary>
    ///     Interaction logic for UpdaterView.xaml
    /// </summary>
    public partial class UpdaterView : UserControl
    {
    }
}
