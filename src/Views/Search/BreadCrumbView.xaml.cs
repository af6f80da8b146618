namespace Dial.Tgl.Plugin.Gui.Views.Search
{
	using System.Windows.Controls;

	/// <summary>
	///    Interaction logic for BreadCrumbView.xaml
	/// </summary>
	public partial class BreadCrumbView : UserControl
	{
	}
}
