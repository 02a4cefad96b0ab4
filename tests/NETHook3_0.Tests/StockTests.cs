/*
 * Tests MillStock, which reads and writes a machine group's stock record in the host and sizes the
 * stock from entities, points, toolpath extents or an STL file. The constructor clears entities,
 * views, operations, active points, stock records and body extents, sets the machine name and
 * resets groups, so each test starts with group 1 as the machine group and a default stock record.
 * Each sizing call replaces the shape, size and origin, and it places the origin according to the
 * StockOriginLocation already stored, so a test changes that location with SetStockData before
 * sizing. Group ids that do not belong to a machine group give null or false.
 */
using System;
using Dorriria.BasicGeometry;
using Dorriria.Database;
using Dorriria.Math;
using Dorriria.Support;
using Dorriria.Support.Types;
using Xunit;

/// <summary>MillStock on the host's stock records, entities and operations.</summary>
[Collection("Host")]
public class StockTests
{
    public StockTests()
    {
        Module1.ResetEntities();
        Module1.ResetViews();
        Module1.Operations.Clear();
        Module1.ActivePoints.Clear();
        Module1.Stocks.Clear();
        Module1.BodyExtents.Clear();
        Module1.ActiveMachineName = "MillDefault";
        Module1.ResetGroups();
    }

    /// <summary>
    /// Builds the host's point struct; its p member is indexed as a raw array, which is why the
    /// method is unsafe.
    /// </summary>
    private static unsafe p_3d P(double x, double y, double z)
    {
        p_3d p;
        p.p[0] = x;
        p.p[1] = y;
        p.p[2] = z;
        return p;
    }

    private static unsafe int AddEnt(int kind, p_3d pt)
    {
        // Entities are stored alive with only their point set; the kind decides which stock-sizing
        // call counts them.
        ent e = new ent { id_type = kind, sel = Module1.SEL_ALIVE };
        e.u.pt = pt;
        return Module1.add_ent(&e);
    }

    [Fact]
    public void StockDataRoundTripsEveryField()
    {
        MillStockData data = MillStock.GetStockData();
        // A fresh record names the Top plane.
        Assert.Equal("Top", data.StockPlaneName);
        // With no plane ID, the plane name gives the plane.
        data.StockPlaneID = 0;
        data.StockPlaneName = "Front";
        data.StockShape = StockShapes.Cylinder;
        data.FitScreenToStock = data.DisplayStock = data.SolidStock = data.CenterOnAxis = true;
        data.StockSize = new Point3D(1, 2, 3);
        data.StockOrigin = new Point3D(4, 5, 6);
        data.CylinderAxis = CylindricalAxis.Y;
        data.CylinderDiameter = 7;
        data.CylinderHeight = 8;
        data.StlFilename = "part.stl";
        data.LineStyle = 2;
        data.StockColor = 9;
        data.StockOriginLocation = StockOriginPosition.OriginUpperRight;
        data.SolidOrMeshEntID = 11;
        data.StockLines.Add(new Line3D(new Point3D(0, 0, 0), new Point3D(1, 0, 0)));
        data.StockArcs.Add(new Arc3D(new Point3D(1, 1, 0), 2, 0, 90));
        // SetStockData with no group argument writes the same record that GetStockData(1) reads,
        // group 1.
        Assert.True(MillStock.SetStockData(data));

        MillStockData read = MillStock.GetStockData(1);
        // Reading back gives plane ID 2, the view named Front. The literal types (short for
        // LineStyle, byte for StockColor) match the properties, so Equal compares like with like,
        // and the order must match the second array.
        Assert.Equal(new object[] { 2, "Front", StockShapes.Cylinder, true, true, true, true, new Point3D(1, 2, 3), new Point3D(4, 5, 6),
            CylindricalAxis.Y, 7.0, 8.0, "part.stl", (short)2, (byte)9, StockOriginPosition.OriginUpperRight, 11 },
            new object[] { read.StockPlaneID, read.StockPlaneName, read.StockShape, read.FitScreenToStock, read.DisplayStock, read.SolidStock, read.CenterOnAxis,
            read.StockSize, read.StockOrigin, read.CylinderAxis, read.CylinderDiameter, read.CylinderHeight, read.StlFilename, read.LineStyle,
            read.StockColor, read.StockOriginLocation, read.SolidOrMeshEntID });
        // The line and arc lists come back element by element.
        Assert.Equal(data.StockLines, read.StockLines);
        Assert.Equal(data.StockArcs, read.StockArcs);

        // A plane that names no view throws; only machine groups have stock.
        read.StockPlaneID = 0;
        read.StockPlaneName = "Nothing";
        // An unknown plane name with ID 0 throws ArgumentException rather than returning false.
        Assert.Throws<ArgumentException>(() => MillStock.SetStockData(read));
        Group child = GroupManager.NewGroup(GroupManager.GetActiveMachineGroup());
        // A child of the machine group has no stock record, and a write to group 99 returns false.
        Assert.Null(MillStock.GetStockData(child.ID));
        Assert.False(MillStock.SetStockData(data, 99));
    }

