namespace Dial.Tgl.Plugin.Gui.Views.Search.Hierarchy
{
	using System.Windows.Controls;

	/// <summary>
	///    Interaction logic for HierarchyShellView.xaml
	/// </summary>
	public partial class HierarchyShellView : UserControl
	{
	}
}
