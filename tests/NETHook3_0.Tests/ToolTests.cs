/*
 * Tests the Tool classes against the host's tool list. A new tool starts from the host's defaults
 * for its type and then takes its constructor arguments; setters refuse negative sizes and clamp
 * ranges and text; and the type decides whether the tool counts as a drill or a mill tool. Commit
 * writes the tool into a list slot and later commits update that slot, Retrieve reloads every
 * field from the slot, and Delete removes it. DatabaseReinitialize detaches the object from its
 * slot, and a constructor given a slot id wraps an existing record. The slot held by the object
 * and the record in Module1.ToolList are the shared state each test checks.
 */
using System;
using Dorriria.App.Exceptions;
using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.NETHook.ResourceStrings;
using Dorriria.Support;
using Dorriria.Tools;
using Xunit;

/// <summary>Tools and the host's tool list: define, edit, classify, store, check, reload, remove, wrap.</summary>
public unsafe class ToolTests
{
    /// <summary>
    /// Builds the expected exception text from the same resource string and argument, so the test
    /// does not depend on the wording.
    /// </summary>
    static string Message(string key, object value)
    {
        return string.Format(ApplicationStrings.GetString(key), value);
    }

    [Fact]
    public void NewToolsStartFromHostDefaultsOfTheirTypeThenTakeArguments()
    {
        // The default is changed only around the constructor and restored straight after, so the
        // reamer shows that the holder diameter, which is not an argument, comes from the host's
        // defaults for Reamer.
        double saved = Module1.ToolDefaults[(int)ToolType.Reamer].holder_dia;
        Module1.ToolDefaults[(int)ToolType.Reamer].holder_dia = 1.75;
        var reamer = new ReamerTool(0.375, 0, 7, 7, 27, 4, 1.5, 2, "R 3/8");
        Module1.ToolDefaults[(int)ToolType.Reamer].holder_dia = saved;
        Assert.Equal(1.75, reamer.HolderDia);
        Assert.Equal(new object[] { 0.375, 7, 27, 4.0, 1.5, 2.0, "R 3/8", ToolType.Reamer },
            new object[] { reamer.Diameter, reamer.Number, reamer.DiameterOffset, reamer.Length, reamer.FluteLength, reamer.ShoulderLength, reamer.Name, reamer.ToolTypeID });
        // An uncommitted tool has no record, so it is not valid.
        Assert.False(reamer.Validate());
    }

    [Fact]
    public void SettersRefuseNegativeSizesAndKeepTheirRanges()
    {
        var t = new FaceMillTool();
        // Each entry pairs a resource key with a setter that is given -1 and the getter for the
        // same property.
        var checks = new (string key, Action<Tool> set, Func<Tool, double> get)[]
        {
            ("ToolDataError1", x => x.Diameter = -1, x => x.Diameter),
            ("ToolDataError2", x => x.CornerRadius = -1, x => x.CornerRadius),
            ("ToolDataError3", x => x.Length = -1, x => x.Length),
            ("ToolDataError4", x => x.FluteLength = -1, x => x.FluteLength),
            ("ToolDataError5", x => x.ShoulderLength = -1, x => x.ShoulderLength),
            ("ToolDataError6", x => x.PilotDia = -1, x => x.PilotDia),
            ("ToolDataError7", x => x.Flutes = -1, x => x.Flutes),
            ("ToolDataError8", x => x.TipAngle = -1, x => x.TipAngle),
            ("ToolDataError9", x => x.LevelNumber = -1, x => x.LevelNumber),
            ("ToolDataError10", x => x.ShoulderDia = -1, x => x.ShoulderDia),
            ("ToolDataError11", x => x.TaperLength = -1, x => x.TaperLength),
            ("ToolDataError12", x => x.ShankDia = -1, x => x.ShankDia),
            ("ToolDataError13", x => x.HolderDia = -1, x => x.HolderDia),
            ("ToolDataError14", x => x.HolderLength = -1, x => x.HolderLength),
        };
        foreach (var c in checks)
        {
            // Each refused value throws a MathException carrying its formatted message and leaves
            // the property at 0.
            var e = Assert.Throws<MathException>(() => c.set(t));
            Assert.Equal(Message(c.key, -1), e.Message);
            Assert.Equal(0, c.get(t));
        }

        // The level accepts 2000000000; one more is refused, and the test expects 0 afterwards
        // rather than the earlier value.
        t.LevelNumber = 2000000000;
        Assert.Throws<MathException>(() => t.LevelNumber = 2000000001);
        Assert.Equal(0, t.LevelNumber);
        // Tip angle is not capped here: 400 is kept.
        t.TipAngle = 400;
        Assert.Equal(400, t.TipAngle);

        string longText = new string('n', 130);
        t.Name = longText; t.MfgToolCode = longText; t.Chuck = longText;
        // Text over 120 characters is cut to 120 for the name, manufacturer code and chuck.
        Assert.Equal(new[] { 120, 120, 120 }, new[] { t.Name.Length, t.MfgToolCode.Length, t.Chuck.Length });

        t.ToolDisplay = 2;
        Assert.Equal(2, t.ToolDisplay);
        t.ToolDisplay = 7;
        // Outside its range the display value becomes 3, both for 7 and afterwards for -1.
        Assert.Equal(3, t.ToolDisplay);
        t.ToolDisplay = -1;
        Assert.Equal(3, t.ToolDisplay);
    }

