// Stand-in for the CAD host's entity search: a query over the entity table (Entities.cs) by kind
// mask, selection bits, level and colour. Not the host itself: see README.
using System;
using System.Collections.Generic;

internal partial class Module1
{
	/// <summary>
	/// Counts the entities whose kind bit (1 &lt;&lt; id_type) is in kind_mask, that have a selection
	/// bit of sel_mask, on level (-1: any) in color (-1: any), and writes their ids, in id order, to
	/// ids (when not null) up to max.
	/// </summary>
	internal static unsafe int ent_list(int kind_mask, int sel_mask, int level, int color, int* ids, int max)
	{
		int count = 0;
		foreach (KeyValuePair<int, IntPtr> entry in entities)
		{
			ent* e = (ent*)entry.Value;
			if (((1 << e->id_type) & kind_mask) == 0 || (e->sel & sel_mask) == 0 || (level != -1 && e->level != level) || (color != -1 && e->color != color))
				continue;
			if (ids != null && count < max)
				ids[count] = entry.Key;
			count++;
		}
		return count;
	}
}
