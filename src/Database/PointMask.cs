namespace Dorriria.Database
{
	/// <summary>
	/// The type of a point the user picked.
	/// </summary>
	public enum PointMask
	{
		/// <summary>No point type.</summary>
		None = 0,
		/// <summary>A free position.</summary>
		Position = 1,
		/// <summary>An existing point.</summary>
		Point = 2,
		/// <summary>An end point.</summary>
		Endpoint = 4,
		/// <summary>A mid point.</summary>
		Midpoint = 8,
		/// <summary>An arc centre.</summary>
		Center = 16,
		/// <summary>An intersection.</summary>
		Intersection = 32,
		/// <summary>A quadrant point.</summary>
		Quadrant = 64,
		/// <summary>A point on a solid or surface face.</summary>
		Face = 128
	}
}
