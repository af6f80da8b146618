using System.Windows.Controls;

namespace Dial.Tgl.Plugin.Gui.Views.Product
{
    /// <summary>
    ///     Interaktionslogik für DetailsImageView.xaml
    /// </summary>
    public partial class DetailsImageView : UserControl
    {
    }
}
