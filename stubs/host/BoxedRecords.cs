// Stand-in for the CAD host's records that src/Module1.BoxesAndTrees.cs owns through boxes and
// destroys or copies: the coordinate display mode, point and matrix records, the G-code element,
// the tool locator and the toolbar/tool records that start with a string or a locator. Only what
// the library's code needs is declared. Not the host itself: see README.

/// <summary>How the host shows its coordinate readout (ViewManager accepts 0, 1 and 2).</summary>
public enum CoordinateDisplayType
{
	Mode0 = 0,
	Mode1 = 1,
	Mode2 = 2
}

/// <summary>Host 3D point: x, y and z.</summary>
public unsafe struct P3D
{
	public double x, y, z;
}

/// <summary>Host 3x3 matrix, stored row by row.</summary>
public unsafe struct Matrix33
{
	public fixed double m[9];
}

/// <summary>Host NC G-code element, held in a set.</summary>
public struct NCI_GCODE
{
	public int code;
}

/// <summary>Host record with a name string at offset 0.</summary>
public unsafe struct NamedRecord
{
	public ATL.ComponentHandle m_strName;
}

/// <summary>Host toolbar key: its name string at offset 0.</summary>
public unsafe struct ScaleKey
{
	public ATL.ComponentHandle m_strName;
}

/// <summary>Host toolbar record: its key at offset 0.</summary>
public unsafe struct PlaneHandle
{
	public ScaleKey m_key;
}

/// <summary>Host tool record header: the tool's locator at offset 0.</summary>
public unsafe struct FrameHeader
{
	public Cnc.Tool.TlLocator m_locator;
}

/// <summary>Host tool record: its header at offset 0.</summary>
public unsafe struct PlaneRecordLarge
{
	public FrameHeader m_header;
}

namespace Cnc.Tool
{
	/// <summary>Where a tool comes from: the library path string at offset 0.</summary>
	public unsafe struct TlLocator
	{
		public ATL.ComponentHandle m_path;
	}
}
