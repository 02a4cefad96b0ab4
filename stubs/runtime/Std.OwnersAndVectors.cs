// Stand-in for the C++ standard library types (MSVC STL layout) that
// src/Module1.OwnersAndVectors.cs works on: unique_ptr/shared_ptr pairs, the reference-count block,
// vector bodies (three 8-byte slots: first, last, end) and the empty allocator, iterator and tag
// types. Tag types have no fields. Also the shared tags the other Module1 pieces use, and ATL's
// CTime.

/// <summary>vector of 16-byte std.hq items: first, last, end.</summary>
public unsafe struct Block24_20
{
	public std.hq* _Myfirst, _Mylast, _Myend;
}

/// <summary>vector of 1672-byte EntryTable elements: first, last, end.</summary>
public unsafe struct Block24_11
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

	// unique_ptr<ent> and its pair views.
	public unsafe struct dm { public ent* _Ptr; }
	public unsafe struct dn { public ent* _Ptr; }
	public unsafe struct dq { public ent* _Ptr; }
	public struct dp { }

	// unique_ptr<OpExtentsData> and its pair view.
	public unsafe struct dk { public OpExtentsData* _Ptr; }
	public unsafe struct dr { public OpExtentsData* _Ptr; }

	// shared_ptr<DorririaPlanes.SaveRestoreActivePlanes>: pointer, reference-count block.
	public unsafe struct fy { public DorririaPlanes.SaveRestoreActivePlanes* _Ptr; public _Ref_count_base* _Rep; }
	public unsafe struct ga { public DorririaPlanes.SaveRestoreActivePlanes* _Ptr; public _Ref_count_base* _Rep; }
	// unique_ptr<DorririaPlanes.SaveRestoreActivePlanes> and its pair views; fx is its deleter.
	public unsafe struct fz { public DorririaPlanes.SaveRestoreActivePlanes* _Ptr; }
	public unsafe struct gb { public DorririaPlanes.SaveRestoreActivePlanes* _Ptr; }
	public unsafe struct gc { public DorririaPlanes.SaveRestoreActivePlanes* _Ptr; }
	public struct fx { }
	/// <summary>The reference-count block made for one SaveRestoreActivePlanes.</summary>
	public unsafe struct gd { public _Ref_count_base _Base; public DorririaPlanes.SaveRestoreActivePlanes* _Ptr; }

	/// <summary>shared_ptr view of a tool-assembly item: pointer, reference-count block.</summary>
	public unsafe struct he { public Cnc.Tool.TlAssembly* _Ptr; public _Ref_count_base* _Rep; }

	// vector<int>: the body and its pair views; hh is the allocator.
	public unsafe struct hb { public int* _Myfirst, _Mylast, _Myend; }
	public unsafe struct hi { public int* _Myfirst, _Mylast, _Myend; }
	public unsafe struct hj { public int* _Myfirst, _Mylast, _Myend; }
	public unsafe struct hn { public int* _Myfirst, _Mylast, _Myend; }
	public struct hh { }

	// Iterator over 16-byte items.
	public unsafe struct ho { public hq* _Ptr; }
	public unsafe struct hp { public hq* _Ptr; }
	/// <summary>The 16-byte item, trivially copied and destroyed.</summary>
	public unsafe struct hq { public fixed long _Value[2]; }
	// vector of 16-byte items: pair views and body; hw is the allocator.
	public unsafe struct hu { public hq* _Myfirst, _Mylast, _Myend; }
	public unsafe struct hy { public hq* _Myfirst, _Mylast, _Myend; }
	public unsafe struct hv { public hq* _Myfirst, _Mylast, _Myend; }
	public struct hw { }

	// vector<EntryTable>: pair views and body; ia is the allocator.
	public unsafe struct hx { public EntryTable* _Myfirst, _Mylast, _Myend; }
	public unsafe struct ib { public EntryTable* _Myfirst, _Mylast, _Myend; }
	public unsafe struct hz { public EntryTable* _Myfirst, _Mylast, _Myend; }
	public struct ia { }
}

namespace ATL
{
	/// <summary>ATL's CTime: a 64-bit time value.</summary>
	public struct CTime { public long m_time; }
}
