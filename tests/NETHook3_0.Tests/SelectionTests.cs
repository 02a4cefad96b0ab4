/*
 * Exercises SelectionManager against four entities the constructor adds to the host's table: a
 * plain point and a mesh on level 1, an arc on level 2 that already carries the result bit, and a
 * point on level 1 that carries the blanked bit. Each test calls one or more selection methods and
 * then reads back the bits each entity holds, so the assertions show which entities a call touches
 * and which bits it sets or clears. The point-pick tests feed the host's pick queue instead of
 * reading entity bits.
 */
using Dorriria.Database;
using Dorriria.IO;
using Dorriria.IO.Types;
using Dorriria.Math;
using Xunit;

/// <summary>SelectionManager on the selection bits of the host's entities, and the user's point pick.</summary>
[Collection("Host")]
public class SelectionTests
{
    /// <summary>
    /// The bit the chaining calls set; the tests expect it to be kept apart from SEL_SELECTED.
    /// </summary>
    private const int Chain = 512;
    private readonly int point, arc, blanked, mesh;

    /// <summary>
    /// Resetting before adding stops the ids and bits of one test from reaching the next, because
    /// Module1's tables are static and every test in the "Host" collection uses them.
    /// </summary>
    public SelectionTests()
    {
        Module1.ResetEntities();
        Module1.ResetLevels();
        Module1.ResetGraphics();
        Module1.point_picks.Clear();
        point = Add(Module1.P_ID, 1, 0);
        arc = Add(Module1.A_ID, 2, Module1.SEL_RESULT);
        blanked = Add(Module1.P_ID, 1, Module1.SEL_BLANKED);
        mesh = Add(Module1.MESH_ID, 1, 0);
    }

    [Fact]
    public void SelectAndUnselectAllVisibleGeometry()
    {
        SelectionManager.SelectAllGeometry();
        // Blanked entities stay out of "all": the visible point, arc and mesh gain SEL_SELECTED,
        // and the blanked point does not.
        Assert.True(Has(point, Module1.SEL_SELECTED) && Has(arc, Module1.SEL_SELECTED) && Has(mesh, Module1.SEL_SELECTED));
        Assert.False(Has(blanked, Module1.SEL_SELECTED));
        SelectionManager.UnselectAllGeometry();
        Assert.False(Has(point, Module1.SEL_SELECTED) || Has(arc, Module1.SEL_SELECTED) || Has(mesh, Module1.SEL_SELECTED));
    }

    [Fact]
    public void ChainingMovesSelectedChainableGeometryToTheChainBit()
    {
        SelectionManager.SelectAllGeometryForChaining();
        Assert.True(Has(point, Chain) && Has(mesh, Chain));
        SelectionManager.UnselectAllGeometryForChaining();
        Assert.False(Has(point, Chain) || Has(mesh, Chain));

        // Points and meshes are selected by mask first, so the chain call below has both a
        // chainable and a non-chainable selected entity to sort.
        SelectionManager.SelectGeometryByMask(QuickMaskType.Points);
        SelectionManager.SelectGeometryByMask(QuickMaskType.PolygonalMeshes);
        SelectionManager.ChainSelectAllVisibleSelectedGeometry();
        // Chaining moves the bit rather than adding one: the point gains Chain and loses
        // SEL_SELECTED.
        Assert.True(Has(point, Chain) && !Has(point, Module1.SEL_SELECTED));
        // Meshes are outside the chaining mask; the unselected arc is left alone.
        Assert.True(!Has(mesh, Chain) && Has(mesh, Module1.SEL_SELECTED));
        Assert.False(Has(arc, Chain));
    }

    [Fact]
    public void QuickMaskSelectsOnlyItsKind()
    {
        SelectionManager.SelectGeometryByMask(QuickMaskType.Arcs);
        Assert.True(Has(arc, Module1.SEL_SELECTED));
        Assert.False(Has(point, Module1.SEL_SELECTED) || Has(mesh, Module1.SEL_SELECTED));

        SelectionManager.UnselectAllGeometry();
        // The Level mask selects by main_level. With 1, the point and mesh match, the arc on level
        // 2 does not, and the blanked point on level 1 is still skipped.
        Module1.main_level = 1;
        SelectionManager.SelectGeometryByMask(QuickMaskType.Level);
        Assert.True(Has(point, Module1.SEL_SELECTED) && Has(mesh, Module1.SEL_SELECTED));
        Assert.False(Has(arc, Module1.SEL_SELECTED) || Has(blanked, Module1.SEL_SELECTED));

        SelectionManager.UnselectAllGeometry();
        // The Result mask picks entities that already carry SEL_RESULT, which here is only the
        // arc.
        SelectionManager.SelectGeometryByMask(QuickMaskType.Result);
        Assert.True(Has(arc, Module1.SEL_SELECTED));
        Assert.False(Has(point, Module1.SEL_SELECTED));
    }

    [Fact]
    public void AskForPointGivesThePickedPointAndItsGeometry()
    {
        // One queued pick stands in for the user's click; AskForPoint consumes it and fills its
        // ref arguments from it.
        Module1.point_picks.Enqueue(new Module1.PointPick { x = 1, y = 2, z = 3, type = (int)PointMask.Point, entity = point });
        Geometry geometry = null;
        PointMask type = PointMask.None;
        Point3D picked = new Point3D();
        Assert.True(SelectionManager.AskForPoint("Pick a point", false, false, ref geometry, ref type, ref picked));
        Assert.Equal("Pick a point", Module1.prompt_text);
        Assert.Equal(new Point3D(1, 2, 3), picked);
        Assert.Equal(PointMask.Point, type);
        // The returned geometry wraps the entity id given in the pick.
        Assert.Equal(point, geometry.GetGeometryID());
    }

    [Fact]
    public void AskForPointIsFalseWhenCancelled()
    {
        Geometry geometry = null;
        PointMask type = PointMask.None;
        Point3D picked = new Point3D(7, 7, 7);
        // With nothing queued, the pick counts as cancelled: false comes back and the ref
        // arguments keep their values, so callers must check the result before using them.
        Assert.False(SelectionManager.AskForPoint("Pick", true, true, ref geometry, ref type, ref picked));
        Assert.Equal(new Point3D(7, 7, 7), picked);
        Assert.Null(geometry);
    }

    private static unsafe int Add(int kind, int level, int sel)
    {
        // sel always includes SEL_ALIVE; any extra bits come from the caller, and 0 gives a plain
        // live entity.
        ent e = default(ent);
        e.id_type = kind;
        e.sel = Module1.SEL_ALIVE | sel;
        e.level = level;
        // add_ent takes the struct by address, which is why the method is unsafe; the id it
        // returns is what the tests keep.
        return Module1.add_ent(&e);
    }

    private static bool Has(int id, int bit)
    {
        // Tests one bit of the entity's current selection word as read through GraphicsTests.Sel,
        // so each check sees the bits left by the most recent SelectionManager call.
        return (GraphicsTests.Sel(id) & bit) != 0;
    }
}