    [Fact]
    public void ClassifiesByTheHostsAnswerForTheType()
    {
        // Bore counts as a drill tool only, dovetail mill as a mill tool only, and undefined as
        // neither.
        Assert.Equal((true, false), (new BoreTool().IsDrillTool, new BoreTool().IsMillTool));
        Assert.Equal((false, true), (new DoveMillTool().IsDrillTool, new DoveMillTool().IsMillTool));
        Assert.Equal((false, false), (new UndefinedTool().IsDrillTool, new UndefinedTool().IsMillTool));
    }

    [Fact]
    public void CommitAddsThenUpdatesAndRefusesUndefined()
    {
        int count = Module1.ToolList.Count;
        var t = new CounterSinkTool(0.5, 0, 4, 4, 24, 3, 1, 1, "CSK");
        // The first Commit adds a record and assigns the slot, which also serves as the tool id.
        Assert.True(t.Commit());
        Assert.True(t.Slot > 0);
        Assert.Equal(t.Slot, t.GetToolID());
        Assert.True(t.Validate());
        Assert.Equal((short)ToolType.CounterSink, Module1.ToolList[t.Slot].type);
        // The record gets the tool's type and is placed in machine group 1.
        Assert.Equal(1, Module1.ToolList[t.Slot].mach_grp);

        int slot = t.Slot;
        t.Diameter = 0.75;
        // A second Commit on the same object updates its slot in place: the slot is unchanged, the
        // list holds one record more than before the test, and the new diameter is stored.
        Assert.True(t.Commit());
        Assert.Equal(slot, t.Slot);
        Assert.Equal(count + 1, Module1.ToolList.Count);
        Assert.Equal(0.75, Module1.ToolList[slot].dia);

        var u = new UndefinedTool(0.5, 0, 1, 1, 1, 3, 1, 1, "stock");
        // Undefined tools are not stored, so they stay invalid with id -1 and the list does not
        // grow.
        Assert.False(u.Commit());
        Assert.False(u.Validate());
        Assert.Equal(-1, u.GetToolID());
        Assert.Equal(count + 1, Module1.ToolList.Count);
    }

    [Fact]
    public void RetrieveReloadsEveryFieldGroupFromTheHostRecord()
    {
        var t = new TapRHTool(0.25, 0, 9, 9, 29, 2.5, 0.75, 1, "Tap 1/4-20");
        t.Coolant = CoolantMode.Mist; t.Material = 3; t.SpindleRotation = 1; t.MatlSFM = 60; t.MatlFeedPerTooth = 0.002;
        t.PilotDia = 0.2; t.ToolDisplay = 1; t.FileName = "/lib/taps.tools"; t.MfgToolCode = "T-420"; t.Chuck = "ER16";
        t.Feed = 12; t.PlungeFeed = 6; t.RetractFeed = 30; t.RPM = 800; t.RadiusType = ToolRadiusType.Corner; t.Flutes = 3;
        t.LevelNumber = 5; t.ShoulderDia = 0.3; t.TaperLength = 0.1; t.ShankDia = 0.25; t.HolderDia = 1.5; t.HolderLength = 2.5;
        t.Threads = 20; t.IsMetric = true;
        t.MillToolAttributes.CapableOf = MillCutterCapableOf.Both; t.MillToolAttributes.RoughXY = 0.01; t.MillToolAttributes.ThrdMillFaceAngle = 60;
        t.DrillToolAttributes.DrillCycle = DrillCycleType.Tap; t.DrillToolAttributes.Peck1 = 0.1; t.DrillToolAttributes.FineBoreShift = 0.02;
        Assert.True(t.Commit());

        // Reads every field group into one array, so the state after Retrieve can be compared with
        // the committed state in a single assertion.
        Func<Tool, object[]> fields = x => new object[] { x.Diameter, x.Number, x.LengthOffset, x.DiameterOffset, x.Length, x.FluteLength,
            x.ShoulderLength, x.Name, x.Coolant, x.Material, x.SpindleRotation, x.MatlSFM, x.MatlFeedPerTooth, x.PilotDia, x.ToolDisplay,
            x.FileName, x.MfgToolCode, x.Chuck, x.Feed, x.PlungeFeed, x.RetractFeed, x.RPM, x.RadiusType, x.Flutes, x.TipAngle,
            x.LevelNumber, x.ShoulderDia, x.TaperLength, x.ShankDia, x.HolderDia, x.HolderLength, x.Threads, x.IsMetric, x.ToolTypeID, x.Slot,
            x.MillToolAttributes.CapableOf, x.MillToolAttributes.RoughXY, x.MillToolAttributes.ThrdMillFaceAngle,
            x.DrillToolAttributes.DrillCycle, x.DrillToolAttributes.Peck1, x.DrillToolAttributes.FineBoreShift };
        object[] committed = fields(t);

        // A number, a name, a null file name, a flag, the nulled mill attributes and a drill
        // attribute are all changed before reloading.
        t.Diameter = 9; t.Name = "changed"; t.Coolant = CoolantMode.Off; t.FileName = null; t.IsMetric = false; t.HolderLength = 0;
        t.MillToolAttributes = null; t.DrillToolAttributes.Peck1 = 5;
        Assert.True(t.Retrieve());
        // Retrieve restores all of them from the record, including the mill attributes that were
        // set to null.
        Assert.Equal(committed, fields(t));

        t.MillToolAttributes = null;
        // Committing with null mill attributes leaves the record's mill values as they were, so
        // the face angle stays 60.
        Assert.True(t.Commit());
        Assert.Equal(60, Module1.ToolList[t.Slot].thrd_mill_face_angle);
    }

