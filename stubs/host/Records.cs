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
	/// <summary>The entity's database id; greater than 0 once stored.</summary>
	public int id;
	/// <summary>The entity's kind (Module1.P_ID, A_ID, ...); 1 &lt;&lt; id_type is its search mask bit.</summary>
	public int id_type;
	/// <summary>Selection bits (Module1.SEL_ALIVE, SEL_SELECTED, SEL_BLANKED, ...).</summary>
	public int sel;
	public int color;
	public int level;
	public double width;
	public int style;
	public short pen;
	public int pt_style;
	/// <summary>The data of the entity's kind.</summary>
	public ent_data u;
}

/// <summary>The data of an entity, by its kind.</summary>
[StructLayout(LayoutKind.Explicit)]
public unsafe struct ent_data
{
	[FieldOffset(0)] public p_3d pt;
	[FieldOffset(0)] public arc_data arc;
	[FieldOffset(0)] public solid_data solid;
	[FieldOffset(0)] public mesh_data mesh;
	[FieldOffset(0)] public surf_data surf;
}

/// <summary>An arc: centre (world), radius, start and end angle in degrees, in the plane of its view.</summary>
public unsafe struct arc_data
{
	public p_3d c;
	public double r;
	public double sa;
	public double ea;
	public short view;
}

/// <summary>A solid body's placement and name.</summary>
public unsafe struct solid_data
{
	public p_3d base_pt;
	public p_3d x_axis;
	public p_3d y_axis;
	public p_3d z_axis;
	public fixed char name[64];
}

/// <summary>A mesh entity's header.</summary>
public unsafe struct mesh_data
{
	public short mesh_type;
	public long data_index;
	public p_3d min_pt;
	public p_3d max_pt;
	public bool min_max_valid;
	public short use_type;
	public ushort render_flags;
}

/// <summary>A surface's display values, parameter flags and ranges, extents and curvature.</summary>
public unsafe struct surf_data
{
	public byte density;
	public byte shaded;
	public bool u_closed, v_closed, normal_reversed, along_v, low_to_high_u, low_to_high_v, ready;
	public bool bad, bad_low_u, bad_high_u, bad_low_v, bad_high_v;
	public double min_u, max_u, min_v, max_v;
	/// <summary>Extents in model space: the X, Y and Z minima and maxima.</summary>
	public p_3d min_pt, max_pt;
	public double radius;
	public double max_curv_u, max_curv_v, max_curv_high, max_curv_low;
	public short check_info;
	public p_3d center;
}

/// <summary>Host view record; the view number is the short at offset 0.</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct view_ent
{
	public short format_important_attributes;
	/// <summary>Up to 40 characters and a terminating NUL.</summary>
	public fixed char name[41];
	/// <summary>Up to 255 characters and a terminating NUL.</summary>
	public fixed char comment[256];
	/// <summary>Rows are the view's X, Y and Z axes in world coordinates.</summary>
	public matrix_33 matrix;
	public p_3d origin;
	public short work_offset;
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
	/// <summary>The plane's base view.</summary>
	public view_ent view;
	public bool locked;
	public Dependent dependent;

	/// <summary>The plane's dependency on another plane (a plane id).</summary>
	public struct Dependent
	{
		public int id;
	}
}

/// <summary>The host's planes manager.</summary>
public unsafe struct DorririaPlanes
{
	/// <summary>The view number of each active plane, by PlaneType.</summary>
	public fixed short plane_view[4];

	/// <summary>Saves the active planes and restores them when destroyed.</summary>
	public struct SaveRestoreActivePlanes
	{
		public int gview, cplane, tplane, wcs;
	}
}
