// Stand-in for the CAD host's Planes Manager beyond the view table and active planes of Views.cs:
// the origin display flag of each active plane, the coordinate readout mode, the requests to
// refresh the Planes Manager (counted here instead of shown), the construction-view-is-3D query,
// and the plane list the user picks a plane from, answered here from a choice queued by the caller
// (none queued: the user cancelled). Not the host itself: see README.
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>What changed when the Planes Manager is told to update.</summary>
public enum PlanesUpdated
{
	PlanesManagerUpdate = 0
}

/// <summary>The base part of the host's plane record (Plane).</summary>
public struct PlaneBase
{
}

internal partial class Module1
{
	/// <summary>Whether the origin is shown, by PlaneType.</summary>
	internal static int[] origin_display = new int[4];

	/// <summary>The coordinate readout mode.</summary>
	internal static CoordinateDisplayType coord_display_mode;

	/// <summary>How often the Planes Manager was refreshed.</summary>
	internal static int planes_manager_updates;

	/// <summary>The plane list indexes the user will choose, first one first.</summary>
	internal static Queue<int> plane_choices = new Queue<int>();

	internal static unsafe int mcp_get_origin_display(DorririaPlanes* planes, PlaneType type)
	{
		return origin_display[(int)type];
	}

	internal static unsafe CoordinateDisplayType getCoordDisplayMode(DorririaPlanes* planes)
	{
		return coord_display_mode;
	}

	internal static unsafe void showCoordDisplay(DorririaPlanes* planes, CoordinateDisplayType mode, [MarshalAs(UnmanagedType.U1)] bool save)
	{
		coord_display_mode = mode;
	}

	internal static unsafe void updatePlanesManager(DorririaPlanes* planes, PlanesUpdated what)
	{
		planes_manager_updates++;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool constr_view_3d()
	{
		return *constr_view_is_3d;
	}

	/// <summary>Shows the plane list and returns the index the user chose, -1 when cancelled.</summary>
	internal static int SelectPlaneFromList(int owner, long filter, int selected, int mode)
	{
		return plane_choices.Count > 0 ? plane_choices.Dequeue() : -1;
	}

	/// <summary>The plane at the given index of the plane list (the views in ascending order); null when there is none.</summary>
	internal static unsafe Plane* mcp_get_plane_pointer(DorririaPlanes* planes, int index)
	{
		if (index < 0)
			return null;
		foreach (System.IntPtr plane in views.Values)
			if (index-- == 0)
				return (Plane*)plane;
		return null;
	}

	/// <summary>The plane's base view record.</summary>
	internal static unsafe view_ent* retPVplaptr(PlaneBase* plane)
	{
		return &((Plane*)plane)->view;
	}

	/// <summary>Sets the Planes Manager state here back to its start values.</summary>
	internal static void ResetPlanesManager()
	{
		origin_display = new int[4];
		coord_display_mode = 0;
		planes_manager_updates = 0;
		plane_choices.Clear();
	}
}
