/*
 * Drives GraphicsManager and checks what reached the host through Module1: the view window, the
 * repaint and rebuild counters, the wait-cursor depth, the focus count and entity selection bits.
 * The constructor resets that state before every fact. AddPoint and Sel put a point with chosen
 * selection bits into the entity table and read the bits back after a GraphicsManager call.
 */
using Dorriria.Database.Types;
using Dorriria.IO;
using Dorriria.Math;
using Xunit;

/// <summary>GraphicsManager on the host's graphics window.</summary>
[Collection("Host")]
public class GraphicsTests
{
    /// <summary>
    /// xUnit builds a new instance for each fact, so this reset runs before every one; counts
    /// asserted as exactly 1 or 2 depend on it.
    /// </summary>
    public GraphicsTests()
    {
        Module1.ResetGraphics();
        Module1.ResetEntities();
        Module1.ResetLevels();
    }

    [Fact]
    public void FitScreenHandsTheCornersToTheHost()
    {
        // The corners arrive mixed, (0,20) and (10,0), yet the window reads x1=0, y1=0, x2=10,
        // y2=20, so the smaller coordinates end up in x1 and y1.
        GraphicsManager.FitScreen(new Point2D(0, 20), new Point2D(10, 0));
        AssertWindow(0, 0, 10, 20);
    }

    [Fact]
    public void RepaintCursorAndFocus()
    {
        GraphicsManager.Repaint();
        // Repaint(true) raises rebuild_count instead of repaint_count, which is why each counter
        // ends at 1.
        GraphicsManager.Repaint(true);
        Assert.Equal(1, Module1.repaint_count);
        Assert.Equal(1, Module1.rebuild_count);

        // The depth goes up by one per SetWaitCursor and down per RestoreCursor, so the calls must
        // pair.
        GraphicsManager.SetWaitCursor();
        Assert.Equal(1, Module1.wait_cursor_depth);
        GraphicsManager.RestoreCursor();
        Assert.Equal(0, Module1.wait_cursor_depth);
        GraphicsManager.SetFocusToGraphicsWindow();
        Assert.Equal(1, Module1.graphics_focus_count);
    }

    [Fact]
    public unsafe void ClearColorsClearsOnlyTheMaskedBitsThenRepaints()
    {
        int bits = Module1.SEL_GROUP | Module1.SEL_RESULT | Module1.SEL_SELECTED;
        int id = AddPoint(0, 0, bits);
        GraphicsManager.ClearColors(new GroupSelectionMask { Group = true });
        Assert.Equal(Module1.SEL_ALIVE | Module1.SEL_RESULT | Module1.SEL_SELECTED, Sel(id));
        // The mask built with true also clears SEL_RESULT, while SEL_SELECTED and the SEL_ALIVE
        // bit that AddPoint adds survive; each ClearColors call repaints once, giving 2.
        GraphicsManager.ClearColors(new GroupSelectionMask(true));
        Assert.Equal(Module1.SEL_ALIVE | Module1.SEL_SELECTED, Sel(id));
        Assert.Equal(2, Module1.repaint_count);
    }

    private static void AssertWindow(double x1, double y1, double x2, double y2)
    {
        Module1.ViewWindow w = Module1.view_window;
        Assert.Equal(x1, w.x1, 9);
        Assert.Equal(y1, w.y1, 9);
        Assert.Equal(x2, w.x2, 9);
        Assert.Equal(y2, w.y2, 9);
    }

    internal static unsafe int AddPoint(double x, double y, int sel)
    {
        // default(ent) zeroes every field not set here; add_ent returns the new entity's ID, which
        // Sel takes.
        ent e = default(ent);
        e.id_type = Module1.P_ID;
        e.sel = Module1.SEL_ALIVE | sel;
        e.level = 1;
        e.u.pt.p[0] = x;
        e.u.pt.p[1] = y;
        return Module1.add_ent(&e);
    }

    internal static unsafe int Sel(int id)
    {
        ent e;
        Module1.get_ent(id, &e);
        return e.sel;
    }
}
