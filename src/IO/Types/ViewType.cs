namespace Dorriria.IO.Types
{
	/// <summary>
	/// The planes of the Planes Manager. The values are the host's plane slots (PlaneType).
	/// </summary>
	public enum ViewType
	{
		/// <summary>The graphics view.</summary>
		GraphicsView = 0,
		/// <summary>The construction plane.</summary>
		CView = 1,
		/// <summary>The tool plane.</summary>
		TView = 2,
		/// <summary>The work coordinate system.</summary>
		MacroWCSView = 3
	}
}
