namespace Dial.Tgl.Plugin.Gui.Views.ManufInfo
{
	using System.Windows.Controls;

	/// <summary>
	/// Interaction logic for ManufPageEnView.xaml
	/// </summary>
	public partial class ManufPageEnView : UserControl
	{
		public ManufPageEnView()
		{
		}
	}
}
