// Stand-in for the COM support class _bstr_t (comutil.h): a pointer to a shared, reference-counted
// Data_t that holds the BSTR and, once asked for, its narrow copy.

/// <summary>COM string wrapper: the shared data block at offset 0 (8 bytes).</summary>
public unsafe struct _bstr_t
{
	public Data_t* m_Data;

	/// <summary>The shared data block: BSTR, narrow copy, reference count (24 bytes).</summary>
	public unsafe struct Data_t
	{
		public char* m_wstr;
		public sbyte* m_str;
		public uint m_RefCount;
	}
}
