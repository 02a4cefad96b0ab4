using System;
using Dorriria.Operations;
using Dorriria.Operations.Types;
using Xunit;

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
	public void SlotMillAndThreadMillParametersComeBackById()
	{
		ResetHost();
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
		Assert.Equal(new TP_OPCODE[] { TP_OPCODE.TP_SLOT_MILL, TP_OPCODE.TP_THREAD_MILL }, Module1.Operations.ConvertAll(e => e.Rec.opcode).ToArray());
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
}
