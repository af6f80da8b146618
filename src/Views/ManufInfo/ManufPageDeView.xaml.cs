namespace Dial.Tgl.Plugin.Gui.Views.ManufInfo
{
	using System.Windows.Controls;

	/// <summary>
	/// Interaction logic for ManufPageDeView.xaml
	/// </summary>
	public partial class ManufPageDeView : UserControl
	{
		/// <summary>
		/// Public parameterless constructor, which lets XAML and WPF tooling create this page
		/// directly.
		/// </summary>
		public ManufPageDeView()
		{
		}
	}
}
