// Stand-in for the C runtime's wide-string copy (wcscpy_s) and the C++ array delete (delete[])
// that ConversionUtil and msclr's marshal_context call. UTF-16 strings, one native heap
// (Marshal.AllocHGlobal/FreeHGlobal).
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Copies src with its terminator into dest of destChars characters. Returns 0, 22 (EINVAL) for
	/// a null dest or src or a zero size, or 34 (ERANGE) when src does not fit; on failure dest
	/// holds an empty string when it can.
	/// </summary>
	internal static unsafe int wcscpy_s(char* dest, ulong destChars, char* src)
	{
		if (dest == null || destChars == 0)
		{
			return 22;
		}
		if (src == null)
		{
			*dest = '\0';
			return 22;
		}
		ulong length = 0;
		while (src[length] != '\0')
		{
			length++;
		}
		if (length + 1 > destChars)
		{
			*dest = '\0';
			return 34;
		}
		for (ulong i = 0; i <= length; i++)
		{
			dest[i] = src[i];
		}
		return 0;
	}

	/// <summary>
	/// Frees an array from the native heap; null is allowed and left alone.
	/// </summary>
	internal static unsafe void delete_array(sbyte* p)
	{
		if (p != null)
		{
			Marshal.FreeHGlobal((System.IntPtr)p);
		}
	}
}
