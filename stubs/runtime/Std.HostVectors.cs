// Stand-in for the C++ standard library types (MSVC STL layout) that src/Module1.HostVectors.cs
// works on: vector bodies (three 8-byte slots: first, last, end) under their storage, core and
// proxy views, the empty allocators, the shared_ptr-shaped tool-assembly items and the
// single-pointer holders. The shared tags and empty bases are in Std.OwnersAndVectors.cs.

namespace std
{
	// A vector body whose element type the code does not show; ListNodeBlock is its allocator.
	public unsafe struct ListHeader { public void* _Myfirst, _Mylast, _Myend; }
	public unsafe struct ListBase { public void* _Myfirst, _Mylast, _Myend; }
	public struct ListNodeBlock { }

	// vector<int>: the body and its views; VectorAllocator is the allocator.
	public unsafe struct IntVector { public int* _Myfirst, _Mylast, _Myend; }
	public unsafe struct VectorStorage { public int* _Myfirst, _Mylast, _Myend; }
	public unsafe struct VectorCore { public int* _Myfirst, _Mylast, _Myend; }
	public unsafe struct VectorProxy { public int* _Myfirst, _Mylast, _Myend; }
	public struct VectorAllocator { }

	// vector<DB_LIST_ENT*>.
	public unsafe struct PtrListBase { public DB_LIST_ENT** _Myfirst, _Mylast, _Myend; }
	public unsafe struct PtrListStorage { public DB_LIST_ENT** _Myfirst, _Mylast, _Myend; }
	public unsafe struct PtrListCore { public DB_LIST_ENT** _Myfirst, _Mylast, _Myend; }
	public unsafe struct PtrListProxy { public DB_LIST_ENT** _Myfirst, _Mylast, _Myend; }
	public struct PtrListAllocator { }

	// Holder of an optional PlanesFollowRules pointer and its views.
	public unsafe struct OptionalPlaneBase { public PlanesFollowRules* _Ptr; }
	public unsafe struct OptionalPlaneStorage { public PlanesFollowRules* _Ptr; }
	public unsafe struct OptionalPlaneCore { public PlanesFollowRules* _Ptr; }

	// vector<Plane> (1216-byte elements).
	public unsafe struct PlaneVector { public Plane* _Myfirst, _Mylast, _Myend; }
	public unsafe struct PlaneVectorStorage { public Plane* _Myfirst, _Mylast, _Myend; }
	public unsafe struct PlaneVectorCore { public Plane* _Myfirst, _Mylast, _Myend; }
	public unsafe struct PlaneVectorProxy { public Plane* _Myfirst, _Mylast, _Myend; }
	public struct PlaneVectorAllocator { }

	// unique_ptr<IColorTableManager> and its view.
	public unsafe struct ByteVectorBase { public IColorTableManager* _Ptr; }
	public unsafe struct ColorTableHolder { public IColorTableManager* _Ptr; }

	// vector<unsigned char>.
	public unsafe struct ByteString { public byte* _Myfirst, _Mylast, _Myend; }
	public unsafe struct ByteStringStorage { public byte* _Myfirst, _Mylast, _Myend; }
	public unsafe struct ByteStringCore { public byte* _Myfirst, _Mylast, _Myend; }
	public unsafe struct ByteStringProxy { public byte* _Myfirst, _Mylast, _Myend; }
	public struct ByteAllocator { }

	/// <summary>shared_ptr to a tool assembly: pointer, reference-count block (16 bytes).</summary>
	public unsafe struct TypedItem { public Cnc.Tool.TlAssembly* _Ptr; public _Ref_count_base* _Rep; }
	public unsafe struct ItemHandle { public Cnc.Tool.TlAssembly* _Ptr; public _Ref_count_base* _Rep; }
	public unsafe struct ItemHandleCore { public Cnc.Tool.TlAssembly* _Ptr; public _Ref_count_base* _Rep; }

	// vector of TypedItem.
	public unsafe struct TypedVector { public TypedItem* _Myfirst, _Mylast, _Myend; }
	public unsafe struct TypedVectorStorage { public TypedItem* _Myfirst, _Mylast, _Myend; }
	public unsafe struct TypedVectorCore { public TypedItem* _Myfirst, _Mylast, _Myend; }
	public unsafe struct TypedVectorProxy { public TypedItem* _Myfirst, _Mylast, _Myend; }
	public struct TypedVectorAllocator { }

	// vector<Plane*>.
	public unsafe struct PlanePtrVector { public Plane** _Myfirst, _Mylast, _Myend; }
	public unsafe struct PlanePtrStorage { public Plane** _Myfirst, _Mylast, _Myend; }
	public unsafe struct PlanePtrCore { public Plane** _Myfirst, _Mylast, _Myend; }
	public unsafe struct PlanePtrProxy { public Plane** _Myfirst, _Mylast, _Myend; }
	public struct PlanePtrAllocator { }

	// vector<Cnc.Tool.TlID> (24-byte elements).
	public unsafe struct TlIdVectorBase { public Cnc.Tool.TlID* _Myfirst, _Mylast, _Myend; }
	public unsafe struct TlIdStorage { public Cnc.Tool.TlID* _Myfirst, _Mylast, _Myend; }
	public unsafe struct TlIdCore { public Cnc.Tool.TlID* _Myfirst, _Mylast, _Myend; }
	public unsafe struct TlIdProxy { public Cnc.Tool.TlID* _Myfirst, _Mylast, _Myend; }
	public struct TlIdAllocator { }

	// unique_ptr<Cnc.Tool.TlToolMill> and its view.
	public unsafe struct ToolVectorBase { public Cnc.Tool.TlToolMill* _Ptr; }
	public unsafe struct ToolCore { public Cnc.Tool.TlToolMill* _Ptr; }
}
