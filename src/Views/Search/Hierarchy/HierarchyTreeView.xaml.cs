namespace Dial.Tgl.Plugin.Gui.Views.Search.Hierarchy
{
	using System.Windows.Controls;

	/// <summary>
	///    Interaction logic for HierarchyTreeView.xaml
	/// </summary>
	public partial class HierarchyTreeView : UserControl
	{
	}
}
