/*
 * Manages native-layout containers held as three pointer slots (first, last and end) in raw
 * memory, plus a few helpers: a bounded wide-string copy, release of reference-counted string data
 * blocks, colour index access and a 3D dot product. Vectors of ints, list entries, planes, plane
 * pointers, typed items, tool ids and byte strings each have their own accessor chain. That chain
 * casts one address through storage, core and proxy types to reach the slot fields. Init routines
 * set all three slots to null. Each tidy routine orphans iterators, destroys [first, last), frees
 * (end - first) bytes divided by the element size, then zeroes the slots so that a repeated call
 * is a no-op. A container must be initialised before use and tidied once its owner is finished
 * with it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Cnc;
using CncGaf;
using Dorriria.Support;

internal partial class Module1
{
	/// <summary>
	/// Releases p0 with Marshal.FreeHGlobal. The size argument is accepted but never read;
	/// DisposeDataBlock passes 24 here.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe void delete(void* p0, [MarshalAs(UnmanagedType.U8)] ulong p1)
	{
		Marshal.FreeHGlobal((System.IntPtr)p0);
	}

	/// <summary>
	/// Same release as the sized overload. DeleteColorTableManager and DeleteToolMill use it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe void delete(void* p0)
	{
		Marshal.FreeHGlobal((System.IntPtr)p0);
	}

	/// <summary>
	/// wcsncpy_s: copies at most p3 characters of p2 into p0, which holds p1 characters, and
	/// terminates it. Returns 0, 22 (EINVAL) for a missing buffer or source, 34 (ERANGE) when the
	/// copy does not fit, or 80 (STRUNCATE) when p3 is _TRUNCATE and the copy was cut short.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe int CopyWideString(char* p0, [MarshalAs(UnmanagedType.U8)] ulong p1, char* p2, [MarshalAs(UnmanagedType.U8)] ulong p3)
	{
		// A null buffer or a zero capacity returns before any write, because there is no slot to
		// hold even the terminator.
		if (p0 == null || p1 == 0)
		{
			return 22;
		}
		// A zero count gives an empty result even when p2 is null, because p2 is only checked
		// after this.
		if (p3 == 0)
		{
			*p0 = '\0';
			return 0;
		}
		if (p2 == null)
		{
			*p0 = '\0';
			return 22;
		}
		// Counts source characters up to p3 or the first '\0', whichever comes first, so the
		// source need not be terminated within p3 characters. For example, "hello" with p3 = 2
		// gives a length of 2.
		ulong length = 0;
		while (length < p3 && p2[length] != '\0')
		{
			length++;
		}
		int result = 0;
		// The copy plus terminator must fit in p1 slots. With p1 = 4 and "hello": if p3 = 10, the
		// length is 5 >= 4, so p0 becomes empty and 34 is returned. If p3 = ulong.MaxValue, "hel"
		// is written and 80 is returned. If p3 = 2, "he" is written and 0 is returned.
		if (length >= p1)
		{
			if (p3 != ulong.MaxValue)
			{
				*p0 = '\0';
				return 34;
			}
			// Leaves exactly one slot for the terminator, so p1 = 4 copies 3 characters.
			length = p1 - 1;
			result = 80;
		}
		for (ulong i = 0; i < length; i++)
		{
			p0[i] = p2[i];
		}
		// The terminator is written on every path that copies, including the truncated one.
		p0[length] = '\0';
		return result;
	}

	/// <summary>
	/// Frees the node block only when the first slot is non-zero. The destroy range is read from
	/// the first and last slots before DeallocateList releases the storage. Afterwards all three
	/// slots are zeroed, so repeated calls do nothing.
	/// </summary>
	internal static unsafe void ClearListHeader(std.ListHeader* b)
	{
		// Orphaning runs before the emptiness check, so it happens even when the header holds no
		// buffer.
		OrphanAllIterators((std._Container_base0*)b);
		// A zero first slot means no buffer was ever allocated or it was already freed, so all the
		// remaining work is skipped.
		if (*(long*)GetListFirstSlot((std.ListBase*)b) != 0)
		{
			long last = *(long*)GetListLastSlot((std.ListBase*)b);
			long first = *(long*)GetListFirstSlot((std.ListBase*)b);
			DestroyListRange(b, first, last);
			std.ListNodeBlock* allocator = GetListAllocator((std.ListBase*)b);
			// The capacity counts 8-byte elements between first and end. For example, end - first
			// = 64 bytes gives 8, and DeallocateList then frees 8 * 8 = 64 bytes.
			ulong capacity = GetListCapacity(b);
			// The first slot is read again after the destroy step and is still the buffer start.
			// The slots are only zeroed after the free, so the free gets the real address.
			DeallocateList(allocator, *(long*)GetListFirstSlot((std.ListBase*)b), capacity);
			*(long*)GetListFirstSlot((std.ListBase*)b) = 0L;
			*(long*)GetListLastSlot((std.ListBase*)b) = 0L;
			*(long*)GetListEndSlot((std.ListBase*)b) = 0L;
		}
	}

	internal static unsafe void ClearListHeaderWrapper(std.ListHeader* b)
	{
		ClearListHeader(b);
	}

	internal static unsafe void** GetListFirstSlot(std.ListBase* b)
	{
		return &b->_Myfirst;
	}

	internal static unsafe void** GetListLastSlot(std.ListBase* b)
	{
		return &b->_Mylast;
	}

	internal static unsafe void** GetListEndSlot(std.ListBase* b)
	{
		return &b->_Myend;
	}

	internal static unsafe std.ListNodeBlock* GetListAllocator(std.ListBase* b)
	{
		return (std.ListNodeBlock*)b;
	}

	/// <summary>
	/// Capacity in 8-byte elements, the count DeallocateList frees.
	/// </summary>
	internal static unsafe ulong GetListCapacity(std.ListHeader* b)
	{
		// The shift by 3 divides by the 8-byte element size. This is a capacity and not a count of
		// used elements, because it measures to the end slot.
		return (ulong)((*(long*)GetListEndSlot((std.ListBase*)b) - *(long*)GetListFirstSlot((std.ListBase*)b)) >> 3);
	}

	/// <summary>
	/// Does nothing, since the elements need no destruction.
	/// </summary>
	internal static unsafe void DestroyListRange(std.ListHeader* b, long _First, long _Last)
	{
	}

	/// <summary>
	/// Converts the element count back to bytes at 8 bytes per element before freeing.
	/// </summary>
	internal static unsafe void DeallocateList(std.ListNodeBlock* b, long _Ptr, ulong _Count)
	{
		FreeBytes((void*)_Ptr, _Count * 8);
	}

	internal static unsafe void ReleaseDataBlock(_bstr_t.Data_t* b)
	{
		FreeDataBlockStrings(b);
	}

	/// <summary>
	/// Frees the BSTR and the narrow copy that the data block holds.
	/// </summary>
	internal static unsafe void FreeDataBlockStrings(_bstr_t.Data_t* b)
	{
		// Each string is released only when its pointer is non-null. The wide one goes to
		// SysFreeString, the OLE Automation BSTR release, and the narrow one to delete_array.
		if (b->m_wstr != null)
		{
			SysFreeString(b->m_wstr);
		}
		if (b->m_str != null)
		{
			delete_array(b->m_str);
		}
	}

	/// <summary>
	/// Always releases the strings. Bit 0 of A_0 decides whether the 24-byte block itself is also
	/// freed.
	/// </summary>
	internal static unsafe void* DisposeDataBlock(_bstr_t.Data_t* b, uint A_0)
	{
		ReleaseDataBlock(b);
		// ReleaseDataBlockReference passes 1, so the last reference frees the block as well as its
		// strings.
		if ((A_0 & 1) != 0)
		{
			delete(b, 24uL);
		}
		// The returned pointer is the block's address even when bit 0 freed it, so a caller that
		// set the bit must not read through it.
		return b;
	}

	/// <summary>
	/// Does nothing when the stored pointer is zero. After ReleaseDataBlockReference runs the slot
	/// is zeroed, so a second call is a no-op.
	/// </summary>
	internal static unsafe void ReleaseStringData(_bstr_t* b)
	{
		// The _bstr_t's first 8 bytes hold the data block address. Zero means no block is
		// attached.
		if (*(long*)b != 0)
		{
			ReleaseDataBlockReference((long)(*(long*)b));
			*(long*)b = 0L;
		}
	}

	/// <summary>
	/// Drops one reference to the data block at address data. The last one destroys and frees it.
	/// </summary>
	internal static unsafe void ReleaseDataBlockReference(long data)
	{
		_bstr_t.Data_t* block = (_bstr_t.Data_t*)data;
		// The count is decremented first and then tested. A count of 2 becomes 1 and the block
		// stays; a count of 1 becomes 0 and the block is disposed and freed.
		if (--block->m_RefCount == 0)
		{
			DisposeDataBlock(block, 1u);
		}
	}

	internal static unsafe void ReleaseStringWrapper(_bstr_t* b)
	{
		ReleaseStringData(b);
	}

	internal static unsafe void* AllocateBlock(ulong sz)
	{
		// Forwards the byte count to @new unchanged.
		return @new(sz);
	}

	internal static unsafe int* GetVectorItemPointer(std.IntVector* b, ulong _Pos)
	{
		// Has no bounds check. Each int is 4 bytes, so _Pos = 3 addresses first + 12 bytes.
		return (int*)(*(long*)GetVectorFirst((std.VectorStorage*)b) + (long)(_Pos * 4));
	}

	internal static unsafe ulong GetVectorCount(std.IntVector* b)
	{
		// Used elements run from first to the last slot at 4 bytes each. For example, 20 bytes
		// gives a count of 5.
		return (ulong)((*(long*)GetVectorLastSlotConst((std.VectorStorage*)b) - *(long*)GetVectorFirstConst((std.VectorStorage*)b)) >> 2);
	}

	internal static unsafe void ClearVector(std.IntVector* b)
	{
		TidyVector(b);
	}

	internal static unsafe std.IntVector* InitVector(std.IntVector* b)
	{
		InitVectorStorage((std.VectorStorage*)b);
		return b;
	}

	/// <summary>
	/// The proxy's first field is the first slot, so casting the proxy address to int** yields the
	/// address of that slot. The other vector, list and plane chains rely on the same layout.
	/// </summary>
	internal static unsafe int** GetVectorFirstConst(std.VectorStorage* b)
	{
		return (int**)GetVectorProxyConst(b);
	}

	internal static unsafe int** GetVectorFirst(std.VectorStorage* b)
	{
		return (int**)GetVectorProxy(b);
	}

	/// <summary>
	/// Initialization leaves allocator selection as a no-op and sets up the proxy through
	/// InitEmptyVectorProxy.
	/// </summary>
	internal static unsafe std.VectorStorage* InitVectorStorage(std.VectorStorage* b)
	{
		// The tag is passed along, but InitVectorCore does not read it.
		std._Zero_then_variadic_args_t tag = default(std._Zero_then_variadic_args_t);
		InitVectorCore((std.VectorCore*)b, tag);
		return b;
	}

	/// <summary>
	/// Follows the shared tidy order: orphan, then destroy [first, last), free the whole capacity,
	/// and zero the three slots.
	/// </summary>
	internal static unsafe void TidyVector(std.IntVector* b)
	{
		OrphanVectorIterators((std.VectorStorage*)b);
		if (*(long*)GetVectorFirst((std.VectorStorage*)b) != 0)
		{
			int* last = (int*)(*(long*)GetVectorLastSlot((std.VectorStorage*)b));
			int* first = *GetVectorFirst((std.VectorStorage*)b);
			DestroyVectorRange(b, first, last);
			std.VectorAllocator* allocator = GetVectorAllocator((std.VectorStorage*)b);
			// Capacity in ints, measured to the end slot. For example, end - first = 32 bytes
			// gives 8, and DeallocateVector frees 8 * 4 = 32 bytes.
			ulong capacity = GetVectorCapacity(b);
			DeallocateVector(allocator, *GetVectorFirst((std.VectorStorage*)b), capacity);
			*(long*)GetVectorFirst((std.VectorStorage*)b) = 0L;
			*(long*)GetVectorLastSlot((std.VectorStorage*)b) = 0L;
			*(long*)GetVectorEndSlot((std.VectorStorage*)b) = 0L;
		}
	}

	internal static unsafe int** GetVectorLastSlot(std.VectorStorage* b)
	{
		return &b->_Mylast;
	}

	internal static unsafe int** GetVectorLastSlotConst(std.VectorStorage* b)
	{
		return &b->_Mylast;
	}

	internal static unsafe int** GetVectorEndSlot(std.VectorStorage* b)
	{
		return &b->_Myend;
	}

	internal static unsafe int** GetVectorEndSlotConst(std.VectorStorage* b)
	{
		return &b->_Myend;
	}

	internal static unsafe std.VectorProxy* GetVectorProxyConst(std.VectorStorage* b)
	{
		return GetCoreProxyConst((std.VectorCore*)b);
	}

	internal static unsafe std.VectorProxy* GetVectorProxy(std.VectorStorage* b)
	{
		return GetCoreProxy((std.VectorCore*)b);
	}

	internal static unsafe std.VectorAllocator* GetVectorAllocator(std.VectorStorage* b)
	{
		return GetCoreAllocator((std.VectorCore*)b);
	}

	internal static unsafe void OrphanVectorIterators(std.VectorStorage* b)
	{
		OrphanAllIterators((std._Container_base0*)GetVectorProxy(b));
	}

	internal static unsafe void DestroyVectorRange(std.IntVector* b, int* _First, int* _Last)
	{
		// DestroyIntRange has an empty body, so for int elements this step changes nothing and the
		// free that follows does the real work.
		DestroyIntRange(_First, _Last, GetVectorAllocator((std.VectorStorage*)b), default(std.AllocatorTag));
	}

	internal static unsafe ulong GetVectorCapacity(std.IntVector* b)
	{
		return (ulong)((*(long*)GetVectorEndSlotConst((std.VectorStorage*)b) - *(long*)GetVectorFirstConst((std.VectorStorage*)b)) >> 2);
	}

	internal static unsafe void DeallocateVector(std.VectorAllocator* b, int* _Ptr, ulong _Count)
	{
		// Converts the int count back to bytes at 4 bytes per element.
		FreeBytes(_Ptr, _Count * 4);
	}

	internal static unsafe std.VectorProxy* GetCoreProxyConst(std.VectorCore* b)
	{
		return (std.VectorProxy*)b;
	}

	internal static unsafe std.VectorProxy* GetCoreProxy(std.VectorCore* b)
	{
		return (std.VectorProxy*)b;
	}

	internal static unsafe std.VectorAllocator* GetCoreAllocator(std.VectorCore* b)
	{
		return (std.VectorAllocator*)b;
	}

	internal static unsafe std.VectorCore* InitVectorCore(std.VectorCore* b, std._Zero_then_variadic_args_t A_0)
	{
		// The returned allocator is discarded, and the proxy is then set to the empty state.
		GetAllocatorSelf((std.VectorAllocator*)b);
		InitEmptyVectorProxy((std.VectorProxy*)b);
		return b;
	}

	/// <summary>
	/// Makes the vector empty: first, last and end all null.
	/// </summary>
	internal static unsafe std.VectorProxy* InitEmptyVectorProxy(std.VectorProxy* b)
	{
		b->_Myfirst = null;
		b->_Mylast = null;
		b->_Myend = null;
		return b;
	}

	internal static unsafe std.VectorAllocator* GetAllocatorSelf(std.VectorAllocator* b)
	{
		return b;
	}

	internal static unsafe void DestroyIntRange(int* A_0, int* A_1, std.VectorAllocator* A_2, std.AllocatorTag A_3)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsValidColorIndex(int value)
	{
		// Accepts 0 through 255, the range a byte can hold, so the cast in WriteColorIndex keeps
		// the value unchanged.
		return value >= 0 && value < 256;
	}

	internal static int ReadColorIndex(Colors.ColorId colorId)
	{
		return Colors.GetColorIndex(colorId);
	}

	internal static void WriteColorIndex(Colors.ColorId colorId, int colorIndex)
	{
		// An out-of-range value such as -1 or 256 is dropped without any error, and the stored
		// index is left as it was. A value of 255 is written as the byte 255.
		if (IsValidColorIndex(colorIndex))
		{
			Colors.SetColorIndex(colorId, (byte)colorIndex);
		}
	}

	internal static unsafe DB_LIST_ENT** GetListEntryAt(std.PtrListBase* b, ulong _Pos)
	{
		// Entries are 8-byte pointers, so _Pos = 2 addresses first + 16 bytes. There is no bounds
		// check.
		return (DB_LIST_ENT**)(*(long*)GetPtrListFirst((std.PtrListStorage*)b) + (long)(_Pos * 8));
	}

	internal static unsafe ulong GetListEntryCount(std.PtrListBase* b)
	{
		// The count of used entries at 8 bytes each. For example, last - first = 24 bytes gives 3.
		return (ulong)((*(long*)GetPtrListLastSlotConst((std.PtrListStorage*)b) - *(long*)GetPtrListFirstConst((std.PtrListStorage*)b)) >> 3);
	}

	internal static unsafe std.PtrListAllocator* GetPtrListAllocatorSelf(std.PtrListAllocator* b)
	{
		return b;
	}

	internal static unsafe std.PtrListCore* InitPtrListCore(std.PtrListCore* b, std._Zero_then_variadic_args_t A_0)
	{
		GetPtrListAllocatorSelf((std.PtrListAllocator*)b);
		InitEmptyPtrListProxy((std.PtrListProxy*)b);
		return b;
	}

	/// <summary>
	/// Makes the list empty: first, last and end all null.
	/// </summary>
	internal static unsafe std.PtrListProxy* InitEmptyPtrListProxy(std.PtrListProxy* b)
	{
		b->_Myfirst = null;
		b->_Mylast = null;
		b->_Myend = null;
		return b;
	}

	internal static unsafe std.PtrListStorage* InitPtrListStorage(std.PtrListStorage* b)
	{
		std._Zero_then_variadic_args_t tag = default(std._Zero_then_variadic_args_t);
		// The tag is passed along, but InitPtrListCore does not read it.
		InitPtrListCore((std.PtrListCore*)b, tag);
		return b;
	}

	internal static unsafe std.PtrListBase* InitPtrList(std.PtrListBase* b)
	{
		InitPtrListStorage((std.PtrListStorage*)b);
		return b;
	}

	internal static unsafe uint GetObjectVersion(UtObject* b)
	{
		uint result = 0u;
		return result;
	}

	internal static unsafe void SerializeObject(UtObject* b, UtArchive* ar)
	{
	}

	internal static unsafe void DeallocatePtrList(std.PtrListAllocator* b, DB_LIST_ENT** _Ptr, ulong _Count)
	{
		FreeBytes(_Ptr, _Count * 8);
	}

	internal static unsafe std.PtrListProxy* GetPtrListCoreProxyConst(std.PtrListCore* b)
	{
		return (std.PtrListProxy*)b;
	}

	internal static unsafe std.PtrListProxy* GetPtrListProxyConst(std.PtrListStorage* b)
	{
		return GetPtrListCoreProxyConst((std.PtrListCore*)b);
	}

	internal static unsafe DB_LIST_ENT*** GetPtrListFirstConst(std.PtrListStorage* b)
	{
		return (DB_LIST_ENT***)GetPtrListProxyConst(b);
	}

	internal static unsafe ulong GetPtrListCapacity(std.PtrListBase* b)
	{
		// Capacity in 8-byte entries, measured to the end slot, which is the count that
		// DeallocatePtrList turns back into bytes.
		return (ulong)((*(long*)GetPtrListEndSlotConst((std.PtrListStorage*)b) - *(long*)GetPtrListFirstConst((std.PtrListStorage*)b)) >> 3);
	}

	internal static unsafe void TidyPtrList(std.PtrListBase* b)
	{
		OrphanPtrListIterators((std.PtrListStorage*)b);
		// Same tidy order as TidyVector. DestroyListEntryRange has an empty body, so the free is
		// what releases the memory.
		if (*(long*)GetPtrListFirst((std.PtrListStorage*)b) != 0)
		{
			DB_LIST_ENT** last = (DB_LIST_ENT**)(*(long*)GetPtrListLastSlot((std.PtrListStorage*)b));
			DB_LIST_ENT** first = *GetPtrListFirst((std.PtrListStorage*)b);
			DestroyPtrListRange(b, first, last);
			std.PtrListAllocator* allocator = GetPtrListAllocator((std.PtrListStorage*)b);
			ulong capacity = GetPtrListCapacity(b);
			// With a capacity of 4, this frees 4 * 8 = 32 bytes starting at the first slot.
			DeallocatePtrList(allocator, *GetPtrListFirst((std.PtrListStorage*)b), capacity);
			*(long*)GetPtrListFirst((std.PtrListStorage*)b) = 0L;
			*(long*)GetPtrListLastSlot((std.PtrListStorage*)b) = 0L;
			*(long*)GetPtrListEndSlot((std.PtrListStorage*)b) = 0L;
		}
	}

	internal static unsafe DB_LIST_ENT*** GetPtrListLastSlot(std.PtrListStorage* b)
	{
		return &b->_Mylast;
	}

	internal static unsafe DB_LIST_ENT*** GetPtrListLastSlotConst(std.PtrListStorage* b)
	{
		return &b->_Mylast;
	}

	internal static unsafe DB_LIST_ENT*** GetPtrListEndSlot(std.PtrListStorage* b)
	{
		return &b->_Myend;
	}

	internal static unsafe DB_LIST_ENT*** GetPtrListEndSlotConst(std.PtrListStorage* b)
	{
		return &b->_Myend;
	}

	internal static unsafe void ClearPtrList(std.PtrListBase* b)
	{
		TidyPtrList(b);
	}

	internal static unsafe void OrphanPtrListIterators(std.PtrListStorage* b)
	{
		OrphanAllIterators((std._Container_base0*)GetPtrListProxy(b));
	}

	internal static unsafe void DestroyListEntryRange(DB_LIST_ENT** A_0, DB_LIST_ENT** A_1, std.PtrListAllocator* A_2, std.AllocatorTag A_3)
	{
	}

	internal static unsafe std.PtrListAllocator* GetPtrListCoreAllocator(std.PtrListCore* b)
	{
		return (std.PtrListAllocator*)b;
	}

	internal static unsafe std.PtrListAllocator* GetPtrListAllocator(std.PtrListStorage* b)
	{
		return GetPtrListCoreAllocator((std.PtrListCore*)b);
	}

	internal static unsafe void DestroyPtrListRange(std.PtrListBase* b, DB_LIST_ENT** _First, DB_LIST_ENT** _Last)
	{
		DestroyListEntryRange(_First, _Last, GetPtrListAllocator((std.PtrListStorage*)b), default(std.AllocatorTag));
	}

	internal static unsafe std.PtrListProxy* GetPtrListCoreProxy(std.PtrListCore* b)
	{
		return (std.PtrListProxy*)b;
	}

	internal static unsafe std.PtrListProxy* GetPtrListProxy(std.PtrListStorage* b)
	{
		return GetPtrListCoreProxy((std.PtrListCore*)b);
	}

	internal static unsafe DB_LIST_ENT*** GetPtrListFirst(std.PtrListStorage* b)
	{
		return (DB_LIST_ENT***)GetPtrListProxy(b);
	}

	internal static unsafe void ClearPtrListEntries(std.PtrListBase* b)
	{
		OrphanPtrListIterators((std.PtrListStorage*)b);
		// Unlike TidyPtrList, this keeps the buffer. It destroys the used range and then moves the
		// last slot back to first, so the count becomes 0 while the end slot and the capacity stay
		// as they were.
		DB_LIST_ENT** last = (DB_LIST_ENT**)(*(long*)GetPtrListLastSlot((std.PtrListStorage*)b));
		DB_LIST_ENT** first = *GetPtrListFirst((std.PtrListStorage*)b);
		DestroyPtrListRange(b, first, last);
		*(long*)GetPtrListLastSlot((std.PtrListStorage*)b) = *(long*)GetPtrListFirst((std.PtrListStorage*)b);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasPlaneRules(std.OptionalPlaneBase* b)
	{
		// True when the pointer stored at the start of the optional's storage is non-null.
		return GetPlaneRulesPointer(b) != null;
	}

	internal static unsafe PlanesFollowRules* GetPlaneRules(std.OptionalPlaneBase* b)
	{
		// Reads the same pointer as GetPlaneRulesPointer with no check, so callers test
		// HasPlaneRules first if it can be null.
		return *GetPlaneRulesRef((std.OptionalPlaneStorage*)b);
	}

	internal static unsafe Plane* GetPlaneEnd(std.PlaneVector* b)
	{
		// The end of the used planes comes from the last slot, and the begin comes from the first
		// slot.
		return (Plane*)(*(long*)GetPlaneLastSlot((std.PlaneVectorStorage*)b));
	}

	internal static unsafe Plane* GetPlaneBegin(std.PlaneVector* b)
	{
		return *GetPlaneFirst((std.PlaneVectorStorage*)b);
	}

	internal static unsafe PlanesFollowRules** GetPlaneRulesRef(std.OptionalPlaneStorage* b)
	{
		return GetPlaneRulesCoreRef((std.OptionalPlaneCore*)b);
	}

	internal static unsafe PlanesFollowRules* GetPlaneRulesPointer(std.OptionalPlaneBase* b)
	{
		return *GetPlaneRulesRef((std.OptionalPlaneStorage*)b);
	}

	internal static unsafe PlanesFollowRules** GetPlaneRulesCoreRef(std.OptionalPlaneCore* b)
	{
		// Reinterprets the core's address as the slot that holds the rules pointer.
		return (PlanesFollowRules**)b;
	}

	internal static unsafe void ReleasePlaneStorage(std.PlaneVectorStorage* b)
	{
		// Only orphans iterators and frees nothing. ClearPlaneVector calls it as its first step.
		OrphanAllIterators((std._Container_base0*)GetPlaneProxy(b));
	}

	internal static unsafe Plane* PassPlanePointer(Plane* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void DestroyPlaneRange(std.PlaneVector* b, Plane* _First, Plane* _Last)
	{
		DestroyPlaneRangeTrivial(_First, _Last, GetPlaneAllocator((std.PlaneVectorStorage*)b));
	}

	/// <summary>
	/// Does nothing, since planes are plain records that need no destruction.
	/// </summary>
	internal static unsafe void DestroyPlaneRangeTrivial(Plane* _First, Plane* _Last, std.PlaneVectorAllocator* _Al)
	{
	}

	internal static unsafe void DeallocatePlanes(std.PlaneVectorAllocator* b, Plane* _Ptr, ulong _Count)
	{
		// The code sizes each Plane at 1216 bytes, so 2 planes free 2432 bytes.
		FreeBytes(_Ptr, _Count * 1216);
	}

	internal static unsafe std.PlaneVectorAllocator* GetPlaneCoreAllocator(std.PlaneVectorCore* b)
	{
		return (std.PlaneVectorAllocator*)b;
	}

	internal static unsafe std.PlaneVectorAllocator* GetPlaneAllocator(std.PlaneVectorStorage* b)
	{
		return GetPlaneCoreAllocator((std.PlaneVectorCore*)b);
	}

	internal static unsafe std.PlaneVectorProxy* GetPlaneCoreProxyConst(std.PlaneVectorCore* b)
	{
		return (std.PlaneVectorProxy*)b;
	}

	internal static unsafe std.PlaneVectorProxy* GetPlaneProxyConst(std.PlaneVectorStorage* b)
	{
		return GetPlaneCoreProxyConst((std.PlaneVectorCore*)b);
	}

	internal static unsafe Plane** GetPlaneFirstConst(std.PlaneVectorStorage* b)
	{
		return (Plane**)GetPlaneProxyConst(b);
	}

	internal static unsafe ulong GetPlaneCount(std.PlaneVector* b)
	{
		// Divides the byte distance by 1216. For example, end - first = 2432 bytes gives 2.
		return (ulong)((*(long*)GetPlaneEndSlotConst((std.PlaneVectorStorage*)b) - *(long*)GetPlaneFirstConst((std.PlaneVectorStorage*)b)) / 1216);
	}

	internal static unsafe Plane** GetPlaneFirst(std.PlaneVectorStorage* b)
	{
		return (Plane**)GetPlaneProxy(b);
	}

	internal static unsafe std.PlaneVectorProxy* GetPlaneCoreProxy(std.PlaneVectorCore* b)
	{
		return (std.PlaneVectorProxy*)b;
	}

	internal static unsafe std.PlaneVectorProxy* GetPlaneProxy(std.PlaneVectorStorage* b)
	{
		return GetPlaneCoreProxy((std.PlaneVectorCore*)b);
	}

	internal static unsafe void ClearPlaneVector(std.PlaneVector* b)
	{
		ReleasePlaneStorage((std.PlaneVectorStorage*)b);
		if (*(long*)GetPlaneFirst((std.PlaneVectorStorage*)b) != 0)
		{
			Plane* last = (Plane*)(*(long*)GetPlaneLastSlot((std.PlaneVectorStorage*)b));
			Plane* first = *GetPlaneFirst((std.PlaneVectorStorage*)b);
			// DestroyPlaneRange forwards to an empty routine, so nothing runs per plane before the
			// free.
			DestroyPlaneRange(b, first, last);
			std.PlaneVectorAllocator* allocator = GetPlaneAllocator((std.PlaneVectorStorage*)b);
			// This count comes from the end slot, while the destroyed range ends at the last
			// slot. The value is passed to DeallocatePlanes as the element count to
			// free.
			ulong count = GetPlaneCount(b);
			DeallocatePlanes(allocator, *GetPlaneFirst((std.PlaneVectorStorage*)b), count);
			*(long*)GetPlaneFirst((std.PlaneVectorStorage*)b) = 0L;
			*(long*)GetPlaneLastSlot((std.PlaneVectorStorage*)b) = 0L;
			*(long*)GetPlaneEndSlot((std.PlaneVectorStorage*)b) = 0L;
		}
	}

	internal static unsafe Plane** GetPlaneLastSlot(std.PlaneVectorStorage* b)
	{
		return &b->_Mylast;
	}

	internal static unsafe Plane** GetPlaneEndSlot(std.PlaneVectorStorage* b)
	{
		return &b->_Myend;
	}

	internal static unsafe Plane** GetPlaneEndSlotConst(std.PlaneVectorStorage* b)
	{
		return &b->_Myend;
	}

	internal static unsafe void ResetPlaneVector(std.PlaneVector* b)
	{
		ClearPlaneVector(b);
	}

	internal static unsafe double Dot(p_3d* vec1, p_3d* vec2)
	{
		// Multiplies matching x, y and z coordinates and sums them. For example, (1,2,3) and
		// (4,5,6) give 4 + 10 + 18 = 32.
		return *CoordinateAt(vec1, 0) * *CoordinateAt(vec2, 0) + *CoordinateAt(vec1, 1) * *CoordinateAt(vec2, 1) + *CoordinateAt(vec1, 2) * *CoordinateAt(vec2, 2);
	}

	/// <summary>
	/// The address of coordinate i (0 x, 1 y, 2 z).
	/// </summary>
	internal static unsafe double* CoordinateAt(p_3d* v, int i)
	{
		// Steps i doubles from the start of the coordinate array p, with no range check on i.
		return v->p + i;
	}

	internal static unsafe void ReleaseColorTable(std.ByteVectorBase* b)
	{
		DeleteColorTableManager((std.ColorTableHolder*)b);
	}

	/// <summary>
	/// Deletes the held colour table manager, if any. The slot keeps its value.
	/// </summary>
	internal static unsafe void DeleteColorTableManager(std.ColorTableHolder* b)
	{
		// The holder slot is read twice, once for the test and once for the delete.
		if (GetColorTableHolder(b) != null)
		{
			delete(GetColorTableHolder(b));
		}
	}

	internal static unsafe byte* GetByteStringEnd(std.ByteString* b)
	{
		return (byte*)(*(long*)GetByteStringLastSlot((std.ByteStringStorage*)b));
	}

	/// <summary>
	/// Returns the value in the first slot. GetByteStringEnd reads the last slot instead.
	/// </summary>
	internal static unsafe byte* GetByteStringBegin(std.ByteString* b)
	{
		return *GetByteStringFirst((std.ByteStringStorage*)b);
	}

	internal static unsafe void ClearByteStringWrapper(std.ByteString* b)
	{
		ClearByteString(b);
	}

	internal static unsafe std.ByteAllocator* SelectByteAllocator(std.ByteAllocator* b, std.ByteAllocator* _Al)
	{
		// Returns b and ignores _Al.
		return b;
	}

	internal static unsafe byte** GetByteStringFirstConst(std.ByteStringStorage* b)
	{
		return (byte**)GetByteStringProxyConst(b);
	}

	internal static unsafe byte** GetByteStringFirst(std.ByteStringStorage* b)
	{
		return (byte**)GetByteStringProxy(b);
	}

	internal static unsafe std.ByteAllocator* GetByteStringAllocatorConst(std.ByteStringStorage* b)
	{
		return GetByteCoreAllocatorConst((std.ByteStringCore*)b);
	}

	internal static unsafe void ClearByteString(std.ByteString* b)
	{
		OrphanByteStringIterators((std.ByteStringStorage*)b);
		// Same tidy order as the other containers. Here the element size is 1 byte, so the
		// capacity is already a byte count.
		if (*(long*)GetByteStringFirst((std.ByteStringStorage*)b) != 0)
		{
			byte* last = (byte*)(*(long*)GetByteStringLastSlot((std.ByteStringStorage*)b));
			byte* first = *GetByteStringFirst((std.ByteStringStorage*)b);
			DestroyByteRange(b, first, last);
			std.ByteAllocator* allocator = GetByteStringAllocator((std.ByteStringStorage*)b);
			ulong capacity = GetByteStringCapacity(b);
			DeallocateBytes(allocator, *GetByteStringFirst((std.ByteStringStorage*)b), capacity);
			*(long*)GetByteStringFirst((std.ByteStringStorage*)b) = 0L;
			*(long*)GetByteStringLastSlot((std.ByteStringStorage*)b) = 0L;
			*(long*)GetByteStringEndSlot((std.ByteStringStorage*)b) = 0L;
		}
	}

	internal static unsafe byte** GetByteStringLastSlot(std.ByteStringStorage* b)
	{
		return &b->_Mylast;
	}

	internal static unsafe byte** GetByteStringLastSlotConst(std.ByteStringStorage* b)
	{
		return &b->_Mylast;
	}

	internal static unsafe byte** GetByteStringEndSlot(std.ByteStringStorage* b)
	{
		return &b->_Myend;
	}

	internal static unsafe byte** GetByteStringEndSlotConst(std.ByteStringStorage* b)
	{
		return &b->_Myend;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReserveByteString(std.ByteString* b, ulong _Newcapacity)
	{
		*(long*)GetByteStringFirst((std.ByteStringStorage*)b) = 0L;
		*(long*)GetByteStringLastSlot((std.ByteStringStorage*)b) = 0L;
		*(long*)GetByteStringEndSlot((std.ByteStringStorage*)b) = 0L;
		// All three slots were just set to null, so a zero request returns false and leaves the
		// string empty.
		if (_Newcapacity != 0)
		{
			// ThrowVectorTooLong throws when the request is larger than the value from
			// GetByteStringMaxSize, so the allocation below is not reached.
			if (_Newcapacity > GetByteStringMaxSize(b))
			{
				ThrowVectorTooLong();
			}
			// The buffer holds _Newcapacity bytes. The last slot is then set equal to first, so
			// the length starts at 0.
			byte* buffer = AllocateBytes(GetByteStringAllocator((std.ByteStringStorage*)b), _Newcapacity);
			*(long*)GetByteStringFirst((std.ByteStringStorage*)b) = (long)buffer;
			*(long*)GetByteStringLastSlot((std.ByteStringStorage*)b) = *(long*)GetByteStringFirst((std.ByteStringStorage*)b);
			// The end slot marks the full capacity. For example, a buffer at address A with a
			// request of 16 gives first = A, last = A and end = A + 16, which means a length of 0
			// and a capacity of 16.
			ulong end = (ulong)(*(long*)GetByteStringFirst((std.ByteStringStorage*)b)) + _Newcapacity;
			*(long*)GetByteStringEndSlot((std.ByteStringStorage*)b) = (long)end;
			return true;
		}
		return false;
	}

	/// <summary>
	/// The largest length: the smaller of the allocator's limit and long.MaxValue.
	/// </summary>
	internal static unsafe ulong GetByteStringMaxSize(std.ByteString* b)
	{
		ulong maxSize = GetMaxAllocationSize(GetByteStringAllocatorConst((std.ByteStringStorage*)b));
		ulong maxLong = (ulong)MaxLongValue();
		// GetMaxAllocationSize returns ulong.MaxValue, so the long limit wins and the result is
		// 9223372036854775807.
		return *MinPointer(&maxSize, &maxLong);
	}

	internal static unsafe ulong GetByteStringLength(std.ByteString* b)
	{
		// The length is the byte distance from first to the last slot.
		return (ulong)(*(long*)GetByteStringLastSlotConst((std.ByteStringStorage*)b) - *(long*)GetByteStringFirstConst((std.ByteStringStorage*)b));
	}

	internal static unsafe std.ByteAllocator* GetByteCoreAllocatorConst(std.ByteStringCore* b)
	{
		return (std.ByteAllocator*)b;
	}

	internal static unsafe std.ByteStringProxy* GetByteStringProxyConst(std.ByteStringStorage* b)
	{
		return GetByteCoreProxyConst((std.ByteStringCore*)b);
	}

	internal static unsafe std.ByteStringProxy* GetByteStringProxy(std.ByteStringStorage* b)
	{
		return GetByteCoreProxy((std.ByteStringCore*)b);
	}

	internal static unsafe std.ByteAllocator* GetByteStringAllocator(std.ByteStringStorage* b)
	{
		return GetByteCoreAllocator((std.ByteStringCore*)b);
	}

	internal static unsafe void OrphanByteStringIterators(std.ByteStringStorage* b)
	{
		OrphanAllIterators((std._Container_base0*)GetByteStringProxy(b));
	}

	internal static unsafe void DestroyByteRange(std.ByteString* b, byte* _First, byte* _Last)
	{
		DestroyByteRangeTrivial(_First, _Last, GetByteStringAllocator((std.ByteStringStorage*)b), default(std.AllocatorTag));
	}

	internal static unsafe ulong GetByteStringCapacity(std.ByteString* b)
	{
		// The byte distance from first to the end slot. No division is needed because each element
		// is one byte.
		return (ulong)(*(long*)GetByteStringEndSlotConst((std.ByteStringStorage*)b) - *(long*)GetByteStringFirstConst((std.ByteStringStorage*)b));
	}

	internal static unsafe byte* AllocateBytes(std.ByteAllocator* b, ulong _Count)
	{
		// The allocation is requested in bytes, and for one-byte elements that equals the element
		// count.
		return (byte*)AllocateBytesOrHuge(ByteCountBytes(_Count));
	}

	/// <summary>
	/// The byte size of _Count one-byte elements, which is _Count itself.
	/// </summary>
	internal static ulong ByteCountBytes(ulong _Count)
	{
		return _Count;
	}

	internal static unsafe void DeallocateBytes(std.ByteAllocator* b, byte* _Ptr, ulong _Count)
	{
		FreeBytes(_Ptr, _Count);
	}

	internal static unsafe std.ByteStringProxy* GetByteCoreProxyConst(std.ByteStringCore* b)
	{
		return (std.ByteStringProxy*)b;
	}

	internal static unsafe std.ByteStringProxy* GetByteCoreProxy(std.ByteStringCore* b)
	{
		return (std.ByteStringProxy*)b;
	}

	internal static unsafe std.ByteAllocator* GetByteCoreAllocator(std.ByteStringCore* b)
	{
		return (std.ByteAllocator*)b;
	}

	internal static unsafe ulong GetMaxAllocationSize(std.ByteAllocator* A_0)
	{
		// Reports no allocator limit, which leaves GetByteStringMaxSize to the long limit.
		return ulong.MaxValue;
	}

	internal static unsafe IColorTableManager* GetColorTableManager(std.ByteVectorBase* b)
	{
		return GetColorTableHolder((std.ColorTableHolder*)b);
	}

	/// <summary>
	/// The allocator is forwarded into core construction, which sets up the proxy through
	/// InitEmptyByteStringProxy.
	/// </summary>
	internal static unsafe std.ByteStringStorage* InitByteStringStorage(std.ByteStringStorage* b, std.ByteAllocator* _Al)
	{
		// The allocator is passed into core construction, but InitByteStringCore only forwards it
		// and does not store it.
		std.ByteAllocator* allocator = ForwardByteAllocator(_Al);
		std._One_then_variadic_args_t tag = default(std._One_then_variadic_args_t);
		InitByteStringCore((std.ByteStringCore*)b, tag, allocator);
		return b;
	}

	internal static unsafe byte* CopyBytes(std.ByteString* b, byte* _First, byte* _Last, byte* _Dest)
	{
		return CopyBytesTrivial(_First, _Last, _Dest, GetByteStringAllocator((std.ByteStringStorage*)b), default(std._Really_trivial_ptr_iterator_tag), default(std.AllocatorTag));
	}

	internal static unsafe IColorTableManager* GetColorTableHolder(std.ColorTableHolder* b)
	{
		// Reads the manager pointer from the first 8 bytes of the holder.
		return *(IColorTableManager**)b;
	}

	internal static unsafe std.ByteAllocator* ForwardByteAllocator(std.ByteAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ByteStringCore* InitByteStringCore(std.ByteStringCore* b, std._One_then_variadic_args_t __unnamed000, std.ByteAllocator* _Val1)
	{
		ForwardByteAllocator(_Val1);
		// The forwarded allocator is discarded, and only the three slots are set to null.
		InitEmptyByteStringProxy((std.ByteStringProxy*)b);
		return b;
	}

	/// <summary>
	/// Makes the byte string empty: first, last and end all null.
	/// </summary>
	internal static unsafe std.ByteStringProxy* InitEmptyByteStringProxy(std.ByteStringProxy* b)
	{
		b->_Myfirst = null;
		b->_Mylast = null;
		b->_Myend = null;
		return b;
	}

	internal static unsafe long GetPointerDistance(byte** _First, byte** _Last)
	{
		// Subtracts the pointer values held in the two slots, not the slot addresses themselves,
		// so the result is a byte distance between the stored positions.
		return *(long*)_Last - *(long*)_First;
	}

	internal static unsafe void DestroyByteRangeTrivial(byte* A_0, byte* A_1, std.ByteAllocator* A_2, std.AllocatorTag A_3)
	{
	}

	internal static unsafe byte* PassBytePointer(byte* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe byte* PassByteSource(byte* _Src, long __unnamed001)
	{
		return _Src;
	}

	internal static unsafe byte* CopyBytesTrivial(byte* _First, byte* _Last, byte* _Dest, std.ByteAllocator* __unnamed003, std._Really_trivial_ptr_iterator_tag __unnamed004, std.AllocatorTag __unnamed005)
	{
		// The allocator and the tags are not read. The copy is a plain byte move.
		return MoveByteRange(_First, _Last, _Dest);
	}

	/// <summary>
	/// Copies the bytes of [_First, _Last) to _Dest, overlapping or not, and returns the end of the
	/// copy.
	/// </summary>
	internal static unsafe byte* MoveByteRange(byte* _First, byte* _Last, byte* _Dest)
	{
		// The count in bytes. For example, _Last = _First + 5 copies 5 bytes and returns _Dest +
		// 5.
		long count = _Last - _First;
		// The same count is given as the destination size, so MemoryCopy checks against no
		// separate bound. The caller must ensure _Dest has room for count bytes.
		System.Buffer.MemoryCopy(_First, _Dest, count, count);
		return _Dest + count;
	}

	internal static unsafe void SetByteIterator(byte** _It, byte* _UIt)
	{
		*(long*)_It = (long)_UIt;
	}

	internal static unsafe uint* GetDWordAt(CDWordArray* b, long nIndex)
	{
		return DWordElementAt(b, nIndex);
	}

	/// <summary>
	/// The address of element nIndex, with no bounds check.
	/// </summary>
	internal static unsafe uint* DWordElementAt(CDWordArray* b, long nIndex)
	{
		// Each element is a 4-byte uint, so nIndex = 3 addresses m_pData + 12 bytes.
		return b->m_pData + nIndex;
	}

	internal static unsafe int CopyFixedName(FixedNameBuffer* _Destination, char* _Source, ulong _Count)
	{
		// Treats the destination as 2000 wide characters. At most 1999 characters are copied,
		// followed by the terminator, and the return codes are those of CopyWideString.
		return CopyWideString((char*)_Destination, 2000uL, _Source, _Count);
	}

	internal static unsafe char* PassCharPointer(char* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void VerifyCharRange(char** _First, char** _Last)
	{
	}

	/// <summary>
	/// True when the first and last slots are equal, which is the case both for a never-filled
	/// vector and for a cleared one.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsTypedVectorEmpty(std.TypedVector* b)
	{
		return *(long*)GetTypedItemFirstConst((std.TypedVectorStorage*)b) == *(long*)GetTypedItemLastSlotConst((std.TypedVectorStorage*)b);
	}

	internal static unsafe std.TypedItem* GetTypedVectorEnd(std.TypedVector* b)
	{
		return (std.TypedItem*)(*(long*)GetTypedItemLastSlot((std.TypedVectorStorage*)b));
	}

	/// <summary>
	/// Returns the value in the first slot.
	/// </summary>
	internal static unsafe std.TypedItem* GetTypedVectorBegin(std.TypedVector* b)
	{
		return *GetTypedItemFirst((std.TypedVectorStorage*)b);
	}

	internal static unsafe void ClearTypedVector(std.TypedVector* b)
	{
		TidyTypedVector(b);
	}

	internal static unsafe Plane** GetPlanePtrAt(std.PlanePtrVector* b, ulong _Pos)
	{
		// Entries are 8-byte Plane pointers, so _Pos = 1 addresses first + 8 bytes. There is no
		// bounds check.
		return (Plane**)(*(long*)GetPlanePtrFirst((std.PlanePtrStorage*)b) + (long)(_Pos * 8));
	}

	internal static unsafe ulong GetPlanePtrCount(std.PlanePtrVector* b)
	{
		// The count of used plane pointers. For example, last - first = 40 bytes gives 5.
		return (ulong)((*(long*)GetPlanePtrLastSlotConst((std.PlanePtrStorage*)b) - *(long*)GetPlanePtrFirstConst((std.PlanePtrStorage*)b)) >> 3);
	}

	internal static unsafe void ClearPlanePtrVector(std.PlanePtrVector* b)
	{
		TidyPlanePtrVector(b);
	}

	internal static unsafe void ReleaseToolVector(std.ToolVectorBase* b)
	{
		DeleteToolMill((std.ToolCore*)b);
	}

	/// <summary>
	/// Deletes the held mill tool, if any. The slot keeps its value.
	/// </summary>
	internal static unsafe void DeleteToolMill(std.ToolCore* b)
	{
		if (GetToolCoreMill(b) != null)
		{
			delete(GetToolCoreMill(b));
		}
	}

	internal static unsafe std.ItemHandle* DisposeItemHandle(std.ItemHandle* b)
	{
		// Hands the handle's core to ReleaseItemHandleCore and returns the same address.
		ReleaseItemHandleCore((std.ItemHandleCore*)b);
		return b;
	}

	/// <summary>
	/// Compares the begin slot with the last slot. When they are equal the vector holds no entries.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsTlIdVectorEmpty(std.TlIdVectorBase* b)
	{
		return *(long*)GetTlIdBegin((std.TlIdStorage*)b) == *(long*)GetTlIdLastSlotConst((std.TlIdStorage*)b);
	}

	internal static unsafe void ClearTlIdVector(std.TlIdVectorBase* b)
	{
		TidyTlIdVector(b);
	}

	internal static unsafe Plane*** GetPlanePtrFirstConst(std.PlanePtrStorage* b)
	{
		return (Plane***)GetPlanePtrProxyConst(b);
	}

	internal static unsafe Plane*** GetPlanePtrFirst(std.PlanePtrStorage* b)
	{
		return (Plane***)GetPlanePtrProxy(b);
	}

	internal static unsafe std.TypedItem** GetTypedItemFirstConst(std.TypedVectorStorage* b)
	{
		return (std.TypedItem**)GetTypedVectorProxyConst(b);
	}

	internal static unsafe std.TypedItem** GetTypedItemFirst(std.TypedVectorStorage* b)
	{
		return (std.TypedItem**)GetTypedVectorProxy(b);
	}

	internal static unsafe std.TypedVectorAllocator* GetTypedVectorAllocator(std.TypedVectorStorage* b)
	{
		return GetTypedCoreAllocator((std.TypedVectorCore*)b);
	}

	internal static unsafe void TidyTypedVector(std.TypedVector* b)
	{
		OrphanTypedVectorIterators((std.TypedVectorStorage*)b);
		// Unlike the int and plane tidies, this has a destroy step that does work.
		// DestroyTypedItems drops each item's reference before the buffer is freed.
		if (*(long*)GetTypedItemFirst((std.TypedVectorStorage*)b) != 0)
		{
			std.TypedItem* last = (std.TypedItem*)(*(long*)GetTypedItemLastSlot((std.TypedVectorStorage*)b));
			std.TypedItem* first = *GetTypedItemFirst((std.TypedVectorStorage*)b);
			DestroyTypedItemRange(b, first, last);
			std.TypedVectorAllocator* allocator = GetTypedVectorAllocator((std.TypedVectorStorage*)b);
			// Items are 16 bytes each. For example, end - first = 48 bytes gives 3, and
			// DeallocateTypedItems frees 48 bytes.
			ulong capacity = GetTypedVectorCapacity(b);
			DeallocateTypedItems(allocator, *GetTypedItemFirst((std.TypedVectorStorage*)b), capacity);
			*(long*)GetTypedItemFirst((std.TypedVectorStorage*)b) = 0L;
			*(long*)GetTypedItemLastSlot((std.TypedVectorStorage*)b) = 0L;
			*(long*)GetTypedItemEndSlot((std.TypedVectorStorage*)b) = 0L;
		}
	}

	internal static unsafe std.TypedItem** GetTypedItemLastSlot(std.TypedVectorStorage* b)
	{
		return &b->_Mylast;
	}

	internal static unsafe std.TypedItem** GetTypedItemLastSlotConst(std.TypedVectorStorage* b)
	{
		return &b->_Mylast;
	}

	internal static unsafe std.TypedItem** GetTypedItemEndSlot(std.TypedVectorStorage* b)
	{
		return &b->_Myend;
	}

	internal static unsafe std.TypedItem** GetTypedItemEndSlotConst(std.TypedVectorStorage* b)
	{
		return &b->_Myend;
	}

	internal static unsafe void MoveTypedVector(std.TypedVector* b, std.TypedVector* _Right, std.AllocatorTag __unnamed001)
	{
		// SwapContainerBase is a no-op. The three slots are then copied from _Right into b, and
		// _Right's slots are zeroed. Because _Right's first slot is now zero, tidying _Right later
		// skips the free, so the buffer is released only through b.
		SwapTypedVectorProxy((std.TypedVectorStorage*)b, (std.TypedVectorStorage*)_Right);
		*(long*)GetTypedItemFirst((std.TypedVectorStorage*)b) = *(long*)GetTypedItemFirst((std.TypedVectorStorage*)_Right);
		*(long*)GetTypedItemLastSlot((std.TypedVectorStorage*)b) = *(long*)GetTypedItemLastSlot((std.TypedVectorStorage*)_Right);
		*(long*)GetTypedItemEndSlot((std.TypedVectorStorage*)b) = *(long*)GetTypedItemEndSlot((std.TypedVectorStorage*)_Right);
		*(long*)GetTypedItemFirst((std.TypedVectorStorage*)_Right) = 0L;
		*(long*)GetTypedItemLastSlot((std.TypedVectorStorage*)_Right) = 0L;
		*(long*)GetTypedItemEndSlot((std.TypedVectorStorage*)_Right) = 0L;
	}

	internal static unsafe void TidyPlanePtrVector(std.PlanePtrVector* b)
	{
		OrphanPlanePtrIterators((std.PlanePtrStorage*)b);
		if (*(long*)GetPlanePtrFirst((std.PlanePtrStorage*)b) != 0)
		{
			Plane** last = (Plane**)(*(long*)GetPlanePtrLastSlot((std.PlanePtrStorage*)b));
			Plane** first = *GetPlanePtrFirst((std.PlanePtrStorage*)b);
			DestroyPlanePtrRange(b, first, last);
			std.PlanePtrAllocator* allocator = GetPlanePtrAllocator((std.PlanePtrStorage*)b);
			// The capacity is in 8-byte pointers, measured to the end slot. Only the pointer array
			// is freed; the planes it points to are not touched.
			ulong capacity = GetPlanePtrCapacity(b);
			DeallocatePlanePtrs(allocator, *GetPlanePtrFirst((std.PlanePtrStorage*)b), capacity);
			*(long*)GetPlanePtrFirst((std.PlanePtrStorage*)b) = 0L;
			*(long*)GetPlanePtrLastSlot((std.PlanePtrStorage*)b) = 0L;
			*(long*)GetPlanePtrEndSlot((std.PlanePtrStorage*)b) = 0L;
		}
	}

	internal static unsafe Plane*** GetPlanePtrLastSlot(std.PlanePtrStorage* b)
	{
		return &b->_Mylast;
	}

	internal static unsafe Plane*** GetPlanePtrLastSlotConst(std.PlanePtrStorage* b)
	{
		return &b->_Mylast;
	}

	internal static unsafe Plane*** GetPlanePtrEndSlot(std.PlanePtrStorage* b)
	{
		return &b->_Myend;
	}

	internal static unsafe Plane*** GetPlanePtrEndSlotConst(std.PlanePtrStorage* b)
	{
		return &b->_Myend;
	}

	internal static unsafe Cnc.Tool.TlID** GetTlIdBegin(std.TlIdStorage* b)
	{
		return (Cnc.Tool.TlID**)GetTlIdProxyConst(b);
	}

	internal static unsafe void TidyTlIdVector(std.TlIdVectorBase* b)
	{
		OrphanTlIdIterators((std.TlIdStorage*)b);
		if (*(long*)GetTlIdFirst((std.TlIdStorage*)b) != 0)
		{
			Cnc.Tool.TlID* last = (Cnc.Tool.TlID*)(*(long*)GetTlIdLastSlot((std.TlIdStorage*)b));
			Cnc.Tool.TlID* first = *GetTlIdFirst((std.TlIdStorage*)b);
			DestroyTlIdRange(b, first, last);
			std.TlIdAllocator* allocator = GetTlIdAllocator((std.TlIdStorage*)b);
			// The count passed to the free call comes from the end slot, not from the last slot
			// used for the destroy range.
			ulong count = GetTlIdCount(b);
			FreeTlIdBlock(allocator, *GetTlIdFirst((std.TlIdStorage*)b), count);
			*(long*)GetTlIdFirst((std.TlIdStorage*)b) = 0L;
			*(long*)GetTlIdLastSlot((std.TlIdStorage*)b) = 0L;
			*(long*)GetTlIdEndSlot((std.TlIdStorage*)b) = 0L;
		}
	}

	internal static unsafe Cnc.Tool.TlID** GetTlIdLastSlot(std.TlIdStorage* b)
	{
		return &b->_Mylast;
	}

	internal static unsafe Cnc.Tool.TlID** GetTlIdLastSlotConst(std.TlIdStorage* b)
	{
		return &b->_Mylast;
	}

	internal static unsafe Cnc.Tool.TlID** GetTlIdEndSlot(std.TlIdStorage* b)
	{
		return &b->_Myend;
	}

	internal static unsafe Cnc.Tool.TlID** GetTlIdEndSlotConst(std.TlIdStorage* b)
	{
		return &b->_Myend;
	}

	internal static unsafe std.PlanePtrProxy* GetPlanePtrProxyConst(std.PlanePtrStorage* b)
	{
		return GetPlanePtrCoreProxyConst((std.PlanePtrCore*)b);
	}

	internal static unsafe std.PlanePtrProxy* GetPlanePtrProxy(std.PlanePtrStorage* b)
	{
		return GetPlanePtrCoreProxy((std.PlanePtrCore*)b);
	}

	internal static unsafe std.PlanePtrAllocator* GetPlanePtrAllocator(std.PlanePtrStorage* b)
	{
		return GetPlanePtrCoreAllocator((std.PlanePtrCore*)b);
	}

	internal static unsafe void OrphanPlanePtrIterators(std.PlanePtrStorage* b)
	{
		OrphanAllIterators((std._Container_base0*)GetPlanePtrProxy(b));
	}

	internal static unsafe std.TypedVectorAllocator* GetTypedCoreAllocator(std.TypedVectorCore* b)
	{
		return (std.TypedVectorAllocator*)b;
	}

	internal static unsafe std.TypedVectorProxy* GetTypedVectorProxyConst(std.TypedVectorStorage* b)
	{
		return GetTypedCoreProxyConst((std.TypedVectorCore*)b);
	}

	internal static unsafe std.TypedVectorProxy* GetTypedVectorProxy(std.TypedVectorStorage* b)
	{
		return GetTypedCoreProxy((std.TypedVectorCore*)b);
	}

	internal static unsafe void SwapTypedVectorProxy(std.TypedVectorStorage* b, std.TypedVectorStorage* _Right)
	{
		std.TypedVectorProxy* left = GetTypedVectorProxy(b);
		std.TypedVectorProxy* right = GetTypedVectorProxy(_Right);
		// Both proxies are passed as _Container_base0, whose swap does nothing.
		SwapContainerBase((std._Container_base0*)left, (std._Container_base0*)right);
	}

	/// <summary>
	/// Does nothing, since a _Container_base0 keeps no iterators to swap.
	/// </summary>
	internal static unsafe void SwapContainerBase(std._Container_base0* _Left, std._Container_base0* _Right)
	{
	}

	internal static unsafe void OrphanTypedVectorIterators(std.TypedVectorStorage* b)
	{
		OrphanAllIterators((std._Container_base0*)GetTypedVectorProxy(b));
	}

	internal static unsafe void DestroyTypedItemRange(std.TypedVector* b, std.TypedItem* _First, std.TypedItem* _Last)
	{
		DestroyTypedItems(_First, _Last, GetTypedVectorAllocator((std.TypedVectorStorage*)b));
	}

	/// <summary>
	/// Drops the reference each item in [_First, _Last) holds.
	/// </summary>
	internal static unsafe void DestroyTypedItems(std.TypedItem* _First, std.TypedItem* _Last, std.TypedVectorAllocator* _Al)
	{
		// Visits each item from _First up to but not including _Last. An empty range where _First
		// == _Last does nothing.
		for (; _First != _Last; _First++)
		{
			DestroyTypedItem(_First);
		}
	}

	internal static unsafe ulong GetTypedVectorCapacity(std.TypedVector* b)
	{
		// The shift by 4 divides by the 16-byte item size. For example, 64 bytes gives 4.
		return (ulong)((*(long*)GetTypedItemEndSlotConst((std.TypedVectorStorage*)b) - *(long*)GetTypedItemFirstConst((std.TypedVectorStorage*)b)) >> 4);
	}

	internal static unsafe void DeallocateTypedItems(std.TypedVectorAllocator* b, std.TypedItem* _Ptr, ulong _Count)
	{
		// Converts the item count back to bytes at 16 bytes per item.
		FreeBytes(_Ptr, _Count * 16);
	}

	internal static unsafe void DestroyPlanePtrRange(std.PlanePtrVector* b, Plane** _First, Plane** _Last)
	{
		DestroyPlanePtrRangeTrivial(_First, _Last, GetPlanePtrAllocator((std.PlanePtrStorage*)b));
	}

	internal static unsafe void DestroyPlanePtrRangeTrivial(Plane** _First, Plane** _Last, std.PlanePtrAllocator* _Al)
	{
	}

	internal static unsafe ulong GetPlanePtrCapacity(std.PlanePtrVector* b)
	{
		return (ulong)((*(long*)GetPlanePtrEndSlotConst((std.PlanePtrStorage*)b) - *(long*)GetPlanePtrFirstConst((std.PlanePtrStorage*)b)) >> 3);
	}

	internal static unsafe void DeallocatePlanePtrs(std.PlanePtrAllocator* b, Plane** _Ptr, ulong _Count)
	{
		FreeBytes(_Ptr, _Count * 8);
	}

	internal static unsafe Cnc.Tool.TlID** GetTlIdFirst(std.TlIdStorage* b)
	{
		return (Cnc.Tool.TlID**)GetTlIdProxy(b);
	}

	internal static unsafe std.TlIdProxy* GetTlIdProxyConst(std.TlIdStorage* b)
	{
		return GetTlIdCoreProxyConst((std.TlIdCore*)b);
	}

	internal static unsafe std.TlIdAllocator* GetTlIdAllocator(std.TlIdStorage* b)
	{
		return GetTlIdCoreAllocator((std.TlIdCore*)b);
	}

	internal static unsafe void OrphanTlIdIterators(std.TlIdStorage* b)
	{
		OrphanAllIterators((std._Container_base0*)GetTlIdProxy(b));
	}

	internal static unsafe void DestroyTlIdRange(std.TlIdVectorBase* b, Cnc.Tool.TlID* _First, Cnc.Tool.TlID* _Last)
	{
		DestroyTlIdRangeTrivial(_First, _Last, GetTlIdAllocator((std.TlIdStorage*)b));
	}

	/// <summary>
	/// Does nothing, since tool ids are plain records that need no destruction.
	/// </summary>
	internal static unsafe void DestroyTlIdRangeTrivial(Cnc.Tool.TlID* _First, Cnc.Tool.TlID* _Last, std.TlIdAllocator* _Al)
	{
	}

	internal static unsafe ulong GetTlIdCount(std.TlIdVectorBase* b)
	{
		// The code sizes each tool id at 24 bytes. For example, end - first = 72 bytes gives 3.
		return (ulong)((*(long*)GetTlIdEndSlotConst((std.TlIdStorage*)b) - *(long*)GetTlIdBegin((std.TlIdStorage*)b)) / 24);
	}

	internal static unsafe void FreeTlIdBlock(std.TlIdAllocator* b, Cnc.Tool.TlID* _Ptr, ulong _Count)
	{
		// With a count of 3, this frees 3 * 24 = 72 bytes.
		FreeBytes(_Ptr, _Count * 24uL);
	}

	internal static unsafe std.PlanePtrProxy* GetPlanePtrCoreProxyConst(std.PlanePtrCore* b)
	{
		return (std.PlanePtrProxy*)b;
	}

	internal static unsafe std.PlanePtrProxy* GetPlanePtrCoreProxy(std.PlanePtrCore* b)
	{
		return (std.PlanePtrProxy*)b;
	}

	internal static unsafe std.PlanePtrAllocator* GetPlanePtrCoreAllocator(std.PlanePtrCore* b)
	{
		return (std.PlanePtrAllocator*)b;
	}

	internal static unsafe std.TypedVectorProxy* GetTypedCoreProxyConst(std.TypedVectorCore* b)
	{
		return (std.TypedVectorProxy*)b;
	}

	internal static unsafe std.TypedVectorProxy* GetTypedCoreProxy(std.TypedVectorCore* b)
	{
		return (std.TypedVectorProxy*)b;
	}

	internal static unsafe std.TlIdProxy* GetTlIdCoreProxyConst(std.TlIdCore* b)
	{
		return (std.TlIdProxy*)b;
	}

	internal static unsafe std.TlIdAllocator* GetTlIdCoreAllocator(std.TlIdCore* b)
	{
		return (std.TlIdAllocator*)b;
	}

	internal static unsafe std.TlIdProxy* GetTlIdProxy(std.TlIdStorage* b)
	{
		return GetTlIdCoreProxy((std.TlIdCore*)b);
	}

	internal static unsafe std.TlIdProxy* GetTlIdCoreProxy(std.TlIdCore* b)
	{
		return (std.TlIdProxy*)b;
	}

	internal static unsafe Cnc.Tool.TlToolMill* GetToolMill(std.ToolVectorBase* b)
	{
		return GetToolCoreMill((std.ToolCore*)b);
	}

	internal static unsafe std.TypedVectorAllocator* ForwardTypedAllocator(std.TypedVectorAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.TypedVectorStorage* InitTypedVectorStorage(std.TypedVectorStorage* b, std.TypedVectorAllocator* _Al)
	{
		// The allocator is forwarded, but ConstructWithValue does not read it and only nulls the
		// three slots.
		std.TypedVectorAllocator* allocator = ForwardTypedAllocatorValue(_Al);
		std._One_then_variadic_args_t tag = default(std._One_then_variadic_args_t);
		ConstructWithValue((std.TypedVectorCore*)b, tag, allocator);
		return b;
	}

	/// <summary>
	/// Constructs the vector with the given allocator, empty: first, last and end all null.
	/// </summary>
	internal static unsafe std.TypedVectorCore* ConstructWithValue(std.TypedVectorCore* b, std._One_then_variadic_args_t __unnamed000, std.TypedVectorAllocator* _Val1)
	{
		b->_Myfirst = null;
		b->_Mylast = null;
		b->_Myend = null;
		return b;
	}

	internal static unsafe std.TypedVector* ForwardTypedVector(std.TypedVector* _Arg)
	{
		return _Arg;
	}

	internal static unsafe Cnc.Tool.TlToolMill* GetToolCoreMill(std.ToolCore* b)
	{
		// Reads the mill tool pointer from the first 8 bytes of the tool core.
		return *(Cnc.Tool.TlToolMill**)b;
	}

	internal static unsafe std.TypedVectorAllocator* ForwardTypedAllocatorValue(std.TypedVectorAllocator* _Arg)
	{
		return _Arg;
	}
}
