/*
 * Tests ViewManager, which reads and sets the base views of the host's planes, converts points
 * between world and construction-view coordinates, and reports or sets display flags. Entities,
 * views and the planes manager are reset before each test, so the graphics view starts as view 1.
 */
using Dorriria.Database;
using Dorriria.IO;
using Dorriria.IO.Types;
using Dorriria.Math;
using Xunit;

/// <summary>ViewManager on the host's planes manager and view table.</summary>
[Collection("Host")]
public class ViewsManagerTests
{
    public ViewsManagerTests()
    {
        Module1.ResetEntities();
        Module1.ResetViews();
        Module1.ResetPlanesManager();
    }

    [Fact]
    public void PlanesGetTheirBaseViewAndTakeANewOne()
    {
        MCView front = new MCView();
        front.ViewMatrix = new Matrix3D(new Point3D(1, 0, 0), new Point3D(0, 0, 1), new Point3D(0, -1, 0));
        front.ViewOrigin = new Point3D(0, 5, 0);
        // The uncommitted view is committed before it becomes the construction plane.
        ViewManager.CPlane = front;
        Assert.True(front.ViewID > 7);
        Assert.Equal(front.ViewID, ViewManager.CPlane.ViewID);
        // Setting the construction plane leaves the graphics view untouched.
        Assert.Equal(1, ViewManager.GraphicsView.ViewID);

        // Each plane getter returns an MCView that can be assigned to another plane.
        ViewManager.TPlane = ViewManager.CPlane;
        ViewManager.WorkCoordinateSystem = ViewManager.CPlane;
        ViewManager.GraphicsView = ViewManager.CPlane;
        Assert.Equal(front.ViewID, ViewManager.TPlane.ViewID);
        Assert.Equal(front.ViewID, ViewManager.WorkCoordinateSystem.ViewID);
        Assert.Equal(front.ViewID, ViewManager.GraphicsView.ViewID);
    }

    [Fact]
    public void CoordinatesConvertThroughTheConstructionViewAndBack()
    {
        MCView side = new MCView();
        side.ViewMatrix = new Matrix3D(new Point3D(0, 1, 0), new Point3D(0, 0, 1), new Point3D(1, 0, 0));
        side.ViewOrigin = new Point3D(10, 0, 0);
        ViewManager.CPlane = side;

        // The world point is the origin plus each view coordinate times its matrix row: 1·(0,1,0)
        // + 2·(0,0,1) + 3·(1,0,0) = (3,1,2), and adding (10,0,0) gives (13,1,2). Converting back
        // returns the input.
        Point3D world = ViewManager.ConvertToWorldCoordinates(new Point3D(1, 2, 3));
        Assert.Equal(new Point3D(13, 1, 2), world);
        Assert.Equal(new Point3D(1, 2, 3), ViewManager.ConvertToViewCoordinates(world));
    }

    [Fact]
    public unsafe void OriginReadoutRefreshAnd3DConstruction()
    {
        // The origin flags are indexed by plane type; TView reads the TPlane entry, and CView is
        // not affected by it.
        Module1.origin_display[(int)PlaneType.TPlane] = 1;
        Assert.True(ViewManager.IsOriginOn(ViewType.TView));
        Assert.False(ViewManager.IsOriginOn(ViewType.CView));

        ViewManager.CoordinateDisplay = 2;
        Assert.Equal(2, ViewManager.CoordinateDisplay);
        // Out of range, 5 reads back as 0.
        ViewManager.CoordinateDisplay = 5;
        Assert.Equal(0, ViewManager.CoordinateDisplay);

        ViewManager.RefreshPlanesManager();
        // Each refresh counts one planes-manager update.
        Assert.Equal(1, Module1.planes_manager_updates);

        *Module1.constr_view_is_3d = true;
        // The flag is read straight from the host's memory; the next line sets it back so later
        // tests start with it off.
        Assert.True(ViewManager.IsConstructionView3D());
        *Module1.constr_view_is_3d = false;
    }

    [Fact]
    public void PlaneListGivesTheChosenPlanesViewOrNullWhenCancelled()
    {
        // Queued choice 1 gives view 2, named Front.
        Module1.plane_choices.Enqueue(1);
        MCView chosen = ViewManager.SelectFromPlaneList();
        Assert.Equal(2, chosen.ViewID);
        Assert.Equal("Front", chosen.ViewName);
        // With the queue empty, the choice counts as cancelled and null comes back.
        Assert.Null(ViewManager.SelectFromPlaneList());
    }
}
