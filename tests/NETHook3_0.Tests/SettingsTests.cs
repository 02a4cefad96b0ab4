/*
 * Checks that SettingsManager properties write through to the host and are read back from it, that
 * colour slots reject values outside 0 to 255, and that turning the gradient off keeps its stored
 * direction. Settings and levels are reset on construction and on disposal, and the colour table
 * is copied before each test and written back after it.
 */
using System;
using Dorriria.IO;
using Dorriria.IO.Types;
using Xunit;

/// <summary>SettingsManager on the host's settings and colour table.</summary>
[Collection("Host")]
public unsafe class SettingsTests : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so this copy is taken before any test
    /// changes the colour table.
    /// </summary>
    readonly int[] savedColors = Array.ConvertAll(Module1.colorTable, c => (int)c);

    public SettingsTests()
    {
        Module1.ResetSettings();
        Module1.ResetLevels();
    }

    public void Dispose()
    {
        // Writes back every slot by index, casting each int in the copy back to byte.
        for (int i = 0; i < savedColors.Length; i++)
            Module1.colorTable[i] = (byte)savedColors[i];
        Module1.ResetSettings();
        Module1.ResetLevels();
    }

    [Fact]
    public void SettingsReachTheHostAndAreReadLive()
    {
        // Switching units converts the tolerance, which is read live.
        SettingsManager.Metric = true;
        Assert.True(SettingsManager.Metric);
        // The tolerance follows the unit switch: 0.00005 × 25.4 = 0.00127, compared to 12 decimal
        // places.
        Assert.Equal(0.00005 * 25.4, SettingsManager.SystemTolerance, 12);

        SettingsManager.ConstructionView3D = true;
        Assert.True(SettingsManager.ConstructionView3D);
        // Setting the 3D construction flag causes exactly one status bar refresh in the host.
        Assert.Equal(1, Module1.status_bar_refreshes);
    }

    [Fact]
    public void ColourSlotsTakeOnly0To255()
    {
        SettingsManager.MainColor = 10;
        // 256 and -1 are out of range and are dropped, so the slot keeps 10.
        SettingsManager.MainColor = 256;
        SettingsManager.MainColor = -1;
        Assert.Equal(10, SettingsManager.MainColor);

        SettingsManager.PlaneColor = 7;
        SettingsManager.PlaneColor = 300;
        Assert.Equal(7, SettingsManager.PlaneColor);
    }

    [Fact]
    public void GradientOffKeepsTheDirection()
    {
        Assert.Equal(GradientOption.Off, SettingsManager.GradientBackground);
        SettingsManager.GradientBackground = GradientOption.LeftToRight;
        Assert.Equal(GradientOption.LeftToRight, SettingsManager.GradientBackground);
        SettingsManager.GradientBackground = GradientOption.Off;
        Assert.Equal(GradientOption.Off, SettingsManager.GradientBackground);
        // The direction stays in the host's gradient_direction even while Off is read back.
        Assert.Equal((short)GradientOption.LeftToRight, *Module1.gradient_direction);
    }
}
