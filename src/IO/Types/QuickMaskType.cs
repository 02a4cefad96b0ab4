namespace Dorriria.IO.Types
{
	/// <summary>
	/// The kinds of entity a quick mask selects.
	/// </summary>
	public enum QuickMaskType
	{
		/// <summary>Points.</summary>
		Points,
		/// <summary>Lines.</summary>
		Lines,
		/// <summary>Arcs.</summary>
		Arcs,
		/// <summary>Splines.</summary>
		Splines,
		/// <summary>Curves on surfaces.</summary>
		SurfaceCurves,
		/// <summary>Surfaces.</summary>
		Surfaces,
		/// <summary>Solids.</summary>
		Solids,
		/// <summary>All wireframe geometry.</summary>
		Wireframe,
		/// <summary>Geometry of the main colour.</summary>
		Color,
		/// <summary>Geometry on the main level.</summary>
		Level,
		/// <summary>Geometry in the group.</summary>
		Group,
		/// <summary>Geometry in the result.</summary>
		Result,
		/// <summary>Geometry in named groups.</summary>
		NamedGroups,
		/// <summary>Polygonal meshes.</summary>
		PolygonalMeshes
	}
}
