/*
 * Tests the operation classes against Module1, which stands in for the host's operation list,
 * active points, posts, tools and tree counters. Most tests first clear the host lists with
 * ResetHost, because they read results from Module1.Operations by index. The tests commit
 * operations and tools, read operations back by ID with Retrieve, and check selection, posting and
 * updates from tools.
 */
using System;
using System.IO;
using Dorriria.Curves;
using Dorriria.Database;
using Dorriria.IO.Types;
using Dorriria.Support;
using Dorriria.Tools;
using Dorriria.Operations;
using Dorriria.Operations.Types;
using Xunit;

public class OperationsTests
{
	/// <summary>
	/// Clears the host's operation and point lists and loads the given XYZ triples as active
	/// points. The drill tests expect a committed drill operation to pick these up. The method is
	/// unsafe because p_3d holds its coordinates in a fixed buffer.
	/// </summary>
	private static unsafe void ResetHost(params double[][] points)
	{
		Module1.Operations.Clear();
		Module1.ActivePoints.Clear();
		foreach (double[] xyz in points)
		{
			p_3d p;
			p.p[0] = xyz[0]; p.p[1] = xyz[1]; p.p[2] = xyz[2];
			Module1.ActivePoints.Add(p);
		}
	}

	[Fact]
	public void DrillOperationParametersAndPointsComeBackById()
	{
		ResetHost(new[] { 1.0, 2.0, 0.0 }, new[] { 3.0, 4.0, -0.5 });
		DrillOperation drill = new DrillOperation { Peck1 = 0.1, Peck2 = 0.05, PeckClearance = 0.02, ChipBreak = 0.01, Dwell = 0.5, ShiftDistance = 0.03, BreakThrough = 0.2, UseCustomParameters = true };
		drill.CustomParameters[9] = 4.5;
		// Commit adds a new host record and sets m_OpID, which the read-back object uses below.
		Assert.True(drill.Commit());
		// A second object built from the same ID starts empty, and Retrieve fills it from the
		// stored record.
		DrillOperation back = new DrillOperation(drill.m_OpID);
		Assert.True(back.Retrieve());
		Assert.Equal(new[] { 0.1, 0.05, 0.02, 0.01, 0.5, 0.03, 0.2, 4.5 }, new[] { back.Peck1, back.Peck2, back.PeckClearance, back.ChipBreak, back.Dwell, back.ShiftDistance, back.BreakThrough, back.CustomParameters[9] });
		Assert.True(back.UseCustomParameters);
		// The drill took both points loaded by ResetHost.
		Assert.Equal(2, Module1.Operations[0].Points.Count);

		back.Peck1 = 0.3;
		// Commit(false) on an object that already has an ID leaves the list with one record, so it
		// rewrote the existing record.
		Assert.True(back.Commit(false));
		Assert.Single(Module1.Operations);
		// The first object reads back 0.3 because both objects share one stored record. The two
		// points survive the update.
		Assert.True(drill.Retrieve());
		Assert.Equal(0.3, drill.Peck1);
		Assert.Equal(2, Module1.Operations[0].Points.Count);
	}

