namespace Dorriria.IO.Types
{
	/// <summary>
	/// The kind of a host user-interface event. The values are the host's event codes.
	/// </summary>
	public enum UIEventType
	{
		/// <summary>No event.</summary>
		None = 0,
		/// <summary>A mouse button went down on a point.</summary>
		PointDown = 1,
		/// <summary>A mouse button went up on a point.</summary>
		PointUp = 2,
		/// <summary>The mouse moved.</summary>
		MouseMove = 3,
		/// <summary>A stream of mouse positions.</summary>
		MouseStream = 4,
		/// <summary>A menu command.</summary>
		Menu = 5,
		/// <summary>A popup menu command.</summary>
		PopupMenu = 6,
		/// <summary>A toolbar command.</summary>
		ToolBar = 7,
		/// <summary>A contour colour change.</summary>
		ContColor = 8,
		/// <summary>A plane change.</summary>
		Plane = 9,
		/// <summary>A file event.</summary>
		File = 10,
		/// <summary>A custom event.</summary>
		Custom = 11,
		/// <summary>A change of transform parameters.</summary>
		TransParams = 12,
		/// <summary>A pattern dependency change.</summary>
		PatDepend = 13,
		/// <summary>A light adjustment.</summary>
		LightAdjust = 14,
		/// <summary>A dimension variable change.</summary>
		DimVariable = 15,
		/// <summary>A transform variable change.</summary>
		TransVariable = 16,
		/// <summary>An xform variable change.</summary>
		XformVariable = 17,
		/// <summary>A click on an object.</summary>
		ClickObject = 18,
		/// <summary>Code to run.</summary>
		ExecCode = 19,
		/// <summary>An ancestry attribute change.</summary>
		AncestryAttribute = 20
	}
}
