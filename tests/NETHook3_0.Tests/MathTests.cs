/*
 * Checks the vector helpers and the point, line, arc and matrix value types against results worked
 * out by hand. It also checks that these types compare equal within the host's tolerance, index
 * their parts with range checks, and print with four decimals. The tolerance is shared host state
 * in Module1, so the constructor and Dispose both reset the settings around every test. The "Host"
 * collection keeps these tests from running in parallel with other classes that touch the same
 * statics.
 */
using System;
using System.Globalization;
using Dorriria.App.Exceptions;
using Dorriria.IO;
using Dorriria.Math;
using Xunit;

/// <summary>Vector math and the math value types: indexers, equality within the host's tolerance, text, host records.</summary>
[Collection("Host")]
public class MathTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test. It clears
    /// any tolerance left behind by another test in the collection.
    /// </summary>
    public MathTests()
    {
        Module1.ResetSettings();
    }

    /// <summary>
    /// Runs after each test and undoes the tolerance that the equality test changes, so later tests
    /// see the default again.
    /// </summary>
    public void Dispose()
    {
        Module1.ResetSettings();
    }

    /// <summary>
    /// Compares points by Euclidean distance below 1e-12 instead of with ==, because == uses the
    /// host tolerance and would hide small errors. The failure message shows both points through
    /// their ToString.
    /// </summary>
    static void Near(Point3D expected, Point3D actual)
    {
        Assert.True(VectorManager.Distance(expected, actual) < 1e-12, expected + " <> " + actual);
    }

    [Fact]
    public void VectorManagerOn2DAnd3DPoints()
    {
        Point3D a = new Point3D(1, 2, 3), b = new Point3D(4, 5, 6);
        Near(new Point3D(5, 7, 9), VectorManager.Add(a, b));
        Near(new Point3D(3, 3, 3), b - a);
        // Half of (1,2,3) plus half of (4,5,6) gives (2.5,3.5,4.5).
        Near(new Point3D(2.5, 3.5, 4.5), VectorManager.LinearCombination(a, 0.5, b, 0.5));
        Near(new Point3D(-2, -4, -6), VectorManager.Scale(a, -2));
        // (3,0,4) has length 5, so its unit vector is (0.6,0,0.8).
        Near(new Point3D(0.6, 0, 0.8), VectorManager.Normalize(new Point3D(3, 0, 4)));
        // The zero vector is expected to normalise to itself rather than to a NaN result.
        Near(new Point3D(), VectorManager.Normalize(new Point3D()));
        // For two points, * is the dot product: 4+10+18 = 32.
        Assert.Equal(32, a * b);
        Assert.Equal(5, VectorManager.Length(new Point3D(3, 0, 4)));
        // b - a is (3,3,3), so the distance is sqrt(27).
        Assert.Equal(Math.Sqrt(27), VectorManager.Distance(a, b));
        // For two points, / is the cross product: x cross y gives z.
        Near(new Point3D(0, 0, 1), new Point3D(1, 0, 0) / new Point3D(0, 1, 0));
        // The axis is normalised: turning x by 90 degrees about a long z axis gives y.
        Near(new Point3D(0, 1, 0), VectorManager.Rotate(new Point3D(1, 0, 0), new Point3D(0, 0, 7), Math.PI / 2));
        // The pivot is (1,0,5), so (2,0,5) has offset (1,0,0). A quarter turn about z moves that
        // offset to (0,1,0), and adding the pivot back gives (1,1,5).
        Near(new Point3D(1, 1, 5), VectorManager.Rotate(new Point3D(2, 0, 5), new Point3D(1, 0, 5), new Point3D(0, 0, 1), Math.PI / 2));

        Point2D p = new Point2D(1, 2), q = new Point2D(3, 4);
        // Assert.Equal on Point2D uses its tolerance-based Equals, which is tested below, so the
        // 2D checks do not need Near.
        Assert.Equal(new Point2D(4, 6), p + q);
        Assert.Equal(new Point2D(2, 2), q - p);
        Assert.Equal(new Point2D(2, 3), VectorManager.LinearCombination(p, 0.5, q, 0.5));
        Assert.Equal(new Point2D(2, 4), VectorManager.Scale(p, 2));
        Assert.Equal(new Point2D(0.6, 0.8), VectorManager.Normalize(new Point2D(3, 4)));
        // Dot product: 1*3 + 2*4 = 11.
        Assert.Equal(11, p * q);
        Assert.Equal(5, VectorManager.Length(new Point2D(3, 4)));
        Assert.Equal(Math.Sqrt(8), VectorManager.Distance(p, q));
        // x1*y2 - y1*x2 = 1*1 - 0*0 = 1.
        Assert.Equal(1, VectorManager.CrossZComponent(new Point2D(1, 0), new Point2D(0, 1)));
        // The offset of (2,0) from (1,0) is (1,0). After a quarter turn it becomes (0,1), which
        // gives (1,1).
        Assert.Equal(new Point2D(1, 1), VectorManager.Rotate(new Point2D(2, 0), new Point2D(1, 0), 0, 1));
        // Angles are expected in [0, 2π): straight down gives 1.5π, not -π/2.
        Assert.Equal(1.5 * Math.PI, VectorManager.AngleRadians(new Point2D(0, -1)));
        Assert.Equal(0, VectorManager.AngleRadians(new Point2D(1e-7, 0)));
        // The results of degree and radian conversions are compared to a fixed number of decimal
        // places, not exactly.
        Assert.Equal(135, VectorManager.AngleDegrees(new Point2D(-1, 1)), 9);
        Assert.Equal(Math.PI, VectorManager.DegreesToRadians(180), 12);
        Assert.Equal(90, VectorManager.RadiansToDegrees(Math.PI / 2), 12);
    }

    [Fact]
    public void EqualityIsWithinTheLiveHostToleranceOnBothSides()
    {
        // At 0.001, an offset of 0.0005 counts as equal and an offset of 0.002 does not.
        Module1.system_tolerance = 0.001;
        Assert.True(new Point2D(1, 1) == new Point2D(1.0005, 1));
        Assert.True(new Point2D(1, 1) != new Point2D(1.002, 1));
        Assert.True(new Point3D(1, 1, 1).Equals(new Point3D(1, 1, 1.0005)));
        Assert.False(Point3D.Equals(new Point3D(1, 1, 1), new Point3D(1, 1, 1.002)));
        Point3D o = new Point3D(), x = new Point3D(1, 0, 0);
        Assert.True(new Line3D(o, x) == new Line3D(o, new Point3D(1.0005, 0, 0)));
        // Lines compare their endpoints in order, so the same segment with its ends swapped is not
        // equal.
        Assert.True(new Line3D(o, x) != new Line3D(x, o));
        Assert.True(new Line2D(new Point2D(0, 0), new Point2D(1, 0)) != new Line2D(new Point2D(1, 0), new Point2D(0, 0)));
        Assert.True(new Arc2D(new Point2D(), 5, 0, 90) == new Arc2D(new Point2D(), 5.0005, 0, 90));
        Assert.True(new Arc2D(new Point2D(), 5, 0, 90) != new Arc2D(new Point2D(), 5.002, 0, 90));
        // Start angles of 0 and 360 are compared as plain numbers, so these two arcs differ even
        // though they trace the same full circle.
        Assert.True(new Arc3D(o, 5, 0, 360) != new Arc3D(o, 5, 360, 360));
        Matrix3D m = new Matrix3D(x, new Point3D(0, 1, 0), new Point3D(0, 0, 1));
        // This assignment copies the matrix. The later != check only holds because writing to n
        // leaves m unchanged.
        Matrix3D n = m;
        // Changing a single entry by 0.0005 stays within the 0.001 tolerance.
        n[2, 2] = 1.0005;
        Assert.True(m == n);
        n[2, 2] = 1.002;
        Assert.True(m != n);
        // The tolerance is read on every comparison.
        Module1.system_tolerance = 0.01;
        Assert.True(m == n);
        // SettingsManager reads the same host field that the test writes.
        Assert.Equal(0.01, SettingsManager.SystemTolerance);
        // Null or another type is never equal.
        Assert.DoesNotContain(true, new[] { o.Equals(new Point2D()), o.Equals(null), new Point2D().Equals(o), new Point2D().Equals(null),
            new Arc2D().Equals(null), new Arc3D().Equals(o) });
    }

    [Fact]
    public void IndexersReadAndWriteAndBadIndexesThrow()
    {
        Point3D p = new Point3D(1, 2, 3);
        // The Coordinate value, cast to int, selects the third component, as the assert that
        // follows shows.
        p[(int)Coordinate.Z] = 9;
        Assert.Equal(new[] { 1.0, 2, 9 }, new[] { p[0], p[1], p[2] });
        Point2D q = new Point2D(1, 2);
        q[1] = 5;
        Assert.Equal(5, q.y);
        Line3D l = new Line3D(p, new Point3D());
        // A line's indexer returns its endpoints, so only two indexes are valid and l[2] throws
        // below.
        Assert.Equal(p, l[(int)Coordinate.First]);
        Matrix3D m = new Matrix3D();
        // A single index on the matrix writes a whole row. m[1, 2] then reads that row's third
        // value, 9.
        m[1] = p;
        Assert.Equal(9, m[1, 2]);
        // Bad indexes throw the library's InvalidArrayIndexException on both get and set. The
        // valid range is 0 to 2 for 3D types and 0 to 1 for 2D types.
        Assert.Throws<InvalidArrayIndexException>(() => p[3]);
        Assert.Throws<InvalidArrayIndexException>(() => p[-1]);
        Assert.Throws<InvalidArrayIndexException>(() => q[2]);
        Assert.Throws<InvalidArrayIndexException>(() => { q[-1] = 0; });
        Assert.Throws<InvalidArrayIndexException>(() => new Line2D()[2]);
        Assert.Throws<InvalidArrayIndexException>(() => l[2]);
        Assert.Throws<InvalidArrayIndexException>(() => m[3]);
        Assert.Throws<InvalidArrayIndexException>(() => m[0, 3]);
        Assert.Throws<InvalidArrayIndexException>(() => { m[-1, 0] = 1; });
    }

    [Fact]
    public void TextHasFourDecimals()
    {
        CultureInfo saved = CultureInfo.CurrentCulture;
        // The invariant culture fixes the decimal point as a dot. The finally block restores the
        // saved culture for the tests that follow.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            // 1.23456 rounds to 1.2346, and 2 is padded to 2.0000.
            Assert.Equal("X1.2346 Y2.0000", new Point2D(1.23456, 2).ToString());
            Assert.Equal("X1.0000 Y2.5000 Z0.0000", new Point3D(1, 2.5, 0).ToString());
            // Line and arc text spans several lines joined by Environment.NewLine, so the expected
            // strings are built with it.
            string nl = Environment.NewLine;
            Assert.Equal("ep1: X0.0000 Y0.0000 Z0.0000" + nl + "ep2: X1.0000 Y0.0000 Z0.0000", new Line3D(new Point3D(), new Point3D(1, 0, 0)).ToString());
            Assert.Equal("rad: 1.0000" + nl + "ctr: X0.0000 Y0.0000" + nl + "sa: 0.0000 ea: 360.0000", new Arc2D(new Point2D(), 1, 0, 360).ToString());
        }
        finally
        {
            CultureInfo.CurrentCulture = saved;
        }
    }
}
