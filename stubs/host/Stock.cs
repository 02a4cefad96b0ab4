// Stand-in for the CAD host's machine group stock: one stock record per machine group (made with
// the defaults on first read), the extents of entities (computed from points, arcs and meshes;
// held by id for bodies the stand-in does not model, such as solids and surfaces), the extents of
// all entities of a kind mask, and the NCI extents of a machine group (its operations' drill
// points and chained entities). Not the host itself: see README.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>Host stock record of a machine group; strings are NUL-terminated UTF-16 buffers.</summary>
public unsafe struct stock_data
{
	public fixed char plane_name[41];
	public int plane_id;
	public int shape;
	public p_3d size;
	public p_3d origin;
	public int origin_pos;
	public byte display, solid, fit_screen;
	public int cyl_axis;
	public byte center_on_axis;
	public double cyl_dia, cyl_height;
	public fixed char stl_file[260];
	public short line_style;
	public byte color;
	public int ent_id;
	/// <summary>2D stock lines, two points each.</summary>
	public int n_lines;
	public p_3d* lines;
	public int n_arcs;
	public arc_data* arcs;
}

internal unsafe partial class Module1
{
	/// <summary>The stock record of each machine group (by uid); its lines and arcs in host memory.</summary>
	internal static readonly Dictionary<int, stock_data> Stocks = new Dictionary<int, stock_data>();

	/// <summary>The extents (min, max) of bodies whose record holds no geometry, by entity id.</summary>
	internal static readonly Dictionary<int, p_3d[]> BodyExtents = new Dictionary<int, p_3d[]>();

	/// <summary>Copies the stock record of a machine group; false when g is not a machine group.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool sa_get_stock(op_group* g, stock_data* data)
	{
		if (g == null || g->machine_group == 0)
			return false;
		if (!Stocks.ContainsKey(g->Uid))
		{
			stock_data rec = default(stock_data);
			rec.plane_id = 1;
			CopyHostString(rec.plane_name, "Top", 41);
			Stocks[g->Uid] = rec;
		}
		*data = Stocks[g->Uid];
		return true;
	}

	/// <summary>Replaces the stock record of a machine group, copying its lines and arcs; false when g is not a machine group.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool sa_set_stock(op_group* g, stock_data* data)
	{
		stock_data old;
		if (g == null || g->machine_group == 0)
			return false;
		if (Stocks.TryGetValue(g->Uid, out old))
		{
			Marshal.FreeHGlobal((IntPtr)old.lines);
			Marshal.FreeHGlobal((IntPtr)old.arcs);
		}
		stock_data rec = *data;
		rec.lines = (p_3d*)Marshal.AllocHGlobal(sizeof(p_3d) * 2 * rec.n_lines + 1);
		rec.arcs = (arc_data*)Marshal.AllocHGlobal(sizeof(arc_data) * rec.n_arcs + 1);
		for (int i = 0; i < 2 * rec.n_lines; i++)
			rec.lines[i] = data->lines[i];
		for (int i = 0; i < rec.n_arcs; i++)
			rec.arcs[i] = data->arcs[i];
		Stocks[g->Uid] = rec;
		return true;
	}

	private static void Widen(p_3d* min, p_3d* max, p_3d lo, p_3d hi)
	{
		for (int k = 0; k < 3; k++)
		{
			min->p[k] = System.Math.Min(min->p[k], lo.p[k]);
			max->p[k] = System.Math.Max(max->p[k], hi.p[k]);
		}
	}

	/// <summary>Widens min..max by an entity's extents; false when the entity is gone or its extents are unknown.</summary>
	internal static bool WidenByEntity(int id, p_3d* min, p_3d* max)
	{
		IntPtr stored;
		p_3d[] held;
		if (!entities.TryGetValue(id, out stored))
			return false;
		ent* e = (ent*)stored;
		if (e->id_type == P_ID)
			Widen(min, max, e->u.pt, e->u.pt);
		else if (e->id_type == MESH_ID && e->u.mesh.min_max_valid)
			Widen(min, max, e->u.mesh.min_pt, e->u.mesh.max_pt);
		else if (e->id_type == A_ID && views.ContainsKey(e->u.arc.view))
		{
			// A full circle's box: along world axis k the circle reaches r * |(X[k], Y[k])| of its view.
			matrix_33* m = &GetPlane(planes_manager, e->u.arc.view)->view.matrix;
			p_3d lo = e->u.arc.c, hi = e->u.arc.c;
			for (int k = 0; k < 3; k++)
			{
				double reach = e->u.arc.r * System.Math.Sqrt(m->m[k] * m->m[k] + m->m[3 + k] * m->m[3 + k]);
				lo.p[k] -= reach;
				hi.p[k] += reach;
			}
			Widen(min, max, lo, hi);
		}
		else if (BodyExtents.TryGetValue(id, out held))
			Widen(min, max, held[0], held[1]);
		else
			return false;
		return true;
	}

	private static void EmptyBox(p_3d* min, p_3d* max)
	{
		for (int k = 0; k < 3; k++)
		{
			min->p[k] = double.MaxValue;
			max->p[k] = double.MinValue;
		}
	}

	/// <summary>The extents of all entities whose kind bit (1 &lt;&lt; id_type) is in mask; false when there is none.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ent_extents(int mask, p_3d* min, p_3d* max)
	{
		bool any = false;
		EmptyBox(min, max);
		foreach (KeyValuePair<int, IntPtr> e in entities)
			if (((1 << ((ent*)e.Value)->id_type) & mask) != 0)
				any |= WidenByEntity(e.Key, min, max);
		return any;
	}

	/// <summary>
	/// The NCI extents of a machine group: the drill points and chained entities of the operations
	/// in it and its subgroups. False when it has no toolpath.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool nci_extents(op_group* g, p_3d* min, p_3d* max)
	{
		bool any = false;
		EmptyBox(min, max);
		foreach (OpEntry e in Operations)
		{
			op_group* m = OMgetMachineGroup(FindGroup(e.Rec.grp_idn));
			if (g == null || m != g)
				continue;
			foreach (p_3d pt in e.Points)
			{
				Widen(min, max, pt, pt);
				any = true;
			}
			foreach (int[] chain in e.Chains)
				foreach (int id in chain)
					any |= WidenByEntity(id, min, max);
		}
		return any;
	}
}
