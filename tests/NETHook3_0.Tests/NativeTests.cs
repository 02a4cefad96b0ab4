using System;
using System.Runtime.InteropServices;
using Xunit;

/// <summary>The native base in Module1.cs: the CRT-style rules.</summary>
public unsafe class NativeTests
{
    [Fact]
    public void CopySafeReturnsCodesAndZeroesDestinationOnFailure()
    {
        long src = 0x1122334455667788, dst = -1;
        Assert.Equal(0, Module1.CopySafe(&dst, 8, &src, 8));
        Assert.Equal(src, dst);
        dst = -1;
        Assert.Equal(34, Module1.CopySafe(&dst, 4, &src, 8));
        Assert.Equal(unchecked((long)0xFFFFFFFF00000000), dst);
        Assert.Equal(34, *Module1._errno());
        dst = -1;
        Assert.Equal(22, Module1.CopySafe(&dst, 8, null, 8));
        Assert.Equal(0, dst);
        Assert.Equal(22, Module1.CopySafe(null, 8, &src, 8));
        Assert.Equal(0, Module1.CopySafe(null, 0, null, 0));
    }

    [Theory]
    [InlineData(1, 0, 0)]
    [InlineData(0, -1, 1.5 * Math.PI)]
    [InlineData(1e-7, 0, 0)]
    public void SweepAngleLiesInZeroToTwoPi(double x, double y, double expected)
    {
        p_2d v;
        v.p[0] = x;
        v.p[1] = y;
        Assert.Equal(expected, Module1.SweepAngle(&v), 12);
    }

    [Fact]
    public void ThrowForHResultMapsOutOfMemoryAndOtherCodes()
    {
        Assert.Throws<OutOfMemoryException>(() => Module1.ThrowForHResult(-2147024882));
        Assert.Equal(-2147467259, Assert.Throws<COMException>(() => Module1.ThrowForHResult(-2147467259)).ErrorCode);
    }
}
