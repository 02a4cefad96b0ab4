// Stand-in for the CAD host's operations: the operation record (operation) and its opcodes, the
// operations table in tree order with tool link, selection, machine group, nesting children,
// drill points, chains and buffered toolpath, the point engine's active points, the Operations
// Manager tree (refresh flag, init and refresh counts), the setup sheet request, the job settings
// (material, active machine, tool library, post) and the post, which writes a plain NC text file
// (and an NCI file when asked) computed from the operations it holds. Not the host itself: see README.
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Dorriria.Operations;
using Dorriria.Operations.Types;

/// <summary>Host operation type codes.</summary>
public enum TP_OPCODE
{
	TP_NONE = 0,
	TP_DRILL_OP = 1,
	TP_BLKDRILL_OP = 2,
	TP_SLOT_MILL = 3,
	TP_THREAD_MILL = 4,
	TP_NEST_OP = 5
}

/// <summary>Host drill cycle parameters of an operation record.</summary>
public unsafe struct drill_prm
{
	public double peck1, peck2, peck_clr, chip_brk, dwell, shift, brk_thru;
	public fixed double custom[10];
	public byte use_custom, tip_adjust;
}

/// <summary>Host block drill parameters of an operation record; the library name is a NUL-terminated UTF-16 buffer.</summary>
public unsafe struct blkdrill_prm
{
	public double rough, finish, brk_thru;
	public fixed char lib[256];
	public int blk_idn;
}

/// <summary>Host operation record: identity, tool link, state and the parameter blocks of each type.</summary>
public unsafe struct operation
{
	public int op_idn;
	public TP_OPCODE opcode;
	public int slot;
	public int grp_idn;
	public int parent_idn;
	public byte selected;
	public double feed, plunge, retract;
	public int rpm;
	public drill_prm drill;
	public blkdrill_prm blkdrill;
	public SlotMillCutParams sm_cut;
	public SlotMillRoughFinishParams sm_rough_finish;
	public CutterCompParams comp;
	public DepthCutsParams depth_cuts;
	public BreakThroughParams brk_thru;
	public ToleranceParams tolerance;
	public ArcFilterParams arc_filter;
	public SmoothingParams smoothing;
	public ThreadMillCutParams tm_cut;
	public ThreadMillLeadInLeadOut tm_lead;
	public MultiPassesParams multi_passes;
}

internal unsafe partial class Module1
{
	/// <summary>One operation of the table: its record, drill points, chains (entity ids) and buffered state.</summary>
	internal class OpEntry
	{
		internal operation Rec;
		internal List<p_3d> Points = new List<p_3d>();
		internal List<int[]> Chains = new List<int[]>();
		internal bool Buffered;
	}

	/// <summary>A post request: the files written and the options given.</summary>
	internal class PostRecord
	{
		internal string NCFile, NCIFile;
		internal bool EditNC;
	}

	/// <summary>The operations in tree order.</summary>
	internal static readonly List<OpEntry> Operations = new List<OpEntry>();

	/// <summary>The id the next added operation gets; ids are not reused.</summary>
	internal static int NextOpID = 1;

	/// <summary>The machine group new operations go into.</summary>
	internal static int OpActiveGroup = 1;

	/// <summary>The point engine: the points a drill operation takes when it is committed with its points.</summary>
	internal static readonly List<p_3d> ActivePoints = new List<p_3d>();

	/// <summary>Operations Manager tree state.</summary>
	internal static bool OpTreeRefreshEnabled = true;
	internal static int OpTreeInitCount, OpTreeRefreshCount, SetupSheetCount;
	private static void* OpTreeCtrl;

	/// <summary>Job settings, kept as host-owned UTF-16 buffers.</summary>
	internal static string JobMaterial = "", ActiveMachineName = "MillDefault", ToolLibraryFile = "", PostFile = "";
	internal static readonly List<string> DefinedMachines = new List<string> { "MillDefault", "Custom" };
	internal static string DefaultNCDirectory = Path.Combine(Path.GetTempPath(), "NC");
	private static readonly Dictionary<string, System.IntPtr> HostStrings = new Dictionary<string, System.IntPtr>();

	/// <summary>The post requests, last one last.</summary>
	internal static readonly List<PostRecord> Posts = new List<PostRecord>();

	private static OpEntry FindOp(int op_idn)
	{
		return Operations.Find(e => e.Rec.op_idn == op_idn);
	}

	/// <summary>Copies the operation with an id; false when the table holds no such operation.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool op_read(int op_idn, operation* op)
	{
		OpEntry e = FindOp(op_idn);
		if (e == null)
			return false;
		*op = e.Rec;
		return true;
	}

