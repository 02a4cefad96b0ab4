// Stand-in for the CAD host's Operations Manager groups: the group record (op_group) with its
// uid, number, name, parent, product, machine group flag, machine definition and NC prefix; the
// group table in tree order (it starts with machine group 1, the group of Operations.cs's
// OpActiveGroup); the active group (OpActiveGroup) and the active machine group (its top-level
// group, whose machine is ActiveMachineName). Not the host itself: see README.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Dorriria.Database.Types;

/// <summary>Host parameter string: a NUL-terminated UTF-16 buffer.</summary>
public unsafe struct pm_string
{
	public fixed char sz[260];
}

/// <summary>Host Operations Manager group record; strings are NUL-terminated UTF-16 buffers.</summary>
public unsafe struct op_group
{
	/// <summary>The group's unique id (operations' grp_idn).</summary>
	public int Uid;
	/// <summary>The group's number among its parent's groups, from 1.</summary>
	public int grpid;
	/// <summary>The parent group's uid; 0 for a top-level (machine) group.</summary>
	public int parent;
	/// <summary>The product code (ProductType).</summary>
	public byte product;
	/// <summary>1 for a top-level machine group.</summary>
	public byte machine_group;
	public fixed char name[256];
	/// <summary>The machine definition of a machine group.</summary>
	public fixed char machine[256];
	/// <summary>The NC file prefix of a machine group.</summary>
	public pm_string nc_prefix;
}

internal unsafe partial class Module1
{
	/// <summary>The group table in tree order, each record in host memory; made on first use.</summary>
	private static List<IntPtr> group_table;

	/// <summary>The uid the next created group gets; uids are not reused.</summary>
	internal static int NextGroupUid;

	/// <summary>The uids handed out to machine groups, kept after their groups are deleted.</summary>
	private static readonly HashSet<int> MachineGroupUids = new HashSet<int>();

	internal static List<IntPtr> GroupTable
	{
		get
		{
			if (group_table == null)
				ResetGroups();
			return group_table;
		}
	}

	/// <summary>Empties the group table and puts back machine group 1 (Mill, on the active machine), active.</summary>
	internal static void ResetGroups()
	{
		if (group_table != null)
			foreach (IntPtr g in group_table)
				Marshal.FreeHGlobal(g);
		group_table = new List<IntPtr>();
		MachineGroupUids.Clear();
		NextGroupUid = 1;
		OMcreateGroup(null, (byte)ProductType.Mill, 0, false, true);
	}

	/// <summary>The group with a uid; null when there is none.</summary>
	internal static op_group* FindGroup(int uid)
	{
		foreach (IntPtr g in GroupTable)
			if (((op_group*)g)->Uid == uid)
				return (op_group*)g;
		return null;
	}

	private static void CopyHostString(char* dest, string text, int size)
	{
		int n = System.Math.Min(text.Length, size - 1);
		for (int i = 0; i < n; i++)
			dest[i] = text[i];
		dest[n] = '\0';
	}

	/// <summary>
	/// Creates a group under parent (0: a machine group on the active machine), named name (null:
	/// "Machine Group-n" or "Toolpath Group-n"), first in the tree with at_top, else last. With
	/// make_active it becomes the group new operations go into. Null when the parent is gone.
	/// </summary>
	internal static op_group* OMcreateGroup(char* name, byte product, int parent, bool at_top, bool make_active)
	{
		if (parent != 0 && FindGroup(parent) == null)
			return null;
		op_group* g = (op_group*)Marshal.AllocHGlobal(sizeof(op_group));
		*g = default(op_group);
		g->Uid = NextGroupUid++;
		g->parent = parent;
		g->product = product;
		g->machine_group = (byte)(parent == 0 ? 1 : 0);
		g->grpid = 1;
		foreach (IntPtr other in GroupTable)
			if (((op_group*)other)->parent == parent)
				g->grpid++;
		string text = name != null ? new string(name) : (parent == 0 ? "Machine Group-" : "Toolpath Group-") + g->grpid;
		CopyHostString(g->name, text, 256);
		if (parent == 0)
		{
			MachineGroupUids.Add(g->Uid);
			CopyHostString(g->machine, ActiveMachineName, 256);
			CopyHostString(g->nc_prefix.sz, text, 260);
		}
		GroupTable.Insert(at_top ? 0 : GroupTable.Count, (IntPtr)g);
		if (make_active)
			SetActiveGroup(g);
		return g;
	}

