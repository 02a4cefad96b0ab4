/*
 * Tests MCView against the host's view table. New views get generated unique names, Commit stores
 * them under a new id, and Retrieve reloads the stored values. Delete refuses locked views, views
 * that serve as a plane's base or are used by an entity, and uncommitted ones. Entities and views
 * are reset before and after each test, so ids and generated names restart.
 */
using System;
using Dorriria.App.Exceptions;
using Dorriria.Database;
using Dorriria.Math;
using Dorriria.Support;
using Xunit;

/// <summary>Views in the host's view table: new, store, check, reload, delete and its refusals, cast.</summary>
[Collection("Host")]
public unsafe class ViewTests : IDisposable
{
    public ViewTests()
    {
        Module1.ResetEntities();
        Module1.ResetViews();
    }

    public void Dispose()
    {
        Module1.ResetEntities();
        Module1.ResetViews();
    }

    [Fact]
    public void NewViewGetsAUniqueNameAndIsStoredAndReloaded()
    {
        MCView view = new MCView();
        // Generated names count up with each new view, so the first is [1]; the view is not valid
        // until it is committed.
        Assert.Equal("NETHOOK VIEW [1]", view.ViewName);
        Assert.False(view.Validate());
        Matrix3D front = new Matrix3D(new Point3D(1, 0, 0), new Point3D(0, 0, 1), new Point3D(0, -1, 0));
        view.ViewMatrix = front;
        view.ViewOrigin = new Point3D(1, 2, 3);
        view.ViewComment = "front at 1,2,3";
        view.WorkOffsetNumber = 4;
        Assert.True(view.Commit());
        // The test expects the new id to be above 7 and the view number to equal the id.
        Assert.True(view.ViewID > 7);
        Assert.Equal(view.ViewID, view.ViewNumber);
        Assert.True(view.Validate());

        // Names are unique: a taken name is replaced, a long one cut to 40 characters.
        MCView other = new MCView();
        Assert.Equal("NETHOOK VIEW [2]", other.ViewName);
        // Top is the name of a stored view, so the rename is refused and the generated name stays.
        other.ViewName = "Top";
        Assert.Equal("NETHOOK VIEW [2]", other.ViewName);
        other.ViewName = new string('v', 41);
        Assert.Equal(new string('v', 40), other.ViewName);
        // None of these changes is committed, so Retrieve puts back the stored name, comment and
        // origin.
        view.ViewName = "Mine";
        view.ViewComment = "changed";
        view.ViewOrigin = new Point3D();
        Assert.True(view.Retrieve());
        Assert.Equal(new object[] { "NETHOOK VIEW [1]", "front at 1,2,3", new Point3D(1, 2, 3), front, (short)4 },
            new object[] { view.ViewName, view.ViewComment, view.ViewOrigin, view.ViewMatrix, view.WorkOffsetNumber });
        view.ViewName = "Mine";
        Assert.True(view.Commit());
        // Its own stored name is not taken for the view itself.
        view.ViewName = "Mine";
        Assert.Equal("Mine", view.ViewName);
        // Constructing with an id loads the stored view.
        MCView loaded = new MCView(view.ViewID);
        Assert.Equal("Mine", loaded.ViewName);
        Assert.Equal(front, loaded.ViewMatrix);
    }

    [Fact]
    public void DeleteRefusesLockedInUseAndPlaneViews()
    {
        // View 1 is the locked Top view and cannot be deleted.
        MCView top = new MCView(1);
        Assert.Equal("Top", top.ViewName);
        Assert.True(top.IsLockedView);
        Assert.False(top.Delete());

        MCView view = new MCView();
        // An uncommitted view has nothing to delete.
        Assert.False(view.Delete());
        view.Commit();
        Assert.False(view.IsLockedView);
        Assert.False(view.IsInUseView);

        // Being the construction plane's base view blocks deletion; the base is set back to 1
        // afterwards.
        Module1.mcp_set_base_view_id(Module1.getPlanesManager(), PlaneType.CPlane, view.ViewID);
        Assert.False(view.Delete());
        Module1.mcp_set_base_view_id(Module1.getPlanesManager(), PlaneType.CPlane, 1);

        ent arc = new ent();
        arc.id_type = Module1.A_ID;
        arc.u.arc.view = view.ViewID;
        // An arc drawn in the view makes it in use until the arc is deleted.
        int id = Module1.add_ent(&arc);
        Assert.True(view.IsInUseView);
        Assert.False(view.Delete());
        Module1.delete_ent(id);

        // Locking the view's plane record also makes it a locked view.
        Module1.GetPlane(Module1.getDorririaPlanes(), view.ViewID)->locked = true;
        Assert.True(view.IsLockedView);
        Assert.False(view.Delete());
        Module1.GetPlane(Module1.getDorririaPlanes(), view.ViewID)->locked = false;

        Assert.True(view.Delete());
        Assert.False(view.Validate());
        Assert.False(view.Delete());

        // A valid view whose host view is gone.
        MCView gone = new MCView();
        gone.Commit();
        // The host record is removed behind the object, so Delete throws IDNotFoundException
        // instead of returning false.
        Module1.DeleteView(Module1.getDorririaPlanes(), gone.ViewID, true);
        Assert.Throws<IDNotFoundException>(() => gone.Delete());
    }

    [Fact]
    public void ViewCasterAndGetViewsGiveTheStoredViews()
    {
        MCView view = new MCView();
        view.ViewName = "Mine";
        view.Commit();
        Assert.Equal("Mine", Typecaster.ViewCaster(view.ViewID).ViewName);
        // An id with no view gives null.
        Assert.Null(Typecaster.ViewCaster((short)99));
        view_ent record;
        Module1.get_view(Module1.getDorririaPlanes(), view.ViewID, &record);
        // The caster also accepts a raw view record fetched from the host.
        Assert.Equal("Mine", Typecaster.ViewCaster(&record).ViewName);
        // The table holds eight views in all once this one is committed.
        Assert.Equal(8, SearchManager.GetViews().Length);
        Assert.Equal("Mine", Assert.Single(SearchManager.GetViews(view.ViewID)).ViewName);
        Assert.Empty(SearchManager.GetViews(99));
    }
}
