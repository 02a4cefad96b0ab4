namespace Dorriria.IO.Types
{
	/// <summary>
	/// The system views. The value is the view number of the system view.
	/// </summary>
	public enum SystemPlaneType
	{
		/// <summary>Top.</summary>
		Top = 1,
		/// <summary>Front.</summary>
		Front = 2,
		/// <summary>Back.</summary>
		Back = 3,
		/// <summary>Bottom.</summary>
		Bottom = 4,
		/// <summary>Right side.</summary>
		RightSide = 5,
		/// <summary>Left side.</summary>
		LeftSide = 6,
		/// <summary>Isometric.</summary>
		Isometric = 7
	}
}
