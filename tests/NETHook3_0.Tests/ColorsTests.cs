using System;
using Dorriria.Support;
using Xunit;

/// <summary>The host's colour indices behind Colors, as Module1 reads and writes them.</summary>
[Collection("Host")]
public class ColorsTests : IDisposable
{
    readonly byte[] savedColors = (byte[])Module1.colorTable.Clone();

    public void Dispose()
    {
        savedColors.CopyTo(Module1.colorTable, 0);
    }

    [Fact]
    public void Indices0And255AreKeptAndOthersIgnored()
    {
        Module1.WriteColorIndex(Colors.ColorId.Select, 255);
        Assert.Equal(255, Colors.GetColorIndex(Colors.ColorId.Select));
        Module1.WriteColorIndex(Colors.ColorId.Select, 0);
        Module1.WriteColorIndex(Colors.ColorId.Select, 256);
        Module1.WriteColorIndex(Colors.ColorId.Select, -1);
        Assert.Equal(0, Module1.ReadColorIndex(Colors.ColorId.Select));
    }
}
