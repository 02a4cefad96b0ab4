// Stand-in for the COM, ATL and MFC pieces the loader's file (Module1.Loader.cs) names: COM
// apartment start and end, BSTRs (length-prefixed UTF-16 on the native heap), VARIANTs, ATL's smart
// pointers, handles and string manager, MFC's CObject, and _com_issue_error. There is no COM under
// Mono on Linux, so these are managed bodies working on the given memory.
using System;
using System.Runtime.InteropServices;

namespace ATL
{
	/// <summary>CComPtr&lt;IZoneIdentifier&gt;, its CComPtrBase and what its operator-&gt; returns.</summary>
	public unsafe struct ZoneIdentifierPtr { public void* p; }
	public unsafe struct ZoneIdentifierPtrBase { public void* p; }
	public unsafe struct ZoneIdentifierNoAddRef { public void* p; }

	/// <summary>CComPtr-like holders of one interface pointer.</summary>
	public unsafe struct AtlImHandle { public void* p; }
	public unsafe struct AtlIoHandle { public void* p; }
	public unsafe struct AtlIpHandle { public void* p; }
	public unsafe struct AtlIqHandle { public void* p; }

	/// <summary>8-byte values assigned from another of their kind.</summary>
	public struct AtlJzHandle { public long value; }
	public struct AtlTcHandle { public long value; }
	public struct AtlKaHandle { public long value; }
	public struct AtlKbHandle { public long value; }
	public struct AtlTaHandle { public long value; }

	/// <summary>A critical section (40 bytes, an _RTL_CRITICAL_SECTION).</summary>
	[StructLayout(LayoutKind.Sequential, Size = 40)]
	public struct CComCriticalSection { }

	/// <summary>CComBSTR: the BSTR at offset 0.</summary>
	public unsafe struct ComBstrWrapper { public char* m_str; }

	/// <summary>CComVariant: a VARIANT.</summary>
	public struct CComVariant { public tagVARIANT v; }

	public struct IAtlStringMgr { }
	public unsafe struct CNilStringData { public IAtlStringMgr* pStringMgr; }
	public struct CAtlStringMgr { }
	public struct CFileTimeSpan { public long m_nSpan; }
	public unsafe struct CHandle { public void* m_h; }
	public struct CAtlReleaseManagedClassFactories { }

	namespace ATLImplementationDetails
	{
		public struct CAtlStringMgrStaticInitializer { }
	}
}

/// <summary>A COM VARIANT (24 bytes): the type at offset 0, the value at offset 8.</summary>
[StructLayout(LayoutKind.Explicit, Size = 24)]
public unsafe struct tagVARIANT
{
	[FieldOffset(0)] public ushort vt;
	[FieldOffset(8)] public char* bstrVal;
	[FieldOffset(8)] public int scode;
}

/// <summary>The COM support class _variant_t: a VARIANT.</summary>
public struct _variant_t { public tagVARIANT v; }

/// <summary>The IZoneIdentifier COM interface: its function table.</summary>
public unsafe struct IZoneIdentifier { public void* lpVtbl; }

/// <summary>The library's COM start guard: the CoInitialize result.</summary>
public struct InitializeCOM { public int hr; }

/// <summary>MFC's CObject: its function table.</summary>
public unsafe struct CObject { public void* vftable; }

/// <summary>MFC's dump context.</summary>
public struct CDumpContext { }

internal partial class Module1
{
	/// <summary>How many times COM was started on this thread and not yet ended.</summary>
	[ThreadStatic]
	private static int comInitCount;

	/// <summary>The ATL static string manager, once made.</summary>
	internal static unsafe ATL.CAtlStringMgr* StaticStringManager;

	/// <summary>S_OK the first time on a thread, S_FALSE when COM is already started there.</summary>
	internal static unsafe int CoInitialize(void* reserved)
	{
		comInitCount++;
		return comInitCount == 1 ? 0 : 1;
	}

	internal static void CoUninitialize()
	{
		if (comInitCount > 0)
		{
			comInitCount--;
		}
	}

	/// <summary>Releases the held interface. No COM objects exist here, so it is dropped.</summary>
	internal static unsafe void DestroyZoneIdentifierPtrBase(ATL.ZoneIdentifierPtrBase* self)
	{
		self->p = null;
	}

	internal static unsafe void DestroyAtlIp(ATL.AtlIpHandle* self)
	{
		self->p = null;
	}

	internal static unsafe void ConstructAtlTc(ATL.AtlTcHandle* self, long value)
	{
		self->value = value;
	}

	internal static unsafe void ConstructAtlKb(ATL.AtlKbHandle* self, long value)
	{
		self->value = value;
	}

	internal static unsafe void DestroyAtlTa(ATL.AtlTaHandle* self)
	{
		self->value = 0;
	}

	/// <summary>A BSTR's length in bytes, from the 4-byte prefix before it; 0 for null.</summary>
	internal static unsafe uint SysStringByteLen(char* bstr)
	{
		return bstr == null ? 0u : *(uint*)((byte*)bstr - 4);
	}

	/// <summary>A new BSTR of length bytes copied from src (left zero when src is null).</summary>
	internal static unsafe char* SysAllocStringByteLen(sbyte* src, uint length)
	{
		byte* block = (byte*)Marshal.AllocHGlobal((int)length + 6);
		*(uint*)block = length;
		for (uint i = 0; i < length; i++)
		{
			block[4 + i] = src == null ? (byte)0 : (byte)src[i];
		}
		block[4 + length] = 0;
		block[5 + length] = 0;
		return (char*)(block + 4);
	}

	internal static unsafe void SysFreeString(char* bstr)
	{
		if (bstr != null)
		{
			Marshal.FreeHGlobal((IntPtr)((byte*)bstr - 4));
		}
	}

	/// <summary>Sets a VARIANT to VT_EMPTY.</summary>
	internal static unsafe void VariantInit(tagVARIANT* v)
	{
		*v = default(tagVARIANT);
	}

	/// <summary>
	/// Clears dest (freeing its BSTR) and copies src into it; a BSTR (VT_BSTR, 8) is duplicated.
	/// </summary>
	internal static unsafe int VariantCopy(tagVARIANT* dest, tagVARIANT* src)
	{
		if (dest->vt == 8)
		{
			SysFreeString(dest->bstrVal);
		}
		*dest = *src;
		if (src->vt == 8 && src->bstrVal != null)
		{
			dest->bstrVal = SysAllocStringByteLen((sbyte*)src->bstrVal, SysStringByteLen(src->bstrVal));
		}
		return 0;
	}

	/// <summary>CComVariant's copy: a failed copy leaves VT_ERROR (10) with the failure code.</summary>
	internal static unsafe void CopyVariantInternal(ATL.CComVariant* self, tagVARIANT* src)
	{
		int hr = VariantCopy((tagVARIANT*)self, src);
		if (hr < 0)
		{
			self->v.vt = 10;
			self->v.scode = hr;
		}
	}

	internal static unsafe void InitializeStaticStringManager()
	{
		if (StaticStringManager == null)
		{
			StaticStringManager = (ATL.CAtlStringMgr*)Marshal.AllocHGlobal(sizeof(ATL.CAtlStringMgr));
		}
	}

	internal static void _com_issue_error(int hr)
	{
		throw new COMException(null, hr);
	}

	/// <summary>Adds a reference to a _bstr_t's shared data block, given by its address.</summary>
	internal static unsafe void AddRefBstrData(long data)
	{
		((_bstr_t.Data_t*)data)->m_RefCount++;
	}
}