	/// <summary>
	/// Adds an operation at the end of the tree in the active machine group and returns its id; it
	/// takes the feeds and speeds of its tool. 0 when the opcode is none.
	/// </summary>
	internal static int op_add(operation* op)
	{
		tp_tool tl;
		if (op->opcode == TP_OPCODE.TP_NONE)
			return 0;
		op->op_idn = NextOpID++;
		op->grp_idn = OpActiveGroup;
		if (ToolList.TryGetValue(op->slot, out tl))
		{
			op->feed = tl.feed;
			op->plunge = tl.plunge;
			op->retract = tl.retract;
			op->rpm = tl.rpm;
		}
		Operations.Add(new OpEntry { Rec = *op });
		return op->op_idn;
	}

	/// <summary>Replaces an operation's record; its buffered toolpath is dropped. False when the id is gone.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool op_update(operation* op)
	{
		OpEntry e = FindOp(op->op_idn);
		if (e == null)
			return false;
		e.Rec = *op;
		e.Buffered = false;
		return true;
	}

	/// <summary>Removes an operation; its nesting children lose their parent. False when the id is gone.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool op_delete(int op_idn)
	{
		OpEntry e = FindOp(op_idn);
		if (e == null)
			return false;
		Operations.Remove(e);
		foreach (OpEntry c in Operations)
			if (c.Rec.parent_idn == op_idn)
				c.Rec.parent_idn = 0;
		return true;
	}

	/// <summary>Counts the operations and writes their ids, in tree order, to ids (when not null) up to max.</summary>
	internal static int op_list(int* ids, int max)
	{
		for (int i = 0; ids != null && i < Operations.Count && i < max; i++)
			ids[i] = Operations[i].Rec.op_idn;
		return Operations.Count;
	}

	/// <summary>Gives an operation the point engine's active points; false when the id is gone.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool op_set_active_points(int op_idn)
	{
		OpEntry e = FindOp(op_idn);
		if (e == null)
			return false;
		e.Points = new List<p_3d>(ActivePoints);
		return true;
	}

	/// <summary>Gives an operation its chains: counts[i] entity ids of ids for chain i. False when the id is gone.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool op_set_chains(int op_idn, int* ids, int* counts, int chains)
	{
		OpEntry e = FindOp(op_idn);
		if (e == null)
			return false;
		e.Chains = new List<int[]>();
		for (int c = 0, k = 0; c < chains; c++)
		{
			int[] chain = new int[counts[c]];
			for (int i = 0; i < chain.Length; i++)
				chain[i] = ids[k++];
			e.Chains.Add(chain);
		}
		return true;
	}

	/// <summary>Selects or unselects every operation.</summary>
	internal static void OMselectAllOperations(bool select)
	{
		foreach (OpEntry e in Operations)
			e.Rec.selected = (byte)(select ? 1 : 0);
	}

	/// <summary>Selects or unselects an operation, and with children the operations nested under it. False when the id is gone.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OMselectOperation(int op_idn, bool select, bool children)
	{
		OpEntry e = FindOp(op_idn);
		if (e == null)
			return false;
		foreach (OpEntry c in Operations)
			if (c == e || (children && c.Rec.parent_idn == op_idn))
				c.Rec.selected = (byte)(select ? 1 : 0);
		return true;
	}

	/// <summary>Returns the Operations Manager tree control, made on first request.</summary>
	internal static void* GetOpMgrTreeCtrl(bool create)
	{
		if (OpTreeCtrl == null && create)
			OpTreeCtrl = Marshal.AllocHGlobal(1).ToPointer();
		return OpTreeCtrl;
	}

	/// <summary>Builds the tree of the Operations Manager's control; the stand-in counts the builds.</summary>
	internal static void tree_init(void* tree, void* parent, char* text, int count)
	{
		if (tree != null && tree == OpTreeCtrl)
			OpTreeInitCount++;
	}

	/// <summary>Refreshes the tree, unless refresh is disabled and not forced; the stand-in counts the refreshes.</summary>
	internal static void OMrefreshOpManTree(bool force)
	{
		if (force || OpTreeRefreshEnabled)
			OpTreeRefreshCount++;
	}

	/// <summary>Sets the refresh flag and returns the one it replaces.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OMenableRefresh(bool enable)
	{
		bool old = OpTreeRefreshEnabled;
		OpTreeRefreshEnabled = enable;
		return old;
	}

	/// <summary>Records a setup sheet request.</summary>
	internal static void LaunchSetupSheet()
	{
		SetupSheetCount++;
	}

	/// <summary>Drops buffered toolpaths: mode 2 all of them, mode 1 those of the selected operations.</summary>
	internal static void OMdeleteBufferedOperations(int mode)
	{
		foreach (OpEntry e in Operations)
			if (mode == 2 || (mode == 1 && e.Rec.selected != 0))
				e.Buffered = false;
	}

