// Stand-in for MFC's CDWordArray as src/Module1.HostVectors.cs reads it: the pointer to its
// elements.

/// <summary>MFC array of 32-bit values.</summary>
public unsafe struct CDWordArray
{
	public uint* m_pData;
}