    [Fact]
    public void StockFromEntities()
    {
        int solid = AddEnt(Module1.SOLID_ID, P(0, 0, 0));
        // BodyExtents gives the solid's box as its minimum and maximum corners, here x 0..4, y
        // 0..2 and z -1..0.
        Module1.BodyExtents[solid] = new[] { P(0, 0, -1), P(4, 2, 0) };
        Assert.True(MillStock.SetToEntity(new SolidGeometry(solid)));
        MillStockData data = MillStock.GetStockData();
        Assert.Equal(StockShapes.Solid, data.StockShape);
        Assert.Equal(solid, data.SolidOrMeshEntID);
        // Only stored solids and meshes.
        Assert.False(MillStock.SetToEntity(new PointGeometry(1, 2, 3)));
        // Id 99 has no entity, so it is refused like the point above.
        Assert.False(MillStock.SetToEntity(new SolidGeometry(99)));

        // A box around all entities of the type; the origin sits on the top face as set.
        Assert.True(MillStock.SetToAllSolids());
        data = MillStock.GetStockData();
        Assert.Equal(StockShapes.Rectangle, data.StockShape);
        // The box of the one solid gives size (4, 2, 1), with the origin at the centre of the top
        // face, (2, 1, 0).
        Assert.Equal(new Point3D(4, 2, 1), data.StockSize);
        Assert.Equal(new Point3D(2, 1, 0), data.StockOrigin);
        // No surfaces exist, so there is no box and false comes back.
        Assert.False(MillStock.SetToAllSurfaces());
        AddEnt(Module1.P_ID, P(10, 0, 5));
        data.StockOriginLocation = StockOriginPosition.OriginLowerLeft;
        MillStock.SetStockData(data);
        Assert.True(MillStock.SetToAllEntities());
        data = MillStock.GetStockData();
        // All entities now span x 0..10, y 0..2 and z -1..5, giving size (10, 2, 6). With
        // OriginLowerLeft, the origin is the lower-left corner of the top face, (0, 0, 5).
        Assert.Equal(new Point3D(10, 2, 6), data.StockSize);
        Assert.Equal(new Point3D(0, 0, 5), data.StockOrigin);
    }

    [Fact]
    public unsafe void StockFromPointsToolpathsAndFiles()
    {
        Assert.True(MillStock.SetToTwoPoints(new Point3D(2, 2, 0), new Point3D(0, 0, -1)));
        MillStockData data = MillStock.GetStockData();
        // Corners (2, 2, 0) and (0, 0, -1) give size (2, 2, 1) and a top-centre origin of (1, 1,
        // 0).
        Assert.Equal(new Point3D(2, 2, 1), data.StockSize);
        Assert.Equal(new Point3D(1, 1, 0), data.StockOrigin);
        // The expected values are a diameter of 6 from the Point2D's x of 3, a height of 5 from
        // its y, and the first point as the origin.
        Assert.True(MillStock.SetToCylindricalBoundingBox(new Point3D(1, 1, 1), new Point3D(0, 0, -2), new Point2D(3, 5)));
        data = MillStock.GetStockData();
        Assert.Equal(new object[] { StockShapes.Cylinder, CylindricalAxis.Z, 6.0, 5.0, new Point3D(1, 1, 1) },
            new object[] { data.StockShape, data.CylinderAxis, data.CylinderDiameter, data.CylinderHeight, data.StockOrigin });

        // The NCI extents are those of the machine group's toolpaths.
        Assert.False(MillStock.SetToNciExtents());
        // With no operation there were no toolpath extents, so the call above returned false; this
        // drill operation supplies them.
        operation op = new operation { opcode = TP_OPCODE.TP_DRILL_OP };
        Module1.ActivePoints.Add(P(1, 1, 0));
        Module1.ActivePoints.Add(P(3, 4, -2));
        // The operation takes the queued active points; their box, (1, 1, 0) to (3, 4, -2), gives
        // size (2, 3, 2).
        Module1.op_set_active_points(Module1.op_add(&op));
        Assert.True(MillStock.SetToNciExtents());
        Assert.Equal(new Point3D(2, 3, 2), MillStock.GetStockData().StockSize);

        // A machine group other than the current one gets the file and the unselect.
        GroupManager.NewGroup("Other");
        // After NewGroup the current machine group is the new one, so group 1 is addressed by id
        // and the calls without an argument read the new group.
        Assert.True(MillStock.SetToStlFile("part.stl", 1));
        Assert.Equal(StockShapes.StlFile, MillStock.GetStockData(1).StockShape);
        Assert.Equal("part.stl", MillStock.GetStockData(1).StlFilename);
        Assert.Equal("", MillStock.GetStockData().StlFilename);
        // A blank filename turns the shape back to Rectangle.
        Assert.True(MillStock.SetToStlFile(" ", 1));
        Assert.Equal(StockShapes.Rectangle, MillStock.GetStockData(1).StockShape);
        Assert.True(MillStock.SetToTwoPoints(new Point3D(0, 0, 0), new Point3D(1, 1, 1)));
        // UnselectAll on group 1 zeroes its size, while the current group keeps the (1, 1, 1) just
        // set.
        Assert.True(MillStock.UnselectAll(1));
        Assert.Equal(new Point3D(0, 0, 0), MillStock.GetStockData(1).StockSize);
        Assert.Equal(new Point3D(1, 1, 1), MillStock.GetStockData().StockSize);
        // Group 99 does not exist, so both calls return false.
        Assert.False(MillStock.SetToStlFile("part.stl", 99));
        Assert.False(MillStock.UnselectAll(99));
    }
}
