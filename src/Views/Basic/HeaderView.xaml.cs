namespace Dial.Tgl.Plugin.Gui.Views.Basic
{
	using System.Windows.Controls;

	/// <summary>
	/// Interaction logic for HeaderView.xaml
	/// </summary>
	public partial class HeaderView : UserControl
	{
		/// <summary>
		/// Public parameterless constructor, which lets XAML and WPF tooling create this view
		/// directly.
		/// </summary>
		public HeaderView()
		{
		}
	}
}
