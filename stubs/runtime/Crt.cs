// Stand-in for the C runtime and MFC functions the Module1 pieces call: memset, memcpy, errno,
// the invalid-parameter handler, atan2, fabs and MFC's exception throwers and string manager.
// Managed bodies: Linux has no MSVC CRT or MFC.
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	/// <summary>The calling thread's errno, one native int per thread.</summary>
	[System.ThreadStatic]
	private static int* errnoSlot;

	internal static void* memset(void* dest, int value, ulong count)
	{
		byte* bytes = (byte*)dest;
		for (ulong i = 0; i < count; i++)
		{
			bytes[i] = (byte)value;
		}
		return dest;
	}

	internal static void* memcpy(void* dest, void* src, ulong count)
	{
		System.Buffer.MemoryCopy(src, dest, count, count);
		return dest;
	}

	/// <summary>Address of the calling thread's errno.</summary>
	internal static int* _errno()
	{
		if (errnoSlot == null)
		{
			errnoSlot = (int*)Marshal.AllocHGlobal(sizeof(int));
			*errnoSlot = 0;
		}
		return errnoSlot;
	}

	/// <summary>
	/// The CRT's invalid-parameter handler. It returns, so the caller goes on to return its error
	/// code (errno is already set).
	/// </summary>
	internal static void _invalid_parameter_noinfo()
	{
	}

	internal static double atan2(double y, double x)
	{
		return System.Math.Atan2(y, x);
	}

	internal static double fabs(double x)
	{
		return System.Math.Abs(x);
	}

	internal static void AfxThrowMemoryException()
	{
		throw new System.OutOfMemoryException();
	}

	/// <summary>Throws an OLE exception carrying the HRESULT sc.</summary>
	internal static void AfxThrowOleException(int sc)
	{
		throw new COMException(null, sc);
	}

	/// <summary>The application's string manager: ATL's static one, made on first use.</summary>
	internal static ATL.IAtlStringMgr* AfxGetStringManager()
	{
		InitializeStaticStringManager();
		return (ATL.IAtlStringMgr*)StaticStringManager;
	}
}
