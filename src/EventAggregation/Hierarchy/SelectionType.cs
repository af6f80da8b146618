namespace Dial.Tgl.Plugin.Gui.EventAggregation.Hierarchy
{
	/// <summary>
	/// Enum wie mit einer Selektion umgegangen wird hinsichtlich Anzeige der HierarchieDetails
	/// </summary>
	public enum SelectionType
	{
		/// <summary>
		/// vorherige Elemente bleiben unselektiert
		/// </summary>
		Unselected,

		/// <summary>
		/// vorherige Elemente werden selektiert
		/// </summary>
		Selected,

		/// <summary>
		/// vorherige Elemente bleiben bestehen
		/// </summary>
		Preview,

		/// <summary>
		/// Removing Item from the BreadCrumbs
		/// </summary>
		UnPreview
	}
}
