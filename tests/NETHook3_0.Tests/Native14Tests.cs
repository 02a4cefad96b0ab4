using System;
using Xunit;

/// <summary>The native rules of Module1.4.cs: the fixed-name copy and the byte buffer on the heap.</summary>
public unsafe class Native14Tests
{
    [Fact]
    public void CopyFixedNameReturnsWcsncpySCodes()
    {
        a.FixedNameBuffer name;
        fixed (char* tool = "Tool")
        {
            Assert.Equal(0, Module1.CopyFixedName(&name, tool, 4));
            Assert.Equal("Tool", new string(name.name));
            Assert.Equal(0, Module1.CopyFixedName(&name, tool, 2));
            Assert.Equal("To", new string(name.name));
        }
        Assert.Equal(22, Module1.CopyFixedName(&name, null, 1));
        Assert.Equal("", new string(name.name));
        fixed (char* tooLong = new string('x', 2000))
        {
            Assert.Equal(34, Module1.CopyFixedName(&name, tooLong, 2000));
            Assert.Equal("", new string(name.name));
            Assert.Equal(80, Module1.CopyFixedName(&name, tooLong, ulong.MaxValue));
            Assert.Equal(1999, new string(name.name).Length);
        }
    }

    [Fact]
    public void ByteBufferIsReservedFromTheHeapAndFreedByClear()
    {
        std.Block24_28* bytes = (std.Block24_28*)Module1.@new((ulong)sizeof(std.Block24_28));
        Assert.True(Module1.ReserveByteString(bytes, 5000));
        Assert.True(bytes->_Myfirst != null && bytes->_Mylast == bytes->_Myfirst && bytes->_Myend == bytes->_Myfirst + 5000);
        Module1.ClearByteStringWrapper(bytes);
        Assert.True(bytes->_Myfirst == null && bytes->_Mylast == null && bytes->_Myend == null);
        Assert.False(Module1.ReserveByteString(bytes, 0));
        Assert.Throws<InvalidOperationException>(() => Module1.ReserveByteString(bytes, ulong.MaxValue));
        Module1.delete(bytes);
    }
}
