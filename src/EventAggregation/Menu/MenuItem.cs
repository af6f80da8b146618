namespace Dial.Tgl.Plugin.Gui.EventAggregation.Menu
{
	/// <summary>
	/// Alle Menü Einträge rufen Events mit diesen Enum Wert auf, Auf Basis dieses Wertes entscheiden die Handler ob die Events bei Ihnen an kommen
	/// </summary>
	public enum MenuItem
	{
		/// <summary>
		/// Suche einer Hierarchische Produktgruppe
		/// </summary>
		ProductHierarchySearch,

		/// <summary>
		/// Herst Info aufrufen
		/// </summary>
		ShowManufInfo,

		/// <summary>
		/// Auffruf der Update datenbank
		/// </summary>
		DoUpdate,
	}
}