	/// <summary>Makes a group (null: none) the one new operations go into; its machine group's machine becomes the active machine.</summary>
	internal static void SetActiveGroup(op_group* g)
	{
		OpActiveGroup = g == null ? 0 : g->Uid;
		if (g != null)
			ActiveMachineName = new string(OMgetMachineGroup(g)->machine);
	}

	/// <summary>The active group; with create, a new Mill machine group when there is none.</summary>
	internal static op_group* OMgetActiveGroup(bool create)
	{
		op_group* g = FindGroup(OpActiveGroup);
		if (g == null && create)
			g = OMcreateGroup(null, (byte)ProductType.Mill, 0, false, true);
		return g;
	}

	/// <summary>The machine group of the active group.</summary>
	internal static op_group* OMgetActiveMachineGroup(bool create)
	{
		return OMgetMachineGroup(OMgetActiveGroup(create));
	}

	/// <summary>The top-level machine group a group is in; null for null.</summary>
	internal static op_group* OMgetMachineGroup(op_group* g)
	{
		while (g != null && g->parent != 0)
			g = FindGroup(g->parent);
		return g;
	}

	/// <summary>The group after g in tree order (null: the first); null at the end.</summary>
	internal static op_group* OMnextGroup(op_group* g)
	{
		int i = g == null ? 0 : GroupTable.IndexOf((IntPtr)g) + 1;
		return (g == null || i > 0) && i < GroupTable.Count ? (op_group*)GroupTable[i] : null;
	}

	/// <summary>
	/// Deletes a group with its subgroups, their operations and stock. When the active group goes,
	/// the first group left becomes active. False when the group is not in the table.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OMdeleteGroup(op_group* g)
	{
		if (g == null || !GroupTable.Contains((IntPtr)g))
			return false;
		List<int> gone = new List<int> { g->Uid };
		for (int i = 0; i < gone.Count; i++)
			foreach (IntPtr other in GroupTable)
				if (((op_group*)other)->parent == gone[i])
					gone.Add(((op_group*)other)->Uid);
		foreach (OpEntry e in Operations.ToArray())
			if (gone.Contains(e.Rec.grp_idn))
				op_delete(e.Rec.op_idn);
		foreach (int uid in gone)
		{
			IntPtr p = (IntPtr)FindGroup(uid);
			GroupTable.Remove(p);
			Marshal.FreeHGlobal(p);
			Stocks.Remove(uid);
		}
		if (gone.Contains(OpActiveGroup))
			SetActiveGroup(GroupTable.Count > 0 ? (op_group*)GroupTable[0] : null);
		return true;
	}

	/// <summary>
	/// Gives a group's machine group a defined machine (case sensitive), which becomes the active
	/// machine when that machine group is the active one. False for an unknown machine or no group.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OMsetGroupMachine(op_group* g, char* name)
	{
		string machine = new string(name);
		op_group* m = OMgetMachineGroup(g);
		if (m == null || !DefinedMachines.Contains(machine))
			return false;
		CopyHostString(m->machine, machine, 256);
		if (m == OMgetActiveMachineGroup(false))
			ActiveMachineName = machine;
		return true;
	}

	/// <summary>True when a uid was handed out to a machine group, deleted or not.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OMisMachineGroup(int uid)
	{
		return MachineGroupUids.Contains(uid);
	}

	/// <summary>The NC file prefix of a group.</summary>
	internal static pm_string* NCPrefix(op_group* g)
	{
		return &g->nc_prefix;
	}

	/// <summary>The text of a parameter string.</summary>
	internal static char* PmReadSz(pm_string* s)
	{
		return s->sz;
	}
}
