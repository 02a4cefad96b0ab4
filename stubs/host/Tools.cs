// Stand-in for the CAD host's tool list: the tool record (tp_tool), the tools by slot with add,
// read, update, delete and a list by type and machine group, one default record per tool type,
// and the mill/drill classification of the type codes. Not the host itself: see README.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Dorriria.Database.Types;

/// <summary>Host tool record; strings are NUL-terminated UTF-16 buffers.</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct tp_tool
{
	public int slot;
	public short type;
	public int mach_grp;
	public int number;
	public int length_offset;
	public int dia_offset;
	public int level;
	public short rad_type;
	public int coolant;
	public short material;
	public short flutes;
	public short spindle_rot;
	public sbyte display;
	public double holder_dia;
	public double holder_length;
	public double shank_dia;
	public double shoulder_dia;
	public double taper_length;
	public double feed;
	public double plunge;
	public double retract;
	public int rpm;
	public double matl_sfm;
	public double matl_fpt;
	public double pilot_dia;
	public fixed char file_name[260];
	public fixed char name[121];
	public fixed char mfg_code[121];
	public fixed char chuck[121];
	public double flute_length;
	public double shoulder_length;
	public double length;
	public double corner_rad;
	public double dia;
	public double tip_angle;
	public double threads;
	public byte metric;
	public int mill_capable;
	public double rough_xy;
	public double rough_z;
	public double finish_xy;
	public double finish_z;
	public double tip_dia;
	public double thrd_mill_root_dia;
	public double thrd_mill_face_angle;
	public int drill_cycle;
	public double peck1;
	public double peck2;
	public double peck_clear;
	public double chip_break;
	public double dwell;
	public double spot_shldr_angle;
	public double tap_root_dia;
	public double fine_bore_shift;
}

internal partial class Module1
{
	/// <summary>Tool type codes: 0 undefined, 1..15 the kinds the library names.</summary>
	internal const short TL_UNDEFINED = (short)ToolType.Undefined, TL_LAST_TYPE = (short)ToolType.TapRight;

	/// <summary>Mill cutter type codes: chamfer, dovetail, spherical, face, radius and slot mills.</summary>
	internal static readonly short[] MillToolTypes = { (short)ToolType.ChamferMill, (short)ToolType.DovetailMill, (short)ToolType.EndMillSphere, (short)ToolType.FaceMill, (short)ToolType.RadiusMill, (short)ToolType.SlotMill };

	/// <summary>Hole-making type codes: block drill, bore, center drill, counterbore, countersink, reamer, spot drill, taps.</summary>
	internal static readonly short[] DrillToolTypes = { (short)ToolType.BlockDrill, (short)ToolType.Bore, (short)ToolType.CenterDrill, (short)ToolType.CounterBore, (short)ToolType.CounterSink, (short)ToolType.Reamer, (short)ToolType.SpotDrill, (short)ToolType.TapLeft, (short)ToolType.TapRight };

	/// <summary>The tool list, by slot.</summary>
	internal static readonly SortedDictionary<int, tp_tool> ToolList = new SortedDictionary<int, tp_tool>();

	/// <summary>The slot the next added tool gets; slots are not reused.</summary>
	internal static int NextToolSlot = 1;

	/// <summary>The default record of each tool type, indexed by type code.</summary>
	internal static readonly tp_tool[] ToolDefaults = MakeToolDefaults();

	private static tp_tool[] MakeToolDefaults()
	{
		tp_tool[] defaults = new tp_tool[TL_LAST_TYPE + 1];
		for (short type = TL_UNDEFINED; type <= TL_LAST_TYPE; type++)
		{
			tp_tool t = new tp_tool();
			t.type = type;
			t.dia = 0.5;
			t.length = 3.0;
			t.flute_length = 1.0;
			t.shoulder_length = 1.25;
			t.shoulder_dia = 0.5;
			t.shank_dia = 0.5;
			t.holder_dia = 2.0;
			t.holder_length = 2.0;
			t.display = 3;
			t.rpm = 1000;
			t.feed = 10.0;
			t.plunge = 5.0;
			t.retract = 20.0;
			t.flutes = (short)(tl_isdrill(type) ? 2 : 4);
			t.tip_angle = (type == (short)ToolType.CenterDrill || type == (short)ToolType.ChamferMill || type == (short)ToolType.CounterSink || type == (short)ToolType.SpotDrill) ? 90.0 : tl_isdrill(type) ? 118.0 : 0.0;
			if (type == (short)ToolType.EndMillSphere)
			{
				t.corner_rad = 0.25;
				t.rad_type = (short)ToolRadiusType.Full;
			}
			defaults[type] = t;
		}
		return defaults;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool tl_ismill(short type)
	{
		return System.Array.IndexOf(MillToolTypes, type) >= 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool tl_isdrill(short type)
	{
		return System.Array.IndexOf(DrillToolTypes, type) >= 0;
	}

	/// <summary>Copies the default record of a tool type; false for an unknown type.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool tl_defaults(short type, tp_tool* tl)
	{
		if (type < TL_UNDEFINED || type > TL_LAST_TYPE)
			return false;
		*tl = ToolDefaults[type];
		return true;
	}

	/// <summary>Copies the tool at a slot; false when the list holds no such slot.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool tl_read(int slot, tp_tool* tl)
	{
		tp_tool t;
		if (!ToolList.TryGetValue(slot, out t))
			return false;
		*tl = t;
		return true;
	}

	/// <summary>Adds a tool in a new slot, in the current machine group, and returns the slot; 0 for an undefined or unknown type.</summary>
	internal static unsafe int tl_add(tp_tool* tl)
	{
		if (tl->type <= TL_UNDEFINED || tl->type > TL_LAST_TYPE)
			return 0;
		op_group* machineGroup = OMgetActiveMachineGroup(false);
		tl->mach_grp = machineGroup == null ? 0 : machineGroup->Uid;
		tl->slot = NextToolSlot++;
		ToolList[tl->slot] = *tl;
		return tl->slot;
	}

	/// <summary>Replaces the tool at a slot; false when the slot is gone or the type is undefined or unknown.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool tl_update(int slot, tp_tool* tl)
	{
		if (!ToolList.ContainsKey(slot) || tl->type <= TL_UNDEFINED || tl->type > TL_LAST_TYPE)
			return false;
		tl->slot = slot;
		ToolList[slot] = *tl;
		return true;
	}

	/// <summary>Removes the tool at a slot; false when the list holds no such slot.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool tl_delete(int slot)
	{
		return ToolList.Remove(slot);
	}

	/// <summary>
	/// Counts the tools of a type (0: any) in a machine group (-1: any) and writes their slots, in
	/// slot order, to slots (when not null) up to max.
	/// </summary>
	internal static unsafe int tl_list(short type, int mach_grp, int* slots, int max)
	{
		int count = 0;
		foreach (KeyValuePair<int, tp_tool> entry in ToolList)
		{
			if ((type != TL_UNDEFINED && entry.Value.type != type) || (mach_grp != -1 && entry.Value.mach_grp != mach_grp))
				continue;
			if (slots != null && count < max)
				slots[count] = entry.Key;
			count++;
		}
		return count;
	}
}