    [Fact]
    public void DeleteAndReinitializeLeaveTheToolInvalid()
    {
        var t = new SpotDrillTool();
        // Before the first Commit there is no record, so both Delete and Retrieve return false.
        Assert.False(t.Delete());
        Assert.False(t.Retrieve());
        Assert.True(t.Commit());
        int slot = t.Slot;

        Assert.True(t.Delete());
        Assert.False(t.Validate());
        Assert.False(t.Delete());
        // The record is removed from the host list, and the object can no longer delete or
        // validate.
        Assert.False(Module1.ToolList.ContainsKey(slot));

        // A tool that another object of its slot deleted is not reloaded and keeps its fields.
        var stale = new TapRHTool(0.25, 0, 9, 9, 29, 2.5, 0.75, 1, "Tap");
        Assert.True(stale.Commit());
        int staleSlot = stale.Slot;
        // The tool is deleted through a second object for the same slot, found among the results
        // of SearchManager.GetTools.
        Assert.True(Array.Find(SearchManager.GetTools(), x => x.Slot == stale.Slot).Delete());
        Assert.False(stale.Retrieve());
        // The stale object keeps its name, type, diameter and slot even though its record is gone.
        Assert.Equal(("Tap", ToolType.TapRight, 0.25, staleSlot), (stale.Name, stale.ToolTypeID, stale.Diameter, stale.Slot));

        var r = new ReamerTool();
        Assert.True(r.Commit());
        // Reinitializing cuts the object off from its record, giving id -1 and an invalid tool,
        // while the record stays in the list under the slot that Slot still reports.
        r.DatabaseReinitialize();
        Assert.Equal(-1, r.GetToolID());
        Assert.False(r.Validate());
        Assert.True(Module1.ToolList.ContainsKey(r.Slot));
    }

    [Fact]
    public void WrappedToolTakesTypeAndFieldsFromTheHostRecord()
    {
        var stored = new RadiusMillTool(0.625, 0.125, 12, 12, 32, 4, 1.25, 1.5, "Radius mill");
        Assert.True(stored.Commit());

        // Passing a slot id reads the existing record instead of making a new tool.
        var wrapped = new RadiusMillTool(stored.Slot);
        Assert.True(wrapped.Validate());
        Assert.Equal(stored.Slot, wrapped.GetToolID());
        Assert.Equal((ToolType.RadiusMill, 0.625, 0.125, "Radius mill"), (wrapped.ToolTypeID, wrapped.Diameter, wrapped.CornerRadius, wrapped.Name));
        // The type comes from the record, not from the class: an UndefinedTool wrapping the slot
        // reports RadiusMill.
        Assert.Equal(ToolType.RadiusMill, new UndefinedTool(stored.Slot).ToolTypeID);

        // A slot with no record gives an invalid Undefined tool with id -1.
        var missing = new BoreTool(int.MaxValue);
        Assert.False(missing.Validate());
        Assert.Equal(ToolType.Undefined, missing.ToolTypeID);
        Assert.Equal(-1, missing.GetToolID());
    }
}
