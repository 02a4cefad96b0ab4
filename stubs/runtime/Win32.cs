// Stand-in for the Win32 functions the loader's file (Module1.Loader.cs) names: critical sections,
// the thread's last error and RaiseException.
using System;
using System.Runtime.InteropServices;

/// <summary>A Win32 critical section (40 bytes); the stand-in keeps its lock object's handle at offset 0.</summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
public struct _RTL_CRITICAL_SECTION
{
	public IntPtr LockHandle;
}

internal partial class Module1
{
	/// <summary>The last Win32 error on this thread.</summary>
	[ThreadStatic]
	private static uint lastError;

	internal static uint GetLastError()
	{
		return lastError;
	}

	/// <summary>Makes the section's lock; fails with ERROR_INVALID_PARAMETER (87) for null.</summary>
	internal static unsafe int InitializeCriticalSectionEx(_RTL_CRITICAL_SECTION* section, uint spinCount, uint flags)
	{
		if (section == null)
		{
			lastError = 87;
			return 0;
		}
		section->LockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(new object()));
		return 1;
	}

	internal static unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* section)
	{
		if (section->LockHandle != IntPtr.Zero)
		{
			GCHandle.FromIntPtr(section->LockHandle).Free();
			section->LockHandle = IntPtr.Zero;
		}
	}

	/// <summary>Raises a structured exception with the given code.</summary>
	internal static unsafe void RaiseException(uint code, uint flags, uint argumentCount, ulong* arguments)
	{
		throw new SEHException(string.Format("Exception 0x{0:X8} raised (flags {1}).", code, flags));
	}
}
