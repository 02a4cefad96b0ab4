using System;
using Dorriria.Operations;
using Dorriria.Operations.Types;
using Xunit;

[Collection("Host")]
public class OperationsTests
{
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
		Assert.True(drill.Commit());
		DrillOperation back = new DrillOperation(drill.m_OpID);
		Assert.True(back.Retrieve());
		Assert.Equal(new[] { 0.1, 0.05, 0.02, 0.01, 0.5, 0.03, 0.2, 4.5 }, new[] { back.Peck1, back.Peck2, back.PeckClearance, back.ChipBreak, back.Dwell, back.ShiftDistance, back.BreakThrough, back.CustomParameters[9] });
		Assert.True(back.UseCustomParameters);
		Assert.Equal(2, Module1.Operations[0].Points.Count);

		back.Peck1 = 0.3;
		Assert.True(back.Commit(false));
		Assert.Single(Module1.Operations);
		Assert.True(drill.Retrieve());
		Assert.Equal(0.3, drill.Peck1);
		Assert.Equal(2, Module1.Operations[0].Points.Count);
	}

	[Fact]
	public void BlockDrillSlotMillAndThreadMillParametersComeBackById()
	{
		ResetHost();
		BlockDrillOperation block = new BlockDrillOperation { RoughAmount = 0.1, FinishAmount = 0.02, BreakThrough = 0.15, BlockLibraryName = "Heads.blk", BlockIDNumber = 7 };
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
		Assert.True(slot.Commit());
		SlotMillOperation slotBack = new SlotMillOperation(slot.m_OpID);
		Assert.True(slotBack.Retrieve());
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
		Assert.Equal(new TP_OPCODE[] { TP_OPCODE.TP_BLKDRILL_OP, TP_OPCODE.TP_SLOT_MILL, TP_OPCODE.TP_THREAD_MILL }, Module1.Operations.ConvertAll(e => e.Rec.opcode).ToArray());
	}

	[Fact]
	public unsafe void NestingOperationIsReadBackOnly()
	{
		ResetHost();
		operation rec = new operation { opcode = TP_OPCODE.TP_NEST_OP };
		int id = Module1.op_add(&rec);
		Assert.True(new NestingOperation(id).Retrieve());
		Assert.False(new NestingOperation(id + 1).Retrieve());
	}

	[Fact]
	public void CustomParametersTakeIndexesZeroToNine()
	{
		DrillCustomParameters parameters = new DrillCustomParameters();
		parameters[0] = 1.5;
		parameters[9] = 2.5;
		Assert.Equal(4.0, parameters[0] + parameters[9]);
		Assert.Equal("The custom parameter index must be between 0 and 9.", Assert.Throws<ArgumentOutOfRangeException>(() => parameters[10] = 1).ParamName);
		Assert.Throws<ArgumentOutOfRangeException>(() => parameters[-1]);
	}

	[Fact]
	public void ParameterValuesAreEqualWithinTheSystemTolerance()
	{
		SlotMillCutParams a = new SlotMillCutParams { Overlap = 0.1 }, b = a;
		b.Overlap += Module1.system_tolerance / 2;
		Assert.True(a == b && a.Equals((object)b));
		b.LeaveStock.Floor = Module1.system_tolerance * 2;
		Assert.True(a != b);

		ThreadMillCutParams t1 = new ThreadMillCutParams { ThreadDiameter = 0.5 }, t2 = t1;
		t2.ThreadDiameter += Module1.system_tolerance * 2;
		Assert.False(t1 == t2);
		t2 = t1;
		t2.TopOrBottom = ThreadDirectionTopOrBottom.Bottom;
		Assert.True(t1 != t2);
	}

	[Fact]
	public unsafe void OperationTakesTheSettingsOfItsTool()
	{
		ResetHost();
		tp_tool tool = new tp_tool { type = 13, feed = 12, rpm = 900, peck1 = 0.07, dwell = 0.3 };
		int slot = Module1.tl_add(&tool);
		DrillOperation drill = new DrillOperation { ToolSlot = slot, Peck1 = 0.5 };
		Assert.True(drill.Commit(false));
		Assert.Equal(12, Module1.Operations[0].Rec.feed);
		tool.feed = 20;
		tool.peck1 = 0.09;
		Module1.tl_update(slot, &tool);
		Assert.True(drill.UpdateToolSettings());
		Assert.True(drill.Retrieve());
		Assert.Equal(new[] { 0.09, 0.3 }, new[] { drill.Peck1, drill.Dwell });
		Assert.Equal(20, Module1.Operations[0].Rec.feed);
		Assert.False(new DrillOperation().UpdateToolSettings());
	}
}
