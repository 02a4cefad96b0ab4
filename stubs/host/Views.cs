// Stand-in for the CAD host's views and planes: the view table (each view a plane record holding
// its view: number = id, name, comment, matrix, origin, work offset, locked flag), views 1..7
// locked (1 Top, 2 Front, 3 Back, 4 Bottom, 5 Right Side, 6 Left Side, 7 Isometric), and the planes
// manager holding the view number of each active plane (graphics view, construction plane, tool
// plane, work coordinate system). Not the host itself: see README.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>The view table: each view number's plane record, in host memory, in ascending order.</summary>
	internal static SortedDictionary<short, IntPtr> views = new SortedDictionary<short, IntPtr>();

	/// <summary>The last view number handed out.</summary>
	internal static short last_view_num;

	/// <summary>The planes manager.</summary>
	internal static unsafe DorririaPlanes* planes_manager = (DorririaPlanes*)Marshal.AllocHGlobal(sizeof(DorririaPlanes));

	/// <summary>The host starts with its system views in place.</summary>
	private static readonly bool views_started = ResetViews();

	internal static unsafe DorririaPlanes* GetSystemPlanes()
	{
		return planes_manager;
	}

	internal static unsafe DorririaPlanes* getDorririaPlanes()
	{
		return planes_manager;
	}

	internal static unsafe DorririaPlanes* getPlanesManager()
	{
		return planes_manager;
	}

	/// <summary>The view number of the given active plane.</summary>
	internal static unsafe int tp_view_del_to_num(DorririaPlanes* planes, PlaneType type)
	{
		return planes->plane_view[(int)type];
	}

	/// <summary>The view id of the given active plane (view id = view number).</summary>
	internal static unsafe int mcp_get_plane_viewID(DorririaPlanes* planes, PlaneType type)
	{
		return planes->plane_view[(int)type];
	}

	/// <summary>Makes the given view the base view of the given active plane.</summary>
	internal static unsafe void mcp_set_base_view_id(DorririaPlanes* planes, PlaneType type, short viewID)
	{
		planes->plane_view[(int)type] = viewID;
	}

	/// <summary>The plane record of the given view; null when there is none.</summary>
	internal static unsafe Plane* GetPlane(DorririaPlanes* planes, short viewID)
	{
		IntPtr plane;
		return views.TryGetValue(viewID, out plane) ? (Plane*)plane : null;
	}

	/// <summary>True if the plane is locked, or, with dependent, if the plane it depends on is.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLocked(Plane* plane, [MarshalAs(UnmanagedType.U1)] bool dependent)
	{
		if (plane->locked)
			return true;
		Plane* parent = GetPlane(planes_manager, (short)plane->dependent.id);
		return dependent && parent != null && IsLocked(parent, true);
	}

	/// <summary>The number of entities drawn in the given view.</summary>
	internal static unsafe int IsViewInUse(DorririaPlanes* planes, short viewID)
	{
		int users = 0;
		foreach (IntPtr stored in entities.Values)
			if (((ent*)stored)->id_type == A_ID && ((ent*)stored)->u.arc.view == viewID)
				users++;
		return users;
	}

	/// <summary>The number of active planes whose base view is the given view.</summary>
	internal static unsafe int SeekPlane(DorririaPlanes* planes, short viewNumber, int from, int kind, long key, long count)
	{
		int found = 0;
		for (int type = 0; type < 4; type++)
			if (planes->plane_view[type] == viewNumber)
				found++;
		return found;
	}

	/// <summary>Removes the given view; 1 when it was removed, 0 when there is none.</summary>
	internal static unsafe int DeleteView(DorririaPlanes* planes, short viewNumber, [MarshalAs(UnmanagedType.U1)] bool update)
	{
		IntPtr plane;
		if (!views.TryGetValue(viewNumber, out plane))
			return 0;
		views.Remove(viewNumber);
		Marshal.FreeHGlobal(plane);
		return 1;
	}

	/// <summary>Copies the view with the given number into v; false when there is none.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool get_view(DorririaPlanes* planes, short viewNumber, view_ent* v)
	{
		Plane* plane = GetPlane(planes, viewNumber);
		if (plane == null)
			return false;
		*v = plane->view;
		return true;
	}

	/// <summary>Stores v as a new, unlocked view and returns its new number (also written into v).</summary>
	internal static unsafe short add_view(DorririaPlanes* planes, view_ent* v)
	{
		Plane* plane = (Plane*)Marshal.AllocHGlobal(sizeof(Plane));
		*plane = default(Plane);
		v->format_important_attributes = ++last_view_num;
		plane->view = *v;
		views[last_view_num] = (IntPtr)plane;
		return last_view_num;
	}

	/// <summary>Replaces the view with v's number; false when there is none.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool update_view(DorririaPlanes* planes, view_ent* v)
	{
		Plane* plane = GetPlane(planes, v->format_important_attributes);
		if (plane == null)
			return false;
		plane->view = *v;
		return true;
	}

	/// <summary>The number of the view with the given name; 0 when there is none.</summary>
	internal static unsafe short view_num_by_name(DorririaPlanes* planes, char* name)
	{
		string wanted = new string(name);
		foreach (KeyValuePair<short, IntPtr> view in views)
			if (new string(((Plane*)view.Value)->view.name) == wanted)
				return view.Key;
		return 0;
	}

	/// <summary>The first view number after the given one; 0 when there is none.</summary>
	internal static unsafe short next_view_num(DorririaPlanes* planes, short after)
	{
		foreach (short viewNumber in views.Keys)
			if (viewNumber > after)
				return viewNumber;
		return 0;
	}

	/// <summary>Empties the view table, puts back the locked system views 1..7 and makes view 1 every active plane's view.</summary>
	internal static unsafe bool ResetViews()
	{
		double r2 = System.Math.Sqrt(0.5), r3 = System.Math.Sqrt(1.0 / 3.0), r6 = System.Math.Sqrt(1.0 / 6.0);
		double[][] axes =
		{
			new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 },
			new double[] { 1, 0, 0, 0, 0, 1, 0, -1, 0 },
			new double[] { -1, 0, 0, 0, 0, 1, 0, 1, 0 },
			new double[] { 1, 0, 0, 0, -1, 0, 0, 0, -1 },
			new double[] { 0, 1, 0, 0, 0, 1, 1, 0, 0 },
			new double[] { 0, -1, 0, 0, 0, 1, -1, 0, 0 },
			new double[] { -r2, r2, 0, -r6, -r6, 2 * r6, r3, r3, r3 }
		};
		string[] names = { "Top", "Front", "Back", "Bottom", "Right Side", "Left Side", "Isometric" };
		foreach (IntPtr plane in views.Values)
			Marshal.FreeHGlobal(plane);
		views.Clear();
		last_view_num = 0;
		for (int i = 0; i < 7; i++)
		{
			view_ent v = default(view_ent);
			for (int k = 0; k < 9; k++)
				v.matrix.m[k] = axes[i][k];
			fixed (char* name = names[i])
				wcscpy_s(v.name, 41, name);
			add_view(planes_manager, &v);
			GetPlane(planes_manager, last_view_num)->locked = true;
		}
		for (int type = 0; type < 4; type++)
			planes_manager->plane_view[type] = 1;
		return true;
	}

	/// <summary>Row i of a host matrix.</summary>
	internal static unsafe p_3d* MatrixRow(matrix_33* matrix, int row)
	{
		return (p_3d*)&matrix->m[row * 3];
	}
}
