// Stand-in for the C runtime's wide-string copy (wcscpy_s) and the C++ array delete (delete[])
// that ConversionUtil and msclr's marshal_context call. UTF-16 strings, one native heap
// (Marshal.AllocHGlobal/FreeHGlobal).

internal partial class Module1
{
	/// <summary>
	/// Copies src with its terminator into dest of destChars characters. Returns 0, 22 (EINVAL) for
	/// a null dest or src or a zero size, or 34 (ERANGE) when src does not fit; on failure dest
	/// holds an empty string when it can.
	/// </summary>
	internal static unsafe int wcscpy_s(char* dest, ulong destChars, char* src)
	{
		// wcsncpy_s (CopyWideString in Module1.HostVectors.cs) with no count limit, which is not
		// _TRUNCATE.
		return CopyWideString(dest, destChars, src, ulong.MaxValue - 1);
	}

	/// <summary>
	/// Frees an array from the native heap through delete; null is allowed and left alone.
	/// </summary>
	internal static unsafe void delete_array(sbyte* p)
	{
		delete(p);
	}
}
