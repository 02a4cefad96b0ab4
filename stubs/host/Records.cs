// Stand-in for the CAD host's record structs that the library passes by pointer. Only the fields
// the library reads and writes are declared. Not the host itself: see README.
using System.Runtime.InteropServices;

/// <summary>Host 2D point: x and y.</summary>
public unsafe struct p_2d
{
	public fixed double p[2];
}

/// <summary>Host 3D point: x, y and z.</summary>
public unsafe struct p_3d
{
	public fixed double p[3];
}

/// <summary>Host 3x3 matrix, stored row by row.</summary>
public unsafe struct matrix_33
{
	public fixed double m[9];
}

/// <summary>Host database entity record; 12208 bytes, as the library allocates and clears it.</summary>
[StructLayout(LayoutKind.Sequential, Size = 12208)]
public unsafe struct ent
{
}

/// <summary>Host view record; the view number is the short at offset 0.</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct view_ent
{
	public short format_important_attributes;
}

/// <summary>Which of the host's active planes.</summary>
public enum PlaneType
{
	GView = 0,
	CPlane = 1,
	TPlane = 2,
	WCS = 3
}

/// <summary>Host plane record; 1216 bytes, as the library's plane vectors step over it.</summary>
[StructLayout(LayoutKind.Sequential, Size = 1216)]
public unsafe struct Plane
{
	/// <summary>The plane's dependency on another plane (a plane id).</summary>
	public struct Dependent
	{
		public int id;
	}
}

/// <summary>The host's planes manager.</summary>
public unsafe struct DorririaPlanes
{
	/// <summary>Saves the active planes and restores them when destroyed.</summary>
	public struct SaveRestoreActivePlanes
	{
		public int gview, cplane, tplane, wcs;
	}
}
