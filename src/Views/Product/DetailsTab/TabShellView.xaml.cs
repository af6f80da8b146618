namespace Dial.Tgl.Plugin.Gui.Views.Product.DetailsTab
{
	using System.Windows.Controls;

	/// <summary>
	///    Interaction logic for TabShellView.xaml
	/// </summary>
	public partial class TabShellView : UserControl
	{
	}
}
