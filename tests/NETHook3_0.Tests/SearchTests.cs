/*
 * Tests SearchManager's filters over host fakes in Module1. Before each test, the constructor
 * seeds five entities that differ in kind, selection flags and level. It also empties the
 * operation and tool lists and resets groups and views. Each query is then checked against the
 * entity IDs, tool slots or group IDs it should return, in the order they were added.
 */
using System;
using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.IO.Types;
using Dorriria.Operations;
using Dorriria.Support;
using Dorriria.Tools;
using Xunit;

/// <summary>SearchManager over the host's entities, tools, operations, groups and views.</summary>
[Collection("Host")]
public class SearchTests
{
    /// <summary>
    /// IDs returned by add_ent, in order of adding. Expected results are written in this same
    /// order.
    /// </summary>
    private readonly int point, blanked, arc, solid, surf;

    public unsafe SearchTests()
    {
        Module1.ResetEntities();
        Module1.ResetViews();
        Module1.Operations.Clear();
        Module1.ToolList.Clear();
        Module1.ActiveMachineName = "MillDefault";
        Module1.ResetGroups();
        // Level 1 holds point (selected), arc (result) and surf. Level 2 holds blanked (blanked
        // and grouped) and solid (selected).
        point = AddEnt(Module1.P_ID, Module1.SEL_ALIVE | Module1.SEL_SELECTED, 1);
        blanked = AddEnt(Module1.P_ID, Module1.SEL_ALIVE | Module1.SEL_BLANKED | Module1.SEL_GROUP, 2);
        arc = AddEnt(Module1.A_ID, Module1.SEL_ALIVE | Module1.SEL_RESULT, 1);
        solid = AddEnt(Module1.SOLID_ID, Module1.SEL_ALIVE | Module1.SEL_SELECTED, 2);
        surf = AddEnt(Module1.SURF_ID, Module1.SEL_ALIVE, 1);
    }

    /// <summary>
    /// Builds a live entity of the given kind, selection flags and level, and adds it to the host
    /// by address. The arc view and radius fields of the union are filled for every kind.
    /// </summary>
    private static unsafe int AddEnt(int kind, int sel, int level)
    {
        ent e = new ent { id_type = kind, sel = sel, level = level };
        e.u.arc.view = 1;
        e.u.arc.r = 1;
        return Module1.add_ent(&e);
    }

    private static int AddTool(ToolType type, int machineGroup)
    {
        // Slots come from the host's running counter. Each tool is stored under its own slot.
        tp_tool t = new tp_tool { slot = Module1.NextToolSlot++, type = (short)type, mach_grp = machineGroup };
        Module1.ToolList[t.slot] = t;
        return t.slot;
    }

    private static int[] IDs(Geometry[] found)
    {
        return Array.ConvertAll(found, g => g.GetEntityID());
    }

    [Fact]
    public void GeometryByMaskSelectionAndLevel()
    {
        Geometry[] all = SearchManager.GetGeometry();
        Assert.Equal(new[] { point, blanked, arc, solid, surf }, IDs(all));
        Assert.IsType<SolidGeometry>(all[3]);
        Assert.IsType<NURBSSurfaceGeometry>(all[4]);
        // GeometryMask(false) starts with no kinds, so turning on Points returns only the two
        // points.
        Assert.Equal(new[] { point, blanked }, IDs(SearchManager.GetGeometry(new GeometryMask(false) { Points = true })));
        // This selection mask matches the two entities that carry SEL_SELECTED.
        Assert.Equal(new[] { point, solid }, IDs(SearchManager.GetGeometry(new SelectionMask(false, true, false))));
        // The third flag picks out only the blanked, grouped point.
        Assert.Equal(new[] { blanked }, IDs(SearchManager.GetGeometry(new SelectionMask(false, false, true))));
        Assert.Equal(new[] { blanked, solid }, IDs(SearchManager.GetGeometry(2)));
        // All kinds, selected only, on level 2: of point and solid, only the solid is on level 2.
        Assert.Equal(new[] { solid }, IDs(SearchManager.GetGeometry(new GeometryMask(true), new SelectionMask(false, true, false), 2)));
        Assert.Equal(new[] { point, solid }, IDs(SearchManager.GetSelectedGeometry()));
        Assert.Equal(new[] { blanked }, IDs(SearchManager.GetGroupGeometry()));
        Assert.Equal(new[] { arc }, IDs(SearchManager.GetResultGeometry()));
        Assert.Equal(new[] { solid }, IDs(SearchManager.GetSolidGeometry()));
        Assert.Empty(SearchManager.GetSolidGeometry(1));
        Assert.Equal(new[] { surf }, IDs(SearchManager.GetSurfaceGeometry(1)));
        Assert.Empty(SearchManager.GetSurfaceGeometry(2));

        Assert.True(SearchManager.IsAnySurfaceGeometry(1));
        Assert.False(SearchManager.IsAnySurfaceGeometry(new SelectionMask(false, true, false)));
        Assert.True(SearchManager.IsAnySolidGeometry(new SelectionMask(false, true, false)));
        Assert.False(SearchManager.IsAnySolidGeometry(1));
        Assert.False(SearchManager.IsAnyGeometry(new GeometryMask(false) { Lines = true }));
        // No entity is on level 5.
        Assert.False(SearchManager.IsAnyGeometry(5));
        Module1.ResetEntities();
        Assert.Empty(SearchManager.GetGeometry());
        Assert.False(SearchManager.IsAnyGeometry());
    }