	[Fact]
	public void BlockDrillSlotMillAndThreadMillParametersComeBackById()
	{
		ResetHost();
		BlockDrillOperation block = new BlockDrillOperation { RoughAmount = 0.1, FinishAmount = 0.02, BreakThrough = 0.15, BlockLibraryName = "Heads.blk", BlockIDNumber = 7 };
		// Here Commit(false) on a new object adds a record, so the block drill is Operations[0]
		// and the slot mill will be Operations[1].
		Assert.True(block.Commit(false));
		BlockDrillOperation blockBack = new BlockDrillOperation(block.m_OpID);
		Assert.True(blockBack.Retrieve());
		Assert.Equal(new[] { 0.1, 0.02, 0.15 }, new[] { blockBack.RoughAmount, blockBack.FinishAmount, blockBack.BreakThrough });
		Assert.Equal("Heads.blk", blockBack.BlockLibraryName);
		Assert.Equal(7, blockBack.BlockIDNumber);

		SlotMillOperation slot = new SlotMillOperation();
		slot.CutParams.Overlap = 0.05;
		slot.CutParams.LeaveStock.Walls = 0.01;
		slot.RoughFinish.FinishPassesNumber = 2;
		slot.RoughFinish.RampEntryEnabled = true;
		slot.CutterComp.CompType = 2;
		slot.DepthCuts.MaxRoughStep = 0.25;
		slot.BreakThrough.Amount = 0.1;
		slot.ToleranceDistribution.Total = 0.001;
		slot.ArcFilter.Enabled = true;
		slot.Smoothing.MaxRadius = 0.02;
		ArcGeometry arc = new ArcGeometry();
		Assert.True(arc.Commit());
		slot.SetChainArray(new[] { new Chain(new CurveGeometry[] { arc }) });
		Assert.True(slot.Commit());
		// The stored chain is the list of entity IDs of its curves, so the committed arc's ID must
		// be known first.
		Assert.Equal(new[] { arc.GetEntityID() }, Module1.Operations[1].Chains[0]);
		// A chain that is not 2D (an arc in the Front view) is refused; the operation keeps its chain.
		ArcGeometry upright = new ArcGeometry((short)SystemPlaneType.Front, new Dorriria.Math.Point3D(), 1, 90, 180);
		Assert.True(upright.Commit());
		slot.SetChainArray(new[] { new Chain(new CurveGeometry[] { upright }) });
		// Commit still returns true when the chain is refused; only the stored chain stays as it
		// was.
		Assert.True(slot.Commit());
		Assert.Equal(new[] { arc.GetEntityID() }, Module1.Operations[1].Chains[0]);
		SlotMillOperation slotBack = new SlotMillOperation(slot.m_OpID);
		Assert.True(slotBack.Retrieve());
		// Each parameter group must come back equal to what was set, checked with both == and
		// Equals.
		Assert.True(slotBack.CutParams == slot.CutParams && slotBack.RoughFinish == slot.RoughFinish);
		Assert.Equal(slot.CutterComp, slotBack.CutterComp);
		Assert.Equal(slot.DepthCuts, slotBack.DepthCuts);
		Assert.Equal(slot.BreakThrough, slotBack.BreakThrough);
		Assert.Equal(slot.ToleranceDistribution, slotBack.ToleranceDistribution);
		Assert.Equal(slot.ArcFilter, slotBack.ArcFilter);
		Assert.Equal(slot.Smoothing, slotBack.Smoothing);

		ThreadMillOperation thread = new ThreadMillOperation();
		thread.CutParams.ThreadPitch = 0.05;
		thread.CutParams.ThreadType = ThreadType.External;
		thread.LeadInLeadOutParams.StartAtCenter = true;
		thread.LeadInLeadOutParams.EntryExitLineLength = 0.2;
		thread.MultiPasses.Number = 3;
		thread.CutterComp.Left = true;
		Assert.True(thread.Commit(false));
		ThreadMillOperation threadBack = new ThreadMillOperation(thread.m_OpID);
		Assert.True(threadBack.Retrieve());
		Assert.True(threadBack.CutParams == thread.CutParams && threadBack.LeadInLeadOutParams == thread.LeadInLeadOutParams);
		Assert.Equal(thread.MultiPasses, threadBack.MultiPasses);
		Assert.Equal(thread.CutterComp, threadBack.CutterComp);
		// Opcodes appear in the order in which the operations were committed.
		Assert.Equal(new TP_OPCODE[] { TP_OPCODE.TP_BLKDRILL_OP, TP_OPCODE.TP_SLOT_MILL, TP_OPCODE.TP_THREAD_MILL }, Module1.Operations.ConvertAll(e => e.Rec.opcode).ToArray());
	}

	[Fact]
	public unsafe void NestingOperationIsReadBackOnly()
	{
		ResetHost();
		// The nesting record is added straight to the host, because the test only exercises
		// reading a nesting operation.
		operation rec = new operation { opcode = TP_OPCODE.TP_NEST_OP };
		int id = Module1.op_add(&rec);
		Assert.True(new NestingOperation(id).Retrieve());
		// After ResetHost, only one record exists, so id + 1 finds nothing and Retrieve returns
		// false.
		Assert.False(new NestingOperation(id + 1).Retrieve());
	}

	[Fact]
	public void CustomParametersTakeIndexesZeroToNine()
	{
		DrillCustomParameters parameters = new DrillCustomParameters();
		// Indexes 0 and 9 are the two ends of the valid range.
		parameters[0] = 1.5;
		parameters[9] = 2.5;
		Assert.Equal(4.0, parameters[0] + parameters[9]);
		// Index 10 is just past the range, and the setter throws ArgumentOutOfRangeException.
		Assert.Equal("The custom parameter index must be between 0 and 9.", Assert.Throws<ArgumentOutOfRangeException>(() => parameters[10] = 1).ParamName);
		Assert.Throws<ArgumentOutOfRangeException>(() => parameters[-1]);
	}

