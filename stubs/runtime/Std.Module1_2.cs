// Stand-in for the C++ standard library types and functions the loader's file (Module1.2.cs)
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
	public struct StdLlHandle { public long _Value; }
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

	/// <summary>Destroys a set of ints: frees every node of the tree, then its head.</summary>
	internal static unsafe void DestroyValueCell(std.ValueCell* self)
	{
		if (self->_Myhead != null)
		{
			FreeTreeNodes(self->_Myhead->_Parent);
			Marshal.FreeHGlobal((System.IntPtr)self->_Myhead);
		}
		*self = default(std.ValueCell);
	}

	private static unsafe void FreeTreeNodes(std.NodeLink* node)
	{
		while (node->_Isnil == 0)
		{
			FreeTreeNodes(node->_Right);
			std.NodeLink* left = node->_Left;
			Marshal.FreeHGlobal((System.IntPtr)node);
			node = left;
		}
	}

	internal static unsafe void DestroyStdCb(std.StdCbHandle* self)
	{
		*self = default(std.StdCbHandle);
	}
}
