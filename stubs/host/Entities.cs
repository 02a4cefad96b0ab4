// Stand-in for the CAD host's entity database: entities by id (ids > 0 from a counter, never
// reused), each a full ent record with its kind, selection bits, attributes and data; deleted
// entities are gone. Not the host itself: see README.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>Entity kinds; 1 &lt;&lt; kind is the kind's bit in a geometry search mask.</summary>
	internal const int P_ID = 0, L_ID = 1, A_ID = 2, PS_ID = 3, NB_ID = 7, SURF_ID = 8, SOLID_ID = 16, MESH_ID = 20;

	/// <summary>Selection bits of an entity.</summary>
	internal const int SEL_ALIVE = 0x01, SEL_GROUP = 0x02, SEL_SELECTED = 0x04, SEL_RESULT = 0x08, SEL_BLANKED = 0x100;

	/// <summary>The entity table: each id's record, in host memory, in ascending id order.</summary>
	internal static SortedDictionary<int, IntPtr> entities = new SortedDictionary<int, IntPtr>();

	/// <summary>The last id handed out.</summary>
	internal static int last_ent_id;

	/// <summary>Copies the entity with the given id into e; false when there is none.</summary>
	internal static unsafe bool get_ent(int id, ent* e)
	{
		IntPtr stored;
		if (!entities.TryGetValue(id, out stored))
			return false;
		*e = *(ent*)stored;
		return true;
	}

	/// <summary>Stores e as a new entity and returns its new id (also written into e).</summary>
	internal static unsafe int add_ent(ent* e)
	{
		e->id = ++last_ent_id;
		IntPtr stored = Marshal.AllocHGlobal(sizeof(ent));
		*(ent*)stored = *e;
		entities[e->id] = stored;
		return e->id;
	}

	/// <summary>Replaces the stored entity with e's id; false when there is none.</summary>
	internal static unsafe bool update_ent(ent* e)
	{
		IntPtr stored;
		if (!entities.TryGetValue(e->id, out stored))
			return false;
		*(ent*)stored = *e;
		return true;
	}

	/// <summary>Removes the entity with the given id; false when there is none.</summary>
	internal static bool delete_ent(int id)
	{
		IntPtr stored;
		if (!entities.TryGetValue(id, out stored))
			return false;
		entities.Remove(id);
		Marshal.FreeHGlobal(stored);
		return true;
	}

	/// <summary>Empties the entity table and restarts the id counter.</summary>
	internal static void ResetEntities()
	{
		foreach (IntPtr stored in entities.Values)
			Marshal.FreeHGlobal(stored);
		entities.Clear();
		last_ent_id = 0;
	}
}
