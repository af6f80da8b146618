using System.Windows.Controls;

namespace Dial.Tgl.Plugin.Gui.Views.Search.Hierarchy
{
    /// <summary>
    ///     Interaktionslogik für HierarchyDetailsView.xaml
    /// </summary>
    public partial class HierarchyDetailsView : UserControl
    {
    }
}