	[Fact]
	public void ParameterValuesAreEqualWithinTheSystemTolerance()
	{
		// The parameter types are structs, so b = a copies. Adding half the tolerance still
		// compares equal.
		SlotMillCutParams a = new SlotMillCutParams { Overlap = 0.1 }, b = a;
		b.Overlap += Module1.system_tolerance / 2;
		Assert.True(a == b && a.Equals(b));
		// A nested LeaveStock field also takes part in equality. Twice the tolerance makes the two
		// unequal.
		b.LeaveStock.Floor = Module1.system_tolerance * 2;
		Assert.True(a != b);

		ThreadMillCutParams t1 = new ThreadMillCutParams { ThreadDiameter = 0.5 }, t2 = t1;
		t2.ThreadDiameter += Module1.system_tolerance * 2;
		Assert.False(t1 == t2);
		t2 = t1;
		// Enum fields compare exactly, so changing only the direction is enough to make the two
		// differ.
		t2.TopOrBottom = ThreadDirectionTopOrBottom.Bottom;
		Assert.True(t1 != t2);
	}

	/// <summary>
	/// Adds a bare host record with the given opcode and parent ID and returns the new ID. Children
	/// of a nesting operation pass its ID as parent; other operations pass 0.
	/// </summary>
	private static unsafe int AddOp(TP_OPCODE opcode, int parent)
	{
		operation rec = new operation { opcode = opcode, parent_idn = parent };
		return Module1.op_add(&rec);
	}

	[Fact]
	public void TreeRefreshesOnlyWhenEnabledOrForced()
	{
		// The host counters build up across tests, so the test compares against values taken
		// first.
		int init = Module1.OpTreeInitCount;
		OperationsManager.InitOperationsManagerTree();
		Assert.Equal(init + 1, Module1.OpTreeInitCount);
		OperationsManager.OpManagerRefreshEnabled = false;
		int refreshes = Module1.OpTreeRefreshCount;
		// With refreshing disabled, a plain refresh does nothing, but passing true forces one.
		OperationsManager.RefreshOperationsManager();
		Assert.Equal(refreshes, Module1.OpTreeRefreshCount);
		Assert.False(OperationsManager.OpManagerRefreshEnabled);
		OperationsManager.RefreshOperationsManager(true);
		Assert.Equal(refreshes + 1, Module1.OpTreeRefreshCount);
		OperationsManager.OpManagerRefreshEnabled = true;
		Assert.True(OperationsManager.OpManagerRefreshEnabled);
		OperationsManager.RefreshOperationsManager();
		Assert.Equal(refreshes + 2, Module1.OpTreeRefreshCount);
	}

	[Fact]
	public void SelectionFollowsTheGivenOperationsAndNestingChildren()
	{
		ResetHost();
		int nest = AddOp(TP_OPCODE.TP_NEST_OP, 0);
		AddOp(TP_OPCODE.TP_DRILL_OP, nest);
		AddOp(TP_OPCODE.TP_DRILL_OP, nest);
		AddOp(TP_OPCODE.TP_THREAD_MILL, 0);
		// GetOperations(true) returns the selected operations, so this counts them.
		Func<int> selected = () => SearchManager.GetOperations(true).Length;
		OperationsManager.SelectAllOperations();
		Assert.Equal(4, selected());
		OperationsManager.UnSelectAllOperations();
		Assert.Equal(0, selected());
		Operation[] nesting = SearchManager.GetOperations(OperationType.Nesting);
		// Without the flag, only the nesting operation itself is selected. With true, its two
		// drill children are selected too, giving 3.
		OperationsManager.SelectOperations(nesting);
		Assert.IsType<NestingOperation>(Assert.Single(SearchManager.GetOperations(true)));
		OperationsManager.SelectOperations(nesting, true);
		Assert.Equal(3, selected());
		// Unselecting without the flag leaves the two children selected. With true, all three are
		// cleared.
		OperationsManager.UnSelectOperations(nesting);
		Assert.Equal(2, selected());
		OperationsManager.UnSelectOperations(nesting, true);
		Assert.Equal(0, selected());
	}

