using System.Windows.Controls;

namespace Dial.Tgl.Plugin.Gui.Views.Product.DetailsTab
{
    /// <summary>
    ///     Interaktionslogik für TabLamellarView.xaml
    /// </summary>
    public partial class TabLamellarView : UserControl
    {
    }
}