	private static char* HostString(string key, string value)
	{
		System.IntPtr p;
		if (HostStrings.TryGetValue(key, out p))
			Marshal.FreeHGlobal(p);
		HostStrings[key] = p = Marshal.StringToHGlobalUni(value);
		return (char*)p;
	}

	/// <summary>The material of the job in a machine group (0: the active one).</summary>
	internal static char* OMgetGrpMaterialName(int group)
	{
		return HostString("material", JobMaterial);
	}

	/// <summary>Makes a defined machine active (the name is case sensitive), as the active machine group's (Groups.cs); false for an unknown name or no machine group.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool SetActiveMachine(char* name)
	{
		string machine = new string(name);
		if (!DefinedMachines.Contains(machine))
			return false;
		return OMsetGroupMachine(OMgetActiveMachineGroup(false), name);
	}

	/// <summary>The tool library file name.</summary>
	internal static char* ToolLibraryStr(int a, int b, int c, int d)
	{
		return HostString("toollib", ToolLibraryFile);
	}

	/// <summary>Sets the tool library file name; no load is done.</summary>
	internal static void SetToolLibrary(char* file, int flags, bool name_only)
	{
		ToolLibraryFile = new string(file);
	}

	/// <summary>The post processor file name.</summary>
	internal static char* PostProcFileStr(int a, int b, int c, int d)
	{
		return HostString("post", PostFile);
	}

	/// <summary>Sets the post processor file name.</summary>
	internal static void SetPostProcFile(char* file, int flags)
	{
		PostFile = new string(file);
	}

	/// <summary>Posts every operation of the tree (ops_post_flag).</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ops_post_flag(char* nc_dir, bool edit_nc, bool nci, bool option)
	{
		int[] ids = new int[Operations.Count];
		fixed (int* p = ids)
		{
			op_list(p, ids.Length);
			return post_operations(p, ids.Length, nc_dir, edit_nc, nci, option);
		}
	}

	/// <summary>
	/// Posts the given operations: regenerates their toolpaths and writes the NC file named after the
	/// active machine into nc_dir (null: the default NC directory), and the NCI file when asked.
	/// False when no given id is in the table or the file cannot be written.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool post_operations(int* ids, int count, char* nc_dir, bool edit_nc, bool nci, bool option)
	{
		StringBuilder nc = new StringBuilder("%\n");
		StringBuilder nciText = new StringBuilder();
		int posted = 0;
		for (int i = 0; i < count; i++)
		{
			OpEntry e = FindOp(ids[i]);
			if (e == null)
				continue;
			e.Buffered = true;
			posted++;
			operation r = e.Rec;
			tp_tool tl;
			int number = ToolList.TryGetValue(r.slot, out tl) ? tl.number : 0;
			nc.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "(OP {0} {1})\nT{2} M06\nS{3} M03\n", r.op_idn, r.opcode, number, r.rpm);
			nciText.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "1000\n{0} {1} {2} {3}\n", r.op_idn, (int)r.opcode, number, r.slot);
			foreach (p_3d pt in e.Points)
			{
				if (r.opcode == TP_OPCODE.TP_THREAD_MILL)
					nc.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "G00 X{0} Y{1}\nG02 Z{2} I{3} P{4} F{5}\n", pt.p[0], pt.p[1], pt.p[2], r.tm_cut.ThreadDiameter / 2, r.tm_cut.ThreadPitch, r.feed);
				else
					nc.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "G{0} X{1} Y{2} Z{3} Q{4} P{5} F{6}\n", r.drill.peck1 > 0 ? 83 : 81, pt.p[0], pt.p[1], pt.p[2] - r.drill.brk_thru, r.drill.peck1, r.drill.dwell, r.plunge);
				nciText.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "81\n{0} {1} {2}\n", pt.p[0], pt.p[1], pt.p[2]);
			}
			foreach (int[] chain in e.Chains)
			{
				nc.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "(CHAIN {0}) F{1}\n", string.Join(" ", chain), r.feed);
				nciText.AppendFormat("11\n{0}\n", string.Join(" ", chain));
			}
			nc.Append("G80\n");
		}
		if (posted == 0)
			return false;
		nc.Append("M30\n%\n");
		PostRecord post = new PostRecord { EditNC = edit_nc };
		string dir = nc_dir == null ? DefaultNCDirectory : new string(nc_dir);
		try
		{
			Directory.CreateDirectory(dir);
			post.NCFile = Path.Combine(dir, ActiveMachineName + ".NC");
			File.WriteAllText(post.NCFile, nc.ToString());
			if (nci)
			{
				post.NCIFile = Path.Combine(dir, ActiveMachineName + ".NCI");
				File.WriteAllText(post.NCIFile, nciText.ToString());
			}
		}
		catch (IOException)
		{
			return false;
		}
		Posts.Add(post);
		return true;
	}
}
