// Stand-in for the C++ standard library types (MSVC STL layout) that
// src/Module1.OwnersAndVectors.cs works on: unique_ptr/shared_ptr pairs, the reference-count block,
// vector bodies (three 8-byte slots: first, last, end) and the empty allocator, iterator and tag
// types. Tag types have no fields. Also the shared tags the other Module1 pieces use, and ATL's
// CTime.

/// <summary>vector of 16-byte std.Item items: first, last, end.</summary>
public unsafe struct ItemVector
{
	public std.Item* _Myfirst, _Mylast, _Myend;
}

/// <summary>vector of 1672-byte EntryTable elements: first, last, end.</summary>
public unsafe struct EntryTableVector
{
	public EntryTable* _Myfirst, _Mylast, _Myend;
}

namespace std
{
	// Tags and empty bases.
	public struct _Zero_then_variadic_args_t { }
	public struct _One_then_variadic_args_t { }
	public struct _Really_trivial_ptr_iterator_tag { }
	public struct _Unused_parameter { }
	public struct _Container_base0 { }
	public struct _Iterator_base0 { }
	public struct AllocatorTag { }
	public struct EmptyTag { }

	/// <summary>Reference-count block of a shared_ptr: vtable slot, use count, weak count.</summary>
	public unsafe struct _Ref_count_base
	{
		public void* _Vptr;
		public int _Uses, _Weaks;
	}

	// unique_ptr<ent>, its base and its pair; EntryDeleter is its deleter.
	public unsafe struct EntryPtr { public ent* _Ptr; }
	public unsafe struct EntryPtrBase { public ent* _Ptr; }
	public unsafe struct EntryPtrPair { public ent* _Ptr; }
	public struct EntryDeleter { }

	// unique_ptr<OpExtentsData> and its pair.
	public unsafe struct ExtentsPtr { public OpExtentsData* _Ptr; }
	public unsafe struct ExtentsPtrPair { public OpExtentsData* _Ptr; }

	// shared_ptr<DorririaPlanes.SaveRestoreActivePlanes> and its base: pointer, reference-count
	// block.
	public unsafe struct PlanesSharedPtr { public DorririaPlanes.SaveRestoreActivePlanes* _Ptr; public _Ref_count_base* _Rep; }
	public unsafe struct PlanesSharedPtrBase { public DorririaPlanes.SaveRestoreActivePlanes* _Ptr; public _Ref_count_base* _Rep; }
	// unique_ptr<DorririaPlanes.SaveRestoreActivePlanes>, its base and its pair; PlanesDeleter is
	// its deleter.
	public unsafe struct PlanesPtr { public DorririaPlanes.SaveRestoreActivePlanes* _Ptr; }
	public unsafe struct PlanesPtrBase { public DorririaPlanes.SaveRestoreActivePlanes* _Ptr; }
	public unsafe struct PlanesPtrPair { public DorririaPlanes.SaveRestoreActivePlanes* _Ptr; }
	public struct PlanesDeleter { }
	/// <summary>The reference-count block made for one SaveRestoreActivePlanes.</summary>
	public unsafe struct PlanesRefCount { public _Ref_count_base _Base; public DorririaPlanes.SaveRestoreActivePlanes* _Ptr; }

	/// <summary>Base of a TypedItem, the shared_ptr to a tool assembly.</summary>
	public unsafe struct TypedItemBase { public Cnc.Tool.TlAssembly* _Ptr; public _Ref_count_base* _Rep; }

	// vector<int>: the buffer, its base, its allocator-and-storage pair and its storage;
	// IntAllocator is the allocator.
	public unsafe struct IntBuffer { public int* _Myfirst, _Mylast, _Myend; }
	public unsafe struct IntBufferBase { public int* _Myfirst, _Mylast, _Myend; }
	public unsafe struct IntAllocatorPair { public int* _Myfirst, _Mylast, _Myend; }
	public unsafe struct IntStorage { public int* _Myfirst, _Mylast, _Myend; }
	public struct IntAllocator { }

	// Iterator over 16-byte items, and its base.
	public unsafe struct ItemIteratorBase { public Item* _Ptr; }
	public unsafe struct ItemIterator { public Item* _Ptr; }
	/// <summary>The 16-byte item, trivially copied and destroyed.</summary>
	public unsafe struct Item { public fixed long _Value[2]; }
	// vector of 16-byte items: base, allocator-and-storage pair and storage; ItemAllocator is the
	// allocator.
	public unsafe struct ItemVectorBase { public Item* _Myfirst, _Mylast, _Myend; }
	public unsafe struct ItemAllocatorPair { public Item* _Myfirst, _Mylast, _Myend; }
	public unsafe struct ItemStorage { public Item* _Myfirst, _Mylast, _Myend; }
	public struct ItemAllocator { }

	// vector<EntryTable>: base, allocator-and-storage pair and storage; EntryTableAllocator is the
	// allocator.
	public unsafe struct EntryTableVectorBase { public EntryTable* _Myfirst, _Mylast, _Myend; }
	public unsafe struct EntryTableAllocatorPair { public EntryTable* _Myfirst, _Mylast, _Myend; }
	public unsafe struct EntryTableStorage { public EntryTable* _Myfirst, _Mylast, _Myend; }
	public struct EntryTableAllocator { }
}

namespace ATL
{
	/// <summary>ATL's CTime: a 64-bit time value.</summary>
	public struct CTime { public long m_time; }
}
