namespace Dial.Tgl.Plugin.Gui.Views.ManufInfo
{
	using System.Windows.Controls;

	/// <summary>
	/// Interaction logic for ManufInfoView.xaml
	/// </summary>
	public partial class ManufInfoView : UserControl
	{
	}
}