    [Fact]
    public void ToolsByTypeAndMachineGroup()
    {
        int face = AddTool(ToolType.FaceMill, 1), spot = AddTool(ToolType.SpotDrill, 2), face2 = AddTool(ToolType.FaceMill, 2);
        Tool[] all = SearchManager.GetTools();
        Assert.Equal(new[] { face, spot, face2 }, Array.ConvertAll(all, t => t.Slot));
        Assert.IsType<FaceMillTool>(all[0]);
        Assert.IsType<SpotDrillTool>(all[1]);
        Assert.Equal(new[] { face, face2 }, Array.ConvertAll(SearchManager.GetTools(ToolType.FaceMill), t => t.Slot));
        // The int overload filters by machine group: group 2 holds the spot drill and the second
        // face mill.
        Assert.Equal(new[] { spot, face2 }, Array.ConvertAll(SearchManager.GetTools(2), t => t.Slot));
        Assert.True(SearchManager.IsAnyTools(2));
        Assert.False(SearchManager.IsAnyTools(ToolType.Reamer));
        Module1.ToolList.Clear();
        Assert.Empty(SearchManager.GetTools());
    }

    [Fact]
    public unsafe void OperationsByTypeGroupSelectionAndTool()
    {
        int slot = AddTool(ToolType.SpotDrill, 1);
        operation op = new operation { opcode = TP_OPCODE.TP_DRILL_OP, slot = slot };
        int drill = Module1.op_add(&op);
        // The block drill operation added after NewGroup is the one found under second's ID.
        Group second = GroupManager.NewGroup("Second");
        op = new operation { opcode = TP_OPCODE.TP_BLKDRILL_OP };
        // Selecting only the block drill makes it the single result of GetOperations(true).
        Module1.OMselectOperation(Module1.op_add(&op), true, false);

        Assert.Equal(2, SearchManager.GetOperations().Length);
        Assert.IsType<DrillOperation>(Assert.Single(SearchManager.GetOperations(OperationType.Drill)));
        Assert.IsType<BlockDrillOperation>(Assert.Single(SearchManager.GetOperations(second.ID)));
        Assert.IsType<BlockDrillOperation>(Assert.Single(SearchManager.GetOperations(true)));
        // Filtering by the one tool returns the drill that uses its slot.
        Assert.Equal(slot, Assert.Single(SearchManager.GetOperations(SearchManager.GetTools()[0])).ToolSlot);
        Assert.True(SearchManager.IsAnyOperations(1));
        Assert.False(SearchManager.IsAnyOperations(OperationType.ThreadMill));
        Assert.False(SearchManager.IsAnyOperations(99));
        Module1.Operations.Clear();
        // Once the list is cleared, there is nothing to find with either flag.
        Assert.False(SearchManager.IsAnyOperations(false));
    }

    [Fact]
    public void GroupsByNameParentAndProductAndViews()
    {
        // The active machine group comes first in the list of groups.
        Group main = GroupManager.GetActiveMachineGroup();
        Group lathe = GroupManager.NewGroup("Lathe", ProductType.Lathe);
        Group rough = GroupManager.NewGroup(lathe, "Rough");
        // A second group named "Rough" nested inside the first, so the name filter matches two
        // groups.
        Group inner = GroupManager.NewGroup(rough, "Rough");
        Func<Group[], int[]> ids = found => Array.ConvertAll(found, g => g.ID);
        Assert.Equal(new[] { main.ID, lathe.ID, rough.ID, inner.ID }, ids(SearchManager.GetGroups()));
        Assert.Equal(new[] { rough.ID, inner.ID }, ids(SearchManager.GetGroups("Rough")));
        // Filtering by parent also returns inner, which is a child of rough rather than of lathe.
        Assert.Equal(new[] { rough.ID, inner.ID }, ids(SearchManager.GetGroups(lathe)));
        Assert.Equal(new[] { lathe.ID, rough.ID, inner.ID }, ids(SearchManager.GetGroups(ProductType.Lathe)));
        // Name, parent and product together match only inner, the Rough group whose parent is
        // rough.
        Assert.Equal(new[] { inner.ID }, ids(SearchManager.GetGroups("Rough", rough, ProductType.Lathe)));
        Assert.True(SearchManager.IsAnyGroups("Lathe"));
        // main has no child groups, so filtering by it as parent finds none.
        Assert.False(SearchManager.IsAnyGroups(main));
        Assert.False(SearchManager.IsAnyGroups(ProductType.Router));

        Assert.Equal(2, SearchManager.GetSystemView(SystemPlaneType.Front).ViewNumber);
#pragma warning disable 618
        Assert.Equal(7, SearchManager.GetSystemView(GraphicsViewType.Isometric).ViewNumber);
#pragma warning restore 618
    }
}
