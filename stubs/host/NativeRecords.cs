// Stand-in for the CAD host's records that src/Module1.OwnersAndVectors.cs holds through owners and
// vectors: the entity block's base part, the operation extents, the entry table and the tool
// assembly. Only what the library's code needs is declared. Not the host itself: see README.

/// <summary>Base part of the host's entity record, at offset 0 of ent; the library clears all 12208 bytes.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12208)]
public unsafe struct EntityBase
{
}

/// <summary>Host record of an operation's extents, held by pointer only.</summary>
public unsafe struct OpExtentsData
{
}

/// <summary>Host entry table record; 1672 bytes, as the library's vectors step over it.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1672)]
public unsafe struct EntryTable
{
}

namespace Cnc.Tool
{
	/// <summary>Host tool assembly, held by pointer only.</summary>
	public unsafe struct TlAssembly
	{
	}
}
