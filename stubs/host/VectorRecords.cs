// Stand-in for the CAD host's records that src/Module1.HostVectors.cs holds through vectors and
// owners: the database list entry, the plane rules, the colour table manager, the tool ids and tool
// mill, the serialisable object and its archive, and the fixed name buffer. Only what the library's
// code needs is declared. Not the host itself: see README.
using System.Runtime.InteropServices;

/// <summary>Host database list entry, held by pointer only.</summary>
public unsafe struct DB_LIST_ENT
{
}

/// <summary>Host rules by which planes follow each other, held by pointer only.</summary>
public unsafe struct PlanesFollowRules
{
}

/// <summary>Host colour table manager, held by pointer only and freed by its owner.</summary>
public unsafe struct IColorTableManager
{
}

/// <summary>A host name of at most 2000 UTF-16 characters, terminator included.</summary>
public unsafe struct FixedNameBuffer
{
	public fixed char name[2000];
}

namespace Cnc.Tool
{
	/// <summary>Host tool id; 24 bytes, as the library's vectors step over it.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	public unsafe struct TlID
	{
	}

	/// <summary>Host mill tool, held by pointer only and freed by its owner.</summary>
	public unsafe struct TlToolMill
	{
	}
}

namespace CncGaf
{
	/// <summary>Host base of serialisable objects.</summary>
	public unsafe struct UtObject
	{
	}

	/// <summary>Host archive that objects serialise to.</summary>
	public unsafe struct UtArchive
	{
	}
}
