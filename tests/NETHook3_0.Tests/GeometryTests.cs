/*
 * Tests create geometry objects, commit them into Module1.entities under their entity ids, and
 * read them back through new objects loaded by id or through Typecaster. The constructor and
 * Dispose both reset entities, views, settings and levels, so each Fact starts with an empty
 * database and leaves one behind. Dispose also writes back the main colour captured when the
 * instance was made. Near compares positions to 1e-9; Stored reloads any entity's position through
 * a PointGeometry built from its id. Transforms move the stored entity in place, while the copy
 * methods add new entities and leave the original where it is.
 */
using System;
using Dorriria.App.Exceptions;
using Dorriria.BasicGeometry;
using Dorriria.Curves;
using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.IO;
using Dorriria.Math;
using Dorriria.Support;
using Xunit;

/// <summary>Geometry in the host's entity database: create, store, check, reload, delete, transform, cast; the search masks.</summary>
[Collection("Host")]
public unsafe class GeometryTests : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so this holds the colour from before
    /// this test's reset.
    /// </summary>
    readonly int savedColor = SettingsManager.MainColor;

    public GeometryTests()
    {
        Module1.ResetEntities();
        Module1.ResetViews();
        Module1.ResetSettings();
        Module1.ResetLevels();
    }

    public void Dispose()
    {
        SettingsManager.MainColor = savedColor;
        Module1.ResetEntities();
        Module1.ResetViews();
        Module1.ResetSettings();
        Module1.ResetLevels();
    }

    static void Near(Point3D expected, Point3D actual)
    {
        Assert.True(VectorManager.Distance(expected, actual) < 1e-9, expected + " <> " + actual);
    }

    /// <summary>
    /// Reading through a new object checks what is in the database, not the fields of the object
    /// that was transformed.
    /// </summary>
    static Point3D Stored(Geometry g)
    {
        return new PointGeometry(g.GetEntityID()).Data;
    }

    [Fact]
    public void PointStartsFromHostDefaultsCommitsRetrievesAndDeletes()
    {
        // A new point takes colour, level, width, line, pen and point style from these host
        // defaults; width reads back as the double 2.0 and pen style as a short.
        SettingsManager.MainColor = 9;
        SettingsManager.MainLevel = 5;
        Module1.main_line_width = 2;
        Module1.main_line_style = (int)LineStyleType.Center;
        Module1.main_pen_style = 3;
        Module1.main_point_style = (int)PointStyleType.Circle;
        PointGeometry point = new PointGeometry(1, 2, 3);
        Assert.Equal(new object[] { 9, 5, 2.0, LineStyleType.Center, (short)3, PointStyleType.Circle },
            new object[] { point.Color, point.Level, point.LineWidth, point.LineStyle, point.PenStyle, point.PointStyle });
        // An uncommitted point has id -1, so validate, retrieve and delete all fail.
        Assert.Equal(-1, point.GetEntityID());
        Assert.False(point.Validate());
        Assert.False(point.Retrieve());
        Assert.False(point.Delete());

        // The first commit assigns a positive entity id, and the geometry id equals it.
        Assert.True(point.Commit());
        int id = point.GetEntityID();
        Assert.True(id > 0);
        Assert.Equal(id, point.GetGeometryID());
        Assert.True(point.Validate());

        // A second commit updates the same entity.
        point.Color = 4; point.Level = 7; point.LineWidth = 3; point.LineStyle = LineStyleType.Hidden;
        point.PenStyle = 1; point.PointStyle = PointStyleType.X; point.Selected = true; point.Blanked = true;
        point.Data = new Point3D(4, 5, 6);
        Assert.True(point.Commit());
        Assert.Equal(id, point.GetEntityID());
        Assert.Single(Module1.entities);
        // Setting both flags makes the stored selection word hold the alive, selected and blanked
        // bits together.
        Assert.Equal(Module1.SEL_ALIVE | Module1.SEL_SELECTED | Module1.SEL_BLANKED, ((ent*)Module1.entities[id])->sel);

        // Every field is overwritten before Retrieve, so the asserted values can only come from
        // the stored entity.
        point.Color = 0; point.Level = 0; point.LineWidth = 0; point.LineStyle = LineStyleType.Solid;
        point.PenStyle = 0; point.PointStyle = PointStyleType.Star; point.Selected = false; point.Blanked = false;
        point.Data = new Point3D();
        Assert.True(point.Retrieve());
        Assert.Equal(new object[] { 4, 7, 3.0, LineStyleType.Hidden, (short)1, PointStyleType.X, true, true, new Point3D(4, 5, 6) },
            new object[] { point.Color, point.Level, point.LineWidth, point.LineStyle, point.PenStyle, point.PointStyle, point.Selected, point.Blanked, point.Data });

        // Loaded before the delete, so it still holds (4, 5, 6) afterwards.
        PointGeometry stale = new PointGeometry(id);
        Assert.True(point.Delete());
        Assert.False(point.Validate());
        Assert.Empty(Module1.entities);
        // An object whose entity is gone loads nothing.
        Assert.False(stale.Retrieve());
        Assert.Equal(new Point3D(4, 5, 6), stale.Data);
        // After delete the object returns to the uncommitted state: id -1, geometry id 0, and a
        // second delete fails.
        Assert.Equal(-1, point.GetEntityID());
        Assert.Equal(0, point.GetGeometryID());
        Assert.False(point.Delete());
    }

    [Fact]
    public void TransformsMoveTheStoredPointOrStoreACopy()
    {
        // Top is view 1 and Front is view 2.
        MCView top = new MCView(1), front = new MCView(2);
        PointGeometry point = new PointGeometry(1, 0, 0);
        // Not stored: nothing to transform.
        Assert.False(point.Translate(new Point3D(), new Point3D(1, 1, 1), top, top));
        Assert.Null(point.CopyAndRotate(new Point3D(), 90, top));
        point.Commit();

        // To is taken in the Front view: its Y is world Z.
        Assert.True(point.Translate(new Point3D(), new Point3D(1, 2, 0), top, front));
        // In Front, (1, 2, 0) is world (1, 0, 2); added to (1, 0, 0) this gives (2, 0, 2).
        Near(new Point3D(2, 0, 2), Stored(point));
        Assert.True(point.Rotate(new Point3D(1, 0, 0), 90, top));
        // About (1, 0, 0), the offset (1, 0) turns 90 degrees to (0, 1), giving (1, 1, 2);
        // mirroring in the Y axis negates X to (-1, 1, 2), and scaling by 2 from the origin gives
        // (-2, 2, 4).
        Near(new Point3D(1, 1, 2), Stored(point));
        bool mirrored = point.Mirror(new Line3D(new Point3D(), new Point3D(0, 1, 0)), top);
        Assert.True(mirrored);
        Near(new Point3D(-1, 1, 2), Stored(point));
        Assert.True(point.Scale(new Point3D(), 2));
        Near(new Point3D(-2, 2, 4), Stored(point));

        // Copies are new entities; the original stays where it is.
        Geometry copy = point.CopyAndTranslate(new Point3D(), new Point3D(0, 0, 1), top, top);
        Geometry scaled = point.ScaleAndCopy(new Point3D(), 0.5);
        Geometry turned = point.CopyAndRotate(new Point3D(), 180, top);
        Geometry mirror = point.CopyAndMirror(new Line3D(new Point3D(), new Point3D(1, 0, 0)), top);
        // The original plus four copies: +Z gives (-2, 2, 5), half scale (-1, 1, 2), 180 degrees
        // in Top (2, -2, 4), and mirroring in the X axis negates Y to (-2, -2, 4).
        Assert.Equal(5, Module1.entities.Count);
        Near(new Point3D(-2, 2, 4), Stored(point));
        Near(new Point3D(-2, 2, 5), Stored(copy));
        Near(new Point3D(-1, 1, 2), Stored(scaled));
        Near(new Point3D(2, -2, 4), Stored(turned));
        Near(new Point3D(-2, -2, 4), Stored(mirror));
    }

    [Fact]
    public void AssociativePointCommitsItsEntityAndKeepsItsId()
    {
        PointGeometry point = new PointGeometry(1, 2, 3);
        // An associative point made from an uncommitted point commits it, so its entity id is
        // positive and matches the point's.
        AssociativePoint linked = new AssociativePoint(point);
        Assert.True(linked.AssociativeEntityId > 0);
        Assert.Equal(point.GetEntityID(), linked.AssociativeEntityId);
        Assert.Equal(new Point3D(1, 2, 3), linked.PointPosition);
        Assert.Equal(AssociativePoint.PointEntryCode.Point, linked.PointEntryCodeType);
        // Without an entity the id is 0 and the given position is kept.
        AssociativePoint none = new AssociativePoint(null, AssociativePoint.PointEntryCode.MidPoint, new Point3D(4, 5, 6));
        Assert.Equal(0, none.AssociativeEntityId);
        Assert.Equal(new Point3D(4, 5, 6), none.PointPosition);
    }

    [Fact]
    public void SolidsAndMeshesLoadedByIdCarryTheHostData()
    {
        // Raw entities are added with add_ent so the loaded classes can be checked against fields
        // set directly.
        ent solid = new ent();
        solid.id_type = Module1.SOLID_ID;
        solid.u.solid.base_pt.p[0] = 5;
        solid.u.solid.z_axis.p[2] = 1;
        fixed (char* name = "Body 1")
            Module1.wcscpy_s(solid.u.solid.name, 64, name);
        int solidId = Module1.add_ent(&solid);
        ent mesh = new ent();
        mesh.id_type = Module1.MESH_ID;
        mesh.u.mesh.mesh_type = 3;
        mesh.u.mesh.max_pt.p[1] = 2;
        mesh.u.mesh.min_max_valid = true;
        mesh.u.mesh.render_flags = 1036;
        int meshId = Module1.add_ent(&mesh);

        SolidGeometry body = new SolidGeometry(solidId);
        Assert.Equal(solidId, body.GetEntityID());
        Assert.Equal(new Point3D(5, 0, 0), body.BasePoint);
        Assert.Equal(new Point3D(0, 0, 1), body.ZAxisVector);
        Assert.Equal("Body 1", body.Name);
        MeshGeometry faces = new MeshGeometry(meshId);
        Assert.Equal(new object[] { (short)3, new Point3D(0, 2, 0), true, (ushort)1036 },
            new object[] { faces.MeshType, faces.MaxPt, faces.MinMaxIsValid, faces.RenderFlags });
        // No entity has id 99, so the loaded mesh does not validate.
        Assert.False(new MeshGeometry(99).Validate());
        // Read-only kinds keep their data when committed; a loaded one that no longer exists cannot be added.
        body.Color = 12;
        // Commit writes the changed colour but keeps the stored base point of 5.
        Assert.True(body.Commit());
        Assert.Equal(12, ((ent*)Module1.entities[solidId])->color);
        Assert.Equal(5, ((ent*)Module1.entities[solidId])->u.solid.base_pt.p[0]);
        Module1.delete_ent(solidId);
        // Once the entity is deleted, a loaded object cannot be committed again.
        Assert.False(body.Commit());
    }

    [Fact]
    public void SurfacesLoadedByIdCarryTheHostData()
    {
        ent surf = new ent();
        surf.id_type = Module1.SURF_ID;
        surf.sel = Module1.SEL_ALIVE;
        surf.u.surf.density = 4;
        surf.u.surf.v_closed = true;
        surf.u.surf.bad_high_u = true;
        surf.u.surf.max_v = 2.5;
        surf.u.surf.max_pt.p[2] = 7;
        surf.u.surf.max_curv_low = 0.25;
        surf.u.surf.check_info = 3;
        surf.u.surf.center.p[0] = 1;
        int surfId = Module1.add_ent(&surf);

        // SEL_ALIVE is set so the search finds the surface; it comes back as the NURBS subclass.
        SurfaceGeometry found = Assert.Single(SearchManager.GetSurfaceGeometry());
        Assert.IsType<NURBSSurfaceGeometry>(found);
        Assert.Equal(surfId, found.GetEntityID());
        // Fields left unset read as defaults: U not closed, bad low U false and MaxX 0; MaxZ is
        // the z of max_pt, 7.
        Assert.Equal(new object[] { (byte)4, false, true, true, false, 2.5, 7.0, 0.0, 0.25, (short)3, new Point3D(1, 0, 0) },
            new object[] { found.SurfaceDensity, found.IsUClosed, found.IsVClosed, found.IsBadHighU, found.IsBadLowU, found.MaxV,
                found.MaxZ, found.MaxX, found.MaxCurvatureLow, found.CheckSurfaceInfo, found.Center });
        Assert.Equal(7.0, ((SurfaceGeometry)Typecaster.GeometryCaster(Module1.entities[surfId])).MaxZ);
    }

    [Fact]
    public void MasksGiveTheHostBitWords()
    {
        // The exact words the host receives for each mask are pinned here.
        Assert.Equal(0x11018F, new GeometryMask(true).BitValue());
        Assert.Equal(0x102, new GeometryMask(false, true, false, false, false, true, false, false).BitValue());
        Assert.Equal(0x01, new SelectionMask(true).BitValue());
        Assert.Equal(0x104, new SelectionMask(false, true, true).BitValue());
        Assert.Equal(0x0A, new GroupSelectionMask(true).BitValue());
        Assert.Equal(0x02, new GroupSelectionMask(true, false).BitValue());
        // Omitted constructor arguments give the same mask as passing false for them.
        Assert.True(new SelectionMask(true) == new SelectionMask(true, false, false));
    }

    [Fact]
    public void ArcEndPointsFollowItsView()
    {
        // Centre (1, 1, 0) with radius 2: angle 0 ends at (3, 1, 0) and angle 90 at (1, 3, 0).
        ArcGeometry flat = new ArcGeometry(new MCView(1), new Point3D(1, 1, 0), 2, 0, 90);
        Near(new Point3D(3, 1, 0), flat.EndPoint1);
        Near(new Point3D(1, 3, 0), flat.EndPoint2);
        // In the Front view the arc's Y axis is world Z.
        ArcGeometry front = new ArcGeometry((short)2, new Point3D(), 1, 90, 180);
        Assert.Equal(2, front.ViewNumber);
        Near(new Point3D(0, 0, 1), front.EndPoint1);
        Near(new Point3D(-1, 0, 0), front.EndPoint2);
    }

    [Fact]
    public void ArcViewFallsBackToTheToolPlane()
    {
        // The tool plane's base view is set to 3, the fallback used below.
        Module1.mcp_set_base_view_id(Module1.GetSystemPlanes(), PlaneType.TPlane, 3);
        // A null view, an unknown view number, an unknown entity id and the default constructor
        // all fall back to view 3.
        Assert.Equal(3, new ArcGeometry(null, new Point3D(), 1, 0, 90).ViewNumber);
        Assert.Equal(3, new ArcGeometry((short)99, new Point3D(), 1, 0, 90).ViewNumber);
        Assert.Equal(3, new ArcGeometry(99).View.ViewNumber);
        ArcGeometry arc = new ArcGeometry();
        Assert.Equal(3, arc.ViewNumber);
        Assert.Equal(3, arc.View.ViewNumber);
        // A new view is committed as it is bound; the number follows the view.
        MCView view = new MCView();
        arc.View = view;
        Assert.True(view.Validate());
        Assert.Equal(view.ViewNumber, arc.ViewNumber);
        arc.ViewNumber = 2;
        // Setting the number rebinds the view, and 2 is Front.
        Assert.Equal("Front", arc.View.ViewName);
        arc.View = null;
        // Clearing the view returns the number to the tool-plane view.
        Assert.Equal(3, arc.ViewNumber);
    }

    [Fact]
    public void ArcsAreStoredCastAndTransformed()
    {
        ArcGeometry arc = new ArcGeometry(new MCView(1), new Point3D(1, 0, 0), 2, 0, 90);
        Assert.True(arc.Commit());
        ArcGeometry stored = (ArcGeometry)Typecaster.GeometryCaster(Module1.entities[arc.GetEntityID()]);
        Assert.Equal(arc.Data, stored.Data);
        Assert.Equal(1, stored.ViewNumber);

        // Turning 90 degrees about the origin moves the centre (1, 0, 0) to (0, 1, 0) and the
        // angles 0..90 to 90..180.
        Assert.True(arc.Rotate(new Point3D(), 90, new MCView(1)));
        ArcGeometry turned = new ArcGeometry(arc.GetEntityID());
        Assert.Equal(new Arc3D(new Point3D(0, 1, 0), 2, 90, 180), turned.Data);
        // A reflection turns the arc's direction round: 90..180 about the Y axis is 0..90.
        Assert.True(arc.Mirror(new Line3D(new Point3D(), new Point3D(0, 1, 0)), new MCView(1)));
        Assert.Equal(new Arc3D(new Point3D(0, 1, 0), 2, 0, 90), new ArcGeometry(arc.GetEntityID()).Data);
        // Scaling by 2 from the origin doubles the centre to (0, 2, 0) and the radius to 4; the
        // original arc stays unchanged.
        ArcGeometry big = (ArcGeometry)arc.ScaleAndCopy(new Point3D(), 2);
        Assert.Equal(new Arc3D(new Point3D(0, 2, 0), 4, 0, 90), new ArcGeometry(big.GetEntityID()).Data);
        Assert.Equal(new Arc3D(new Point3D(0, 1, 0), 2, 0, 90), new ArcGeometry(arc.GetEntityID()).Data);
        // A move of +5 in Z shifts only the centre, to (0, 1, 5).
        Assert.True(arc.Translate(new Point3D(), new Point3D(0, 0, 5), new MCView(1), new MCView(1)));
        Assert.Equal(new Point3D(0, 1, 5), new ArcGeometry(arc.GetEntityID()).Data.CenterPoint);
        // Turning about an axis that tips the arc out of its view's planes fails.
        Assert.False(arc.Rotate(new Point3D(), 90, new MCView(2)));
        // The mirror in view 7 gives no copy.
        Assert.Null(arc.CopyAndMirror(new Line3D(new Point3D(), new Point3D(1, 0, 0)), new MCView(7)));
    }

    [Fact]
    public void GeometryCasterGivesTheSubclassOfTheEntityKind()
    {
        PointGeometry point = new PointGeometry(1, 2, 3);
        point.Commit();
        ArcGeometry arc = new ArcGeometry();
        arc.Commit();
        ent solid = new ent(), line = new ent();
        solid.id_type = Module1.SOLID_ID;
        line.id_type = Module1.L_ID;
        int solidId = Module1.add_ent(&solid), lineId = Module1.add_ent(&line);
        Assert.Equal(new Point3D(1, 2, 3), ((PointGeometry)Typecaster.GeometryCaster(Module1.entities[point.GetEntityID()])).Data);
        Assert.Equal(arc.Data, ((ArcGeometry)Typecaster.GeometryCaster(Module1.entities[arc.GetEntityID()])).Data);
        // A solid comes back as a geometry with the same entity id.
        Assert.Equal(solidId, Typecaster.GeometryCaster(Module1.entities[solidId]).GetEntityID());
        // A kind the API has no class for.
        Assert.Null(Typecaster.GeometryCaster(Module1.entities[lineId]));
        // The second argument true makes an unsupported kind throw TypeCasterException instead of
        // yielding null.
        Assert.Throws<TypeCasterException>(() => Typecaster.GeometryCaster(Module1.entities[lineId], true));
    }
}