	[Fact]
	public void PostWritesTheNCFileOfTheGivenOrAllOperations()
	{
		ResetHost(new[] { 1.0, 2.0, 0.0 });
		DrillOperation first = new DrillOperation { Peck1 = 0.1 };
		first.Commit();
		DrillOperation second = new DrillOperation { Dwell = 0.5 };
		second.Commit();
		// A fresh, randomly named directory under temp. The posted files are expected to appear in
		// it.
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		OperationsManager.PostOperations(new Operation[] { second }, dir, true, true);
		string nc = File.ReadAllText(Path.Combine(dir, Module1.ActiveMachineName + ".NC"));
		Assert.Contains("(OP " + second.m_OpID + " TP_DRILL_OP)", nc);
		Assert.DoesNotContain("(OP " + first.m_OpID + " ", nc);
		// The cycle line carries the active point (1,2,0) and the second operation's dwell of 0.5
		// as P.
		Assert.Contains("G81 X1 Y2 Z0 Q0 P0.5", nc);
		Assert.True(File.Exists(Path.Combine(dir, Module1.ActiveMachineName + ".NCI")));
		// The last Posts entry records the latest post request; here it has EditNC set.
		Assert.True(Module1.Posts[Module1.Posts.Count - 1].EditNC);

		// Posting all operations adds the first one to the NC file. No NCI file is recorded this
		// time.
		OperationsManager.PostAllOperations(dir);
		Assert.Contains("(OP " + first.m_OpID + " TP_DRILL_OP)", File.ReadAllText(Path.Combine(dir, Module1.ActiveMachineName + ".NC")));
		Assert.Null(Module1.Posts[Module1.Posts.Count - 1].NCIFile);
		// With no directory given, the NC file is placed under the host's default NC directory.
		OperationsManager.PostAllOperations();
		Assert.StartsWith(Module1.DefaultNCDirectory, Module1.Posts[Module1.Posts.Count - 1].NCFile);

		// At this point every operation is marked buffered, and ClearBufferedOps clears the mark
		// on all of them.
		Assert.True(Module1.Operations.TrueForAll(e => e.Buffered));
		OperationsManager.ClearBufferedOps();
		Assert.True(Module1.Operations.TrueForAll(e => !e.Buffered));
		int sheets = Module1.SetupSheetCount;
		OperationsManager.RunSetupSheet();
		Assert.Equal(sheets + 1, Module1.SetupSheetCount);
	}

	[Fact]
	public void OperationsTakeTheSettingsOfTheirTool()
	{
		ResetHost();
		BlockDrillTool tool = new BlockDrillTool();
		tool.DrillToolAttributes.Peck1 = 0.07;
		Assert.True(tool.Commit());
		// Only linked names the tool's slot. other has no ToolSlot set.
		DrillOperation linked = new DrillOperation { ToolSlot = tool.Slot, Peck1 = 0.5 }, other = new DrillOperation { Peck1 = 0.5 };
		Assert.True(linked.Commit(false) && other.Commit(false));
		tool.DrillToolAttributes.Peck1 = 0.09;
		tool.Feed = 20;
		Assert.True(tool.Commit());
		// Updating from the tool copies its new Peck1 of 0.09 into linked only. other keeps 0.5.
		Assert.True(OperationsManager.UpdateAllOperationsFromTool(tool));
		Assert.True(linked.Retrieve() && other.Retrieve());
		Assert.Equal(new[] { 0.09, 0.5 }, new[] { linked.Peck1, other.Peck1 });
		// The tool's feed of 20 also reaches the host record of linked, which was committed first
		// and is Operations[0].
		Assert.Equal(20, Module1.Operations[0].Rec.feed);
		// With no tool slot, other has no tool settings to take, so UpdateToolSettings returns
		// false.
		Assert.False(other.UpdateToolSettings());
	}

	[Fact]
	public void JobSettingsReachTheHostAndThePostNameStaysBehindTheLicence()
	{
		Module1.JobMaterial = "ALUMINUM mm - 6061";
		Assert.Equal("ALUMINUM mm - 6061", OperationsManager.JobSetupMaterial);
		OperationsManager.ActiveMachine = "Custom";
		Assert.Equal("Custom", Module1.ActiveMachineName);
		// A name that differs only in case leaves the stored spelling as "Custom".
		OperationsManager.ActiveMachine = "CUSTOM";
		Assert.Equal("Custom", Module1.ActiveMachineName);
		// Puts the machine back to MillDefault, the name SearchTests also sets.
		OperationsManager.ActiveMachine = "MillDefault";
		OperationsManager.ToolLibraryName = "Mill_mm.tooldb";
		Assert.Equal("Mill_mm.tooldb", OperationsManager.ToolLibraryName);
		OperationsManager.PostName = "Generic.pst";
		// The setter reaches the host's post file, but reading PostName back gives null.
		Assert.Equal("Generic.pst", Module1.PostFile);
		Assert.Null(OperationsManager.PostName);
	}
}
