namespace Dial.Tgl.Plugin.Gui.Views.Search
{
	using System.Windows.Controls;

	/// <summary>
	///    Interaction logic for SearchShellView.xaml
	/// </summary>
	public partial class SearchShellView : UserControl
	{
	}
}
