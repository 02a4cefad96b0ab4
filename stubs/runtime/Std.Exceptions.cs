// Stand-in for the C++ standard library types and functions the loader's file (Module1.Loader.cs)
// names: exception_ptr, the exception classes, the debug container bases and a few value holders.
using System.Runtime.InteropServices;

namespace std
{
	public unsafe struct exception_ptr { public void* _Data1; public void* _Data2; }
	public unsafe struct _Container_base12 { public _Container_proxy* _Myproxy; }
	public unsafe struct _Container_proxy { public _Container_base12* _Mycont; public _Iterator_base12* _Myfirstiter; }
	public unsafe struct _Iterator_base12 { public _Container_proxy* _Myproxy; public _Iterator_base12* _Mynextiter; }

	/// <summary>std::exception: function table, message, whether the message is owned.</summary>
	public unsafe struct exception { public void* vftable; public sbyte* _What; public byte _DoFree; }
	public struct runtime_error { public exception _Base; }
	public struct bad_cast { public exception _Base; }
	public struct _System_error { public runtime_error _Base; public int _Code; public long _Category; }
	public struct system_error { public _System_error _Base; }
	public struct ios_base
	{
		public struct failure { public system_error _Base; }
	}

	public struct StdJwValue { public long _Value; }
	/// <summary>A set&lt;int&gt; body (head node, count), destroyed through DestroyIntSet.</summary>
	public unsafe struct IntSet { public NodeLink* _Myhead; public ulong _Mysize; }
	public struct StdLvHandle { public long _Value; }
	public struct StdCbHandle { public long _Value; }
}

internal partial class Module1
{
	internal static unsafe void __ExceptionPtrDestroy(std.exception_ptr* self)
	{
		*self = default(std.exception_ptr);
	}

	internal static unsafe void __ExceptionPtrCopy(std.exception_ptr* self, std.exception_ptr* other)
	{
		*self = *other;
	}

	/// <summary>Frees the message when the exception owns it.</summary>
	internal static unsafe void DestroyStdException(std.exception* self)
	{
		if (self->_DoFree != 0)
		{
			Marshal.FreeHGlobal((System.IntPtr)self->_What);
		}
		self->_What = null;
		self->_DoFree = 0;
	}

	internal static unsafe void DestroyStdCb(std.StdCbHandle* self)
	{
		*self = default(std.StdCbHandle);
	}
}
