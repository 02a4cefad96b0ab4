// Stand-in for the CAD host's level table: each level's number, name, level set name and
// visibility, and its entity count (counted in the entity table); a level exists while it is in
// the table or holds entities. Also the main level and its "visible"
// flag, the "only the main level visible" flag, and the requests to redisplay the Levels Manager,
// which are counted here instead of being shown. Not the host itself: see README.
using System;
using System.Collections.Generic;

internal partial class Module1
{
	/// <summary>One row of the host's level table.</summary>
	internal sealed class LevelRow
	{
		internal string Name = "";
		internal string SetName = "";
		internal bool Visible = true;
	}

	/// <summary>The level table, by level number in ascending order.</summary>
	internal static SortedDictionary<int, LevelRow> levels = new SortedDictionary<int, LevelRow>();

	/// <summary>The main level (the level new geometry goes on).</summary>
	internal static int main_level = 1;

	/// <summary>The main level's "visible" flag: 1 visible, 0 not.</summary>
	internal static sbyte main_level_vis = 1;

	/// <summary>The "only the main level visible" flag.</summary>
	internal static bool only_main_visible;

	/// <summary>How often the Levels Manager was asked to redisplay.</summary>
	internal static int levels_manager_updates;

	/// <summary>Puts a level into the table, as the host's user makes one.</summary>
	internal static void AddLevel(int number, string name, string setName, bool visible)
	{
		levels[number] = new LevelRow { Name = name, SetName = setName, Visible = visible };
	}

	/// <summary>The level's row; a level that holds entities but has no row yet gets a visible, unnamed one; null when the level does not exist.</summary>
	private static LevelRow FindLevel(int level)
	{
		LevelRow row;
		if (!levels.TryGetValue(level, out row) && level_ent_count(level) > 0)
			levels[level] = row = new LevelRow();
		return row;
	}

	/// <summary>Empties the level table and sets the level flags back to their start values.</summary>
	internal static void ResetLevels()
	{
		levels.Clear();
		main_level = 1;
		main_level_vis = 1;
		only_main_visible = false;
		levels_manager_updates = 0;
	}

	internal static void UpdateLevelsManager()
	{
		levels_manager_updates++;
	}

	internal static bool GetOnlyMainVisible()
	{
		return only_main_visible;
	}

	/// <summary>Sets the flag and returns the flag it replaces.</summary>
	internal static bool SetOnlyMainVisible(bool on)
	{
		bool previous = only_main_visible;
		only_main_visible = on;
		return previous;
	}

	internal static bool is_level_visible(int level)
	{
		LevelRow row = FindLevel(level);
		return row != null && row.Visible;
	}

	/// <summary>Sets the visibility of an existing level; a level not in the table is left alone.</summary>
	internal static void set_level_visible(int level, bool visible)
	{
		LevelRow row = FindLevel(level);
		if (row != null)
			row.Visible = visible;
	}

	/// <summary>Renames an existing level; false when the level is not in the table.</summary>
	internal static unsafe bool SetLevelName(int level, char* name)
	{
		LevelRow row = FindLevel(level);
		if (row == null)
			return false;
		row.Name = new string(name);
		return true;
	}

	/// <summary>Changes an existing level's set name; false when the level is not in the table.</summary>
	internal static unsafe bool SetLevelSetName(int level, char* name)
	{
		LevelRow row = FindLevel(level);
		if (row == null)
			return false;
		row.SetName = new string(name);
		return true;
	}

	/// <summary>Copies the level's name into the buffer (at most size - 1 characters and a NUL); false when the level is not in the table.</summary>
	internal static unsafe bool GetLevelName(int level, char* name, int size)
	{
		LevelRow row = FindLevel(level);
		if (row == null)
			return false;
		CopyHostString(name, row.Name, size);
		return true;
	}

	/// <summary>Copies the level's set name into the buffer; false when the level is not in the table.</summary>
	internal static unsafe bool GetLevelSetName(int level, char* name, int size)
	{
		LevelRow row = FindLevel(level);
		if (row == null)
			return false;
		CopyHostString(name, row.SetName, size);
		return true;
	}

	/// <summary>The smallest existing level number above the given one, or 0 when there is none.</summary>
	internal static unsafe int next_level(int level)
	{
		int next = 0;
		foreach (int number in levels.Keys)
			if (number > level)
			{
				next = number;
				break;
			}
		foreach (IntPtr e in entities.Values)
		{
			int onLevel = ((ent*)e)->level;
			if (onLevel > level && (next == 0 || onLevel < next))
				next = onLevel;
		}
		return next;
	}

	/// <summary>The number of entities on the level.</summary>
	internal static unsafe int level_ent_count(int level)
	{
		int count = 0;
		foreach (IntPtr e in entities.Values)
			if (((ent*)e)->level == level)
				count++;
		return count;
	}

	/// <summary>Removes a level from the table. The main level and a level that still holds entities are refused.</summary>
	internal static bool DeleteLevel(int level)
	{
		if (level == main_level || level_ent_count(level) > 0)
			return false;
		return levels.Remove(level);
	}
}
