// Stand-in for the CAD host's selection: setting and clearing selection bits on the entities of
// the entity table (Entities.cs), the quick masks that select the entities of one kind, colour,
// level, group or result, and the user's point pick, answered here from picks queued by the
// caller (none queued: the user cancelled). Not the host itself: see README.
using System;
using System.Collections.Generic;

internal partial class Module1
{
	/// <summary>Entity kind of a curve on a surface; 1 &lt;&lt; kind is inside the all-entities mask.</summary>
	internal const int SCURVE_ID = 9;

	/// <summary>Sets and clears selection bits on the entities whose kind bit is in entMask, which
	/// have all the bits of mustHave and none of mustNotHave (visible ones only if visibleOnly).
	/// With repaint the graphics are repainted afterwards.</summary>
	internal static unsafe void set_clr_sel_bits(int set, int clear, int mustNotHave, int mustHave, int entMask, bool visibleOnly, bool repaint)
	{
		foreach (IntPtr stored in entities.Values)
		{
			ent* e = (ent*)stored;
			if (((1 << e->id_type) & entMask) == 0 || (e->sel & mustHave) != mustHave || (e->sel & mustNotHave) != 0)
				continue;
			if (visibleOnly && !IsEntityVisible(e))
				continue;
			e->sel = (e->sel & ~clear) | set;
		}
		if (repaint)
			repaint_graphics();
	}

	/// <summary>The same as set_clr_sel_bits, for the whole database.</summary>
	internal static void set_clr_sel_bits_all(int set, int clear, int mustNotHave, int mustHave, int entMask, bool visibleOnly, bool repaint)
	{
		set_clr_sel_bits(set, clear, mustNotHave, mustHave, entMask, visibleOnly, repaint);
	}

	/// <summary>Not blanked and on a visible level.</summary>
	private static unsafe bool IsEntityVisible(ent* e)
	{
		return (e->sel & SEL_BLANKED) == 0 && is_level_visible(e->level);
	}

	/// <summary>Selects the visible entities for which the test holds.</summary>
	private static unsafe void QuickMask(Func<IntPtr, bool> test)
	{
		foreach (IntPtr stored in entities.Values)
			if (IsEntityVisible((ent*)stored) && test(stored))
				((ent*)stored)->sel |= SEL_SELECTED;
	}

	private static unsafe void QuickMaskKinds(int kindMask)
	{
		QuickMask(e => ((1 << ((ent*)e)->id_type) & kindMask) != 0);
	}

	internal static void QuickMaskPoints(int unused) { QuickMaskKinds(1 << P_ID); }
	internal static void QuickMaskLines(int unused) { QuickMaskKinds(1 << L_ID); }
	internal static void QuickMaskArcs(int unused) { QuickMaskKinds(1 << A_ID); }
	internal static void QuickMaskSplines(int unused) { QuickMaskKinds(1 << PS_ID | 1 << NB_ID); }
	internal static void QuickMaskSurfaceCurves(int unused) { QuickMaskKinds(1 << SCURVE_ID); }
	internal static void QuickMaskSurfaces(int unused) { QuickMaskKinds(1 << SURF_ID); }
	internal static void QuickMaskSolid(int unused) { QuickMaskKinds(1 << SOLID_ID); }
	internal static void QuickMaskWireframe(int unused) { QuickMaskKinds(1 << P_ID | 1 << L_ID | 1 << A_ID | 1 << PS_ID | 1 << NB_ID | 1 << SCURVE_ID); }
	internal static void QuickMaskPolygonalMeshes(int unused) { QuickMaskKinds(1 << MESH_ID); }

	/// <summary>Selects the entities of the main colour.</summary>
	internal static unsafe void QuickMaskColor(int unused)
	{
		int mainColor = get_color_index((int)Dorriria.Support.Colors.ColorId.Wireframe);
		QuickMask(e => ((ent*)e)->color == mainColor);
	}

	/// <summary>Selects the entities on the main level.</summary>
	internal static unsafe void QuickMaskLevel(int unused)
	{
		QuickMask(e => ((ent*)e)->level == main_level);
	}

	internal static unsafe void QuickMaskGroup(int unused)
	{
		QuickMask(e => (((ent*)e)->sel & SEL_GROUP) != 0);
	}

	internal static unsafe void QuickMaskResult(int unused)
	{
		QuickMask(e => (((ent*)e)->sel & SEL_RESULT) != 0);
	}

	/// <summary>Selects the entities that belong to a named group.</summary>
	internal static void QuickMaskNamedGroups(int unused)
	{
		QuickMask(e => named_group_entities.Contains(e));
	}

	/// <summary>The entities (host records) that belong to a named group.</summary>
	internal static HashSet<IntPtr> named_group_entities = new HashSet<IntPtr>();

	/// <summary>A point the user picks: where, its type, the entity it lies on (0: none) and the normal there.</summary>
	internal struct PointPick
	{
		internal double x, y, z;
		internal int type;
		internal int entity;
		internal double nx, ny, nz;
	}

	/// <summary>The picks the user will make, first one first.</summary>
	internal static Queue<PointPick> point_picks = new Queue<PointPick>();

	/// <summary>Shows the prompt and takes the user's next pick. A free position when no new point may
	/// be made, or a pick on a solid or surface when those are not allowed, is refused as the host's
	/// pick refuses it. False when the user cancelled (no pick queued) or the pick was refused.</summary>
	internal static unsafe bool get_point_pick(char* prompt, bool allowCreatePoint, bool allowSolid, p_3d* point, int* pointType, IntPtr* entity, p_3d* normal)
	{
		prompt_text = new string(prompt);
		if (point_picks.Count == 0)
			return false;
		PointPick pick = point_picks.Dequeue();
		IntPtr stored = IntPtr.Zero;
		if (pick.entity != 0 && !entities.TryGetValue(pick.entity, out stored))
			return false;
		if (stored == IntPtr.Zero && !allowCreatePoint)
			return false;
		if (stored != IntPtr.Zero && !allowSolid && (((ent*)stored)->id_type == SOLID_ID || ((ent*)stored)->id_type == SURF_ID))
			return false;
		point->p[0] = pick.x;
		point->p[1] = pick.y;
		point->p[2] = pick.z;
		normal->p[0] = pick.nx;
		normal->p[1] = pick.ny;
		normal->p[2] = pick.nz;
		*pointType = pick.type;
		*entity = stored;
		return true;
	}
}
