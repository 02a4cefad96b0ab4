internal partial class Module1 {
    internal static unsafe ent* GetEntry(std.dm* self) {
        ent* result = ReadEntryPointer(self);
        return result;
    }
    /// <summary>
    /// Does nothing for a null entry. The slot is not cleared after deletion, so the same owner
    /// must not be freed again.
    /// </summary>
    internal static unsafe void FreeEntry(std.dm* self) {
        if (ReadEntryPointer(self) != null) {
            std.dp* deleter = CastToDpPointer((std.dn*)self);
            ent* entry = ReadEntryPointer(self);
            DeleteEntry(deleter, entry);
        }
    }
    internal static unsafe std.dp* CastToDpPointer(std.dn* self) {
        std.dp* result = CastToDp((std.dq*)self);
        return result;
    }
    internal static unsafe ent* ReadEntryPointer(std.dm* self) {
        ent* result = *GetEntryPointerSlot((std.dn*)self);
        return result;
    }
    /// <summary>
    /// The size passed to delete is the 12208-byte entry block, the same size ZeroEntryBlock
    /// clears. The two sizes must agree.
    /// </summary>
    internal static unsafe void DeleteEntry(std.dp* self, ent* _Ptr) {
        delete((void*)_Ptr, 12208ul);
    }
    internal static unsafe std.dp* CastToDp(std.dq* self) {
        std.dp* result = (std.dp*)self;
        return result;
    }
    internal static unsafe ent** GetEntryPointerSlot(std.dn* self) {
        ent** result = CastToEntrySlot((std.dq*)self);
        return result;
    }
    internal static unsafe ent** CastToEntrySlot(std.dq* self) {
        ent** result = (ent**)self;
        return result;
    }
    internal static unsafe OpExtentsData* ReadExtentsPointer(std.dk* self) {
        OpExtentsData* result = ReadExtentsData((std.dr*)self);
        return result;
    }
    internal static unsafe ent* ClearEntryBlock(ent* self) {
        ZeroEntryBlock((EntityBase*)self);
        return self;
    }
    internal static unsafe OpExtentsData* ReadExtentsData(std.dr* self) {
        OpExtentsData* result = *(OpExtentsData**)self;
        return result;
    }
    /// <summary>
    /// Clears all 12208 bytes of the entry block. Keep this size in step with DeleteEntry.
    /// </summary>
    internal static unsafe EntityBase* ZeroEntryBlock(EntityBase* self) {
        memset((void*)self, 0, 12208ul);
        return self;
    }
    internal static unsafe std.dm* InitEntryPointer(std.dm* self, ent* _Ptr) {
        InitEntryPair((std.dq*)self, default, &_Ptr);
        return self;
    }
    /// <summary>
    /// Copies the 8-byte entry pointer from source into the first slot. The tag only selects this
    /// overload.
    /// </summary>
    internal static unsafe std.dq* InitEntryPair(std.dq* self, std._Zero_then_variadic_args_t tag, ent** source) {
        *(long*)self = *(long*)ForwardEntrySlot(source);
        return self;
    }
    internal static unsafe ent** ForwardEntrySlot(ent** _Arg) {
        ent** result = _Arg;
        return result;
    }
    /// <summary>
    /// Returns the angle of the vector in radians, in the range [0, 2π). The values read at index 0
    /// and 1 are used as x and y.
    /// </summary>
    internal static unsafe double SweepAngle(p_2d* vec) {
        double angle, result;
        // A squared length below 1e-12, which is a length under 1e-6, returns 0 instead of an
        // angle, so near-zero vectors always map to 0.
        if (*CoordinateAt(vec, 0) * *CoordinateAt(vec, 0) + *CoordinateAt(vec, 1) * *CoordinateAt(vec, 1) < 1e-12) {
            result = 0d;
        } else {
            double y;
            double x = *CoordinateAt(vec, 0);
            y = *CoordinateAt(vec, 1);
            angle = atan2(y, x);
            // atan2 yields a value in (-π, π], and negative results are shifted up by 2π. Example:
            // (0, -1) gives -π/2, which is stored as 3π/2 ≈ 4.712.
            if (angle < 0d) {
                angle = angle + 6.283185307179586;
            }
            result = angle;
        }
        return result;
    }
    /// <summary>
    /// Address of coordinate i of the point: 0 is x, 1 is y.
    /// </summary>
    internal static unsafe double* CoordinateAt(p_2d* v, int i) {
        double* result = &v->p[i];
        return result;
    }
    /// <summary>
    /// Returns 0 after copying. It also returns 0 when _SourceSize is zero, and then neither
    /// pointer is checked. A null destination returns 22 and leaves memory untouched. A null source
    /// returns 22, and a destination smaller than the source returns 34. In both of those cases the
    /// whole destination is zeroed first, so callers never see a partial copy.
    /// </summary>
    internal static unsafe int CopySafe(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize) {
        int result;
        if (_SourceSize == 0ul) {
            result = 0;
        } else {
            int destinationValid;
            if (_Destination != null) {
                destinationValid = 1;
            } else {
                destinationValid = 0;
            }
            int sizeValid, sourceValid;
            int destinationCheck = destinationValid;
            // errno is set and the CRT invalid-parameter handler runs before the code is returned.
            // The destination is not written.
            if (destinationCheck == 0) {
                *_errno() = 22;
                _invalid_parameter_noinfo();
                result = 22;
            } else if (_Source == null || _DestinationSize < _SourceSize) {
                memset(_Destination, 0, _DestinationSize);
                int sourcePresent;
                if (_Source != null) {
                    sourcePresent = 1;
                } else {
                    sourcePresent = 0;
                }
                sourceValid = sourcePresent;
                if (sourceValid == 0) {
                    *_errno() = 22;
                    _invalid_parameter_noinfo();
                    result = 22;
                } else {
                    int sizeFits;
                    if (_DestinationSize >= _SourceSize) {
                        sizeFits = 1;
                    } else {
                        sizeFits = 0;
                    }
                    sizeValid = sizeFits;
                    // Example: _DestinationSize 8 and _SourceSize 16 clears the 8 bytes and
                    // returns 34. Nothing from the source is copied.
                    if (sizeValid == 0) {
                        *_errno() = 34;
                        _invalid_parameter_noinfo();
                        result = 34;
                    } else {
                        result = 22;
                    }
                }
            } else {
                memcpy(_Destination, _Source, _SourceSize);
                result = 0;
            }
        }
        return result;
    }
    internal static double Abs(double _Xx) {
        double result = fabs(_Xx);
        return result;
    }
    internal static unsafe void DestroyPlanesShared(std.fy* self) {
        ReleasePlanesSharedBase((std.ga*)self);
    }
    internal static unsafe std.fy* ConstructPlanesShared(std.fy* self) {
        InitPlanesSharedBase((std.ga*)self);
        return self;
    }
    internal static unsafe std.ga* InitPlanesSharedBase(std.ga* self) {
        self->_Ptr = null;
        self->_Rep = null;
        return self;
    }
    /// <summary>
    /// Drops one reference. The last one deletes the planes object, and the last weak reference
    /// then frees the reference-count block.
    /// </summary>
    internal static unsafe void ReleasePlanesSharedBase(std.ga* self) {
        std._Ref_count_base* rep = self->_Rep;
        if (rep != null && --rep->_Uses == 0) {
            DeletePlanes(null, ((std.gd*)rep)->_Ptr);
            if (--rep->_Weaks == 0) {
                DestroyRefCount((std.gd*)rep);
                delete((void*)rep, (ulong)sizeof(std.gd));
            }
        }
    }
    /// <summary>
    /// Does nothing when no planes object is held.
    /// </summary>
    internal static unsafe void FreePlanes(std.fz* self) {
        if (ReadPlanesPointer(self) != null) {
            std.fx* deleter = GetPlanesDeleter((std.gb*)self);
            DorririaPlanes.SaveRestoreActivePlanes* planes = ReadPlanesPointer(self);
            DeletePlanes(deleter, planes);
        }
    }
    /// <summary>
    /// Deletes the planes object: restores the active planes it saved, then frees it.
    /// </summary>
    internal static unsafe void DeletePlanes(std.fx* deleter, DorririaPlanes.SaveRestoreActivePlanes* p) {
        DorririaPlanes* planes = getPlanesManager();
        mcp_set_base_view_id(planes, PlaneType.GView, (short)p->gview);
        mcp_set_base_view_id(planes, PlaneType.CPlane, (short)p->cplane);
        mcp_set_base_view_id(planes, PlaneType.TPlane, (short)p->tplane);
        mcp_set_base_view_id(planes, PlaneType.WCS, (short)p->wcs);
        delete((void*)p, (ulong)sizeof(DorririaPlanes.SaveRestoreActivePlanes));
    }
    internal static unsafe std.fx* GetPlanesDeleter(std.gb* self) {
        std.fx* result = CastToPlanesDeleter((std.gc*)self);
        return result;
    }
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes* ReadPlanesPointer(std.fz* self) {
        DorririaPlanes.SaveRestoreActivePlanes* result = *GetPlanesPointerSlot((std.gb*)self);
        return result;
    }
    internal static unsafe std.fx* CastToPlanesDeleter(std.gc* self) {
        std.fx* result = (std.fx*)self;
        return result;
    }
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes** GetPlanesPointerSlot(std.gb* self) {
        DorririaPlanes.SaveRestoreActivePlanes** result = CastToPlanesSlot((std.gc*)self);
        return result;
    }
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes** CastToPlanesSlot(std.gc* self) {
        DorririaPlanes.SaveRestoreActivePlanes** result = (DorririaPlanes.SaveRestoreActivePlanes**)self;
        return result;
    }
    internal static unsafe void SwapPlanesShared(std.fy* self, std.fy* _Other) {
        SwapPlanesSharedBase((std.ga*)self, (std.ga*)_Other);
    }
    internal static unsafe void SwapPlanesSharedBase(std.ga* a, std.ga* b) {
        std.ga held = *a;
        *a = *b;
        *b = held;
    }
    internal static unsafe std.fz* ForwardPlanesOwner(std.fz* _Arg) {
        std.fz* result = _Arg;
        return result;
    }
    /// <summary>
    /// Hands the pointer to the caller and nulls the owned slot. That is the same slot
    /// ReadPlanesPointer reads, so a later FreePlanes deletes nothing and the caller becomes
    /// responsible for the object.
    /// </summary>
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes* ReleasePlanes(std.fz* self) {
        DorririaPlanes.SaveRestoreActivePlanes* result;
        DorririaPlanes.SaveRestoreActivePlanes* planes = ReadPlanesPointer(self);
        *(long*)GetOwnedPlanesSlot((std.gb*)self) = 0L;
        result = planes;
        return result;
    }
    internal static unsafe void DestroyRefCount(std.gd* self) {
        DestroyRefCountBase((std._Ref_count_base*)self);
    }
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes** CastToOwnedPlanesSlot(std.gc* self) {
        DorririaPlanes.SaveRestoreActivePlanes** result = (DorririaPlanes.SaveRestoreActivePlanes**)self;
        return result;
    }
    internal static unsafe std.fx* CastToOwnedPlanesDeleter(std.gc* self) {
        std.fx* result = (std.fx*)self;
        return result;
    }
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes** GetOwnedPlanesSlot(std.gb* self) {
        DorririaPlanes.SaveRestoreActivePlanes** result = CastToOwnedPlanesSlot((std.gc*)self);
        return result;
    }
    internal static unsafe void SetPlanesPointer(std.fy* self, DorririaPlanes.SaveRestoreActivePlanes* _Px, std._Ref_count_base* _Rx) {
        SetPlanesSharedBase((std.ga*)self, _Px, _Rx);
        EnableSharedFromThisPlanes(self, _Px, default);
    }
    internal static unsafe void SetPlanesSharedBase(std.ga* self, DorririaPlanes.SaveRestoreActivePlanes* _Px, std._Ref_count_base* _Rx) {
        self->_Ptr = _Px;
        self->_Rep = _Rx;
    }
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes** ForwardPlanesSlot(DorririaPlanes.SaveRestoreActivePlanes** _Arg) {
        DorririaPlanes.SaveRestoreActivePlanes** result = _Arg;
        return result;
    }
    internal static unsafe std.fx* ForwardPlanesDeleterValue(std.fx* _Val) {
        std.fx* result = _Val;
        return result;
    }
    internal static unsafe std.fx* ForwardPlanesDeleter(std.fx* _Arg) {
        std.fx* result = _Arg;
        return result;
    }
    /// <summary>
    /// Only the pointer is copied, into the first 8 bytes. The deleter argument is forwarded but
    /// not stored.
    /// </summary>
    internal static unsafe std.gc* InitPlanesPair(std.gc* self, std._One_then_variadic_args_t tag, std.fx* _Val1, DorririaPlanes.SaveRestoreActivePlanes** source) {
        ForwardPlanesDeleterArgument(_Val1);
        *(long*)self = *(long*)ForwardPlanesSource(source);
        return self;
    }
    internal static unsafe std.fx* ForwardPlanesDeleterArgument(std.fx* _Arg) {
        std.fx* result = _Arg;
        return result;
    }
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes** ForwardPlanesSource(DorririaPlanes.SaveRestoreActivePlanes** _Arg) {
        DorririaPlanes.SaveRestoreActivePlanes** result = _Arg;
        return result;
    }
    internal static unsafe void EnableSharedFromThisPlanes(std.fy* owner, DorririaPlanes.SaveRestoreActivePlanes* planes, std.EmptyTag tag) {
    }
    internal static unsafe void DestroyRefCountBase(std._Ref_count_base* self) {
    }
    internal static unsafe std._Ref_count_base** ForwardRefCountSlot(std._Ref_count_base** _Arg) {
        std._Ref_count_base** result = _Arg;
        return result;
    }
    /// <summary>
    /// Both branches throw MFC exceptions, so this never returns normally. Call it only with a
    /// failing HRESULT. The single value tested becomes a memory exception. Every other value
    /// becomes an OLE exception, success codes included.
    /// </summary>
    internal static void ThrowForHResult(int hr) {
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        } else {
            AfxThrowOleException(hr);
        }
    }
    /// <summary>
    /// Stores the 64-bit time directly as the CTime's first 8 bytes, with no range check.
    /// </summary>
    internal static unsafe ATL.CTime* SetCTimeValue(ATL.CTime* self, long time) {
        *(long*)self = time;
        return self;
    }
    internal static unsafe void DestroyTypedItem(std.TypedItem* self) {
        ReleaseTypedItemBase((std.he*)self);
    }
    internal static unsafe std.TypedItem* ConstructTypedItem(std.TypedItem* self) {
        InitTypedItemBase((std.he*)self);
        return self;
    }
    internal static unsafe void DestroyItemHandle(std.ItemHandle* self) {
        ReleaseItemHandleCore((std.ItemHandleCore*)self);
    }
    /// <summary>
    /// Drops one reference to the tool assembly. The last one frees the assembly, and the last weak
    /// reference then frees the reference-count block.
    /// </summary>
    internal static unsafe void ReleaseTypedItemBase(std.he* self) {
        std._Ref_count_base* rep = self->_Rep;
        if (rep != null && --rep->_Uses == 0) {
            delete((void*)self->_Ptr, (ulong)sizeof(Cnc.Tool.TlAssembly));
            if (--rep->_Weaks == 0) {
                delete((void*)rep, (ulong)sizeof(std._Ref_count_base));
            }
        }
    }
    internal static unsafe std.he* InitTypedItemBase(std.he* self) {
        self->_Ptr = null;
        self->_Rep = null;
        return self;
    }
    internal static unsafe void ReleaseItemHandleCore(std.ItemHandleCore* self) {
        ReleaseTypedItemBase((std.he*)self);
    }
    internal static unsafe std.hh* CopyIntAllocator(std.hh* self, std.hh* _Al) {
        std.hh* result = self;
        return result;
    }
    /// <summary>
    /// Overwrites the three buffer slots with null without freeing them, so any earlier buffer must
    /// already be released. For a zero capacity it returns false and leaves the buffer empty.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ReserveCapacity(std.hb* self, ulong _Newcapacity) {
        *(long*)GetIntFirstSlot((std.hi*)self) = 0L;
        *(long*)GetIntLastSlot((std.hi*)self) = 0L;
        *(long*)GetIntEndSlot((std.hi*)self) = 0L;
        bool result;
        if (_Newcapacity == 0ul) {
            result = false;
        } else {
            if (_Newcapacity > GetIntMaxSize(self)) {
                ThrowVectorTooLong();
            }
            long end, last;
            int* buffer = AllocateInts(GetIntAllocator((std.hi*)self), _Newcapacity);
            *(long*)GetIntFirstSlot((std.hi*)self) = (long)buffer;
            last = *(long*)GetIntFirstSlot((std.hi*)self);
            *(long*)GetIntLastSlot((std.hi*)self) = last;
            // The buffer starts empty: the second slot equals the first, and the third slot is the
            // first plus the capacity in bytes. Example: 10 ints put the third slot 40 bytes past
            // the first.
            end = *(long*)GetIntFirstSlot((std.hi*)self) + (long)_Newcapacity * 4L;
            *(long*)GetIntEndSlot((std.hi*)self) = end;
            result = true;
        }
        return result;
    }
    internal static unsafe int** GetIntLastSlot(std.hi* self) {
        int** result = &self->_Mylast;
        return result;
    }
    internal static unsafe int** GetIntEndSlot(std.hi* self) {
        int** result = &self->_Myend;
        return result;
    }
    internal static unsafe ulong GetIntMaxSize(std.hb* self) {
        ulong maxCount = GetMaxIntCount(GetIntAllocatorView((std.hi*)self));
        ulong maxLong = (ulong)MaxLongValue();
        ulong result = *MinPointer(&maxCount, &maxLong);
        return result;
    }
    /// <summary>
    /// Never returns: a vector asked for more elements than it can hold.
    /// </summary>
    internal static void ThrowVectorTooLong() {
        throw new System.InvalidOperationException("vector too long");
    }
    internal static unsafe Cnc.Tool.TlAssembly* GetTypedItemAssembly(std.TypedItem* self) {
        Cnc.Tool.TlAssembly* result = ReadTypedItemAssembly((std.he*)self);
        return result;
    }
    internal static unsafe Cnc.Tool.TlAssembly* GetItemHandleAssembly(std.ItemHandle* self) {
        Cnc.Tool.TlAssembly* result = ReadItemHandleAssembly((std.ItemHandleCore*)self);
        return result;
    }
    internal static unsafe std.hi* InitIntVectorValue(std.hi* self, std.hh* _Al) {
        std.hh* allocator = ForwardIntAllocator(_Al);
        std._One_then_variadic_args_t tag;
        InitIntAllocatorPair((std.hj*)self, tag, allocator);
        return self;
    }
    internal static unsafe int* UninitializedMoveInts(std.hb* self, int* _First, int* _Last, int* _Dest) {
        int* result = UninitializedCopyIntsTrivial(_First, _Last, _Dest, GetIntAllocator((std.hi*)self), default, default);
        return result;
    }
    internal static unsafe Cnc.Tool.TlAssembly* ReadItemHandleAssembly(std.ItemHandleCore* self) {
        Cnc.Tool.TlAssembly* result = *(Cnc.Tool.TlAssembly**)self;
        return result;
    }
    internal static unsafe Cnc.Tool.TlAssembly* ReadTypedItemAssembly(std.he* self) {
        Cnc.Tool.TlAssembly* result = *(Cnc.Tool.TlAssembly**)self;
        return result;
    }
    internal static unsafe std.hh* ForwardIntAllocator(std.hh* _Arg) {
        std.hh* result = _Arg;
        return result;
    }
    internal static unsafe std.hj* InitIntAllocatorPair(std.hj* self, std._One_then_variadic_args_t tag, std.hh* _Val1) {
        ForwardIntAllocator(_Val1);
        InitEmptyIntStorage((std.hn*)self);
        return self;
    }
    internal static unsafe std.hn* InitEmptyIntStorage(std.hn* self) {
        self->_Myfirst = null;
        self->_Mylast = null;
        self->_Myend = null;
        return self;
    }
    internal static unsafe int* UninitializedCopyIntsTrivial(int* _First, int* _Last, int* _Dest, std.hh* allocator, std._Really_trivial_ptr_iterator_tag iteratorTag, std.AllocatorTag allocatorTag) {
        int* result = MoveIntRange(_First, _Last, _Dest);
        return result;
    }
    /// <summary>
    /// Moves the ints (the ranges may overlap) and returns the end of the destination range.
    /// </summary>
    internal static unsafe int* MoveIntRange(int* _First, int* _Last, int* _Dest) {
        long bytes = (long)((byte*)_Last - (byte*)_First);
        System.Buffer.MemoryCopy(_First, _Dest, bytes, bytes);
        int* result = _Dest + (_Last - _First);
        return result;
    }
    internal static unsafe void SeekIntIterator(int** _It, int* _UIt) {
        *(long*)_It = (long)_UIt;
    }
    internal static unsafe long IntDistance(int** _First, int** _Last) {
        long result = *(long*)_Last - *(long*)_First >> 2;
        return result;
    }
    internal static unsafe int* GetUnwrappedIntSource(int* _Src, long count) {
        int* result = _Src;
        return result;
    }
    internal static unsafe int* UnfancyInt(int* _Ptr) {
        int* result = _Ptr;
        return result;
    }
    internal static unsafe void* AllocateBytes(ulong _Bytes) {
        void* result = @new(_Bytes);
        return result;
    }
    /// <summary>
    /// operator new: a block from the one native heap, freed by delete or FreeBytes. Throws
    /// OutOfMemoryException when the heap cannot supply it.
    /// </summary>
    internal static unsafe void* @new(ulong _Size) {
        if (_Size > (ulong)long.MaxValue) {
            throw new System.OutOfMemoryException();
        }
        void* result = (void*)System.Runtime.InteropServices.Marshal.AllocHGlobal((System.IntPtr)(long)_Size);
        return result;
    }
    internal static unsafe void* AllocateBytesOrHuge(ulong _Bytes) {
        void* result;
        if (_Bytes >= 4096ul) {
            result = AllocateHugeBytes(_Bytes);
        } else if (_Bytes != 0ul) {
            result = AllocateBytes(_Bytes);
        } else {
            result = null;
        }
        return result;
    }
    /// <summary>
    /// Allocates a block of 4096 bytes or more from the same heap; FreeBytes frees it.
    /// </summary>
    internal static unsafe void* AllocateHugeBytes(ulong _Bytes) {
        void* result = @new(_Bytes);
        return result;
    }
    /// <summary>
    /// Byte size for _Count four-byte ints. Counts above 4611686018427387903 (2^62 - 1) would wrap
    /// when multiplied by 4, so the result saturates to ulong.MaxValue instead. Example: 2^62 ints
    /// times 4 wraps to 0, which would otherwise request an empty block.
    /// </summary>
    internal static ulong GetMaxSafeByteCount(ulong _Count) {
        ulong bytes, result;
        bytes = _Count * 4ul;
        if (4611686018427387903ul < _Count) {
            bytes = ulong.MaxValue;
        }
        result = bytes;
        return result;
    }
    internal static unsafe int* AllocateInts(std.hh* self, ulong _Count) {
        int* result = (int*)AllocateBytesOrHuge(GetMaxSafeByteCount(_Count));
        return result;
    }
    /// <summary>
    /// Compares the pointed-to values and returns the pointer to the smaller one. On a tie _Left is
    /// returned.
    /// </summary>
    internal static unsafe ulong* MinPointer(ulong* _Left, ulong* _Right) {
        ulong* smaller;
        if (*_Right < *_Left) {
            smaller = _Right;
        } else {
            smaller = _Left;
        }
        ulong* result = smaller;
        return result;
    }
    /// <summary>
    /// Must match the overflow limit in GetMaxSafeByteCount.
    /// </summary>
    internal static unsafe ulong GetMaxIntCount(std.hh* allocator) {
        ulong result = 4611686018427387903ul;
        return result;
    }
    internal static long MaxLongValue() {
        long result = long.MaxValue;
        return result;
    }
    /// <summary>
    /// Shifting the byte distance right by 2 gives the int count. Example: 40 bytes gives 10.
    /// </summary>
    internal static unsafe ulong GetIntSize(std.hb* self) {
        ulong result = (ulong)(*(long*)GetIntLastSlotView((std.hi*)self) - *(long*)GetIntFirstSlotView((std.hi*)self) >> 2);
        return result;
    }
    internal static unsafe int** GetIntLastSlotView(std.hi* self) {
        int** result = &self->_Mylast;
        return result;
    }
    internal static unsafe std.hh* CastPairToIntAllocatorView(std.hj* self) {
        std.hh* result = (std.hh*)self;
        return result;
    }
    internal static unsafe std.hh* GetIntAllocatorView(std.hi* self) {
        std.hh* result = CastPairToIntAllocatorView((std.hj*)self);
        return result;
    }
    internal static unsafe void OrphanAllIterators(std._Container_base0* self) {
    }
    internal static unsafe void OrphanIntIterators(std.hi* self) {
        OrphanAllIterators((std._Container_base0*)GetIntStorage(self));
    }
    internal static unsafe void DestroyIntRange(int* first, int* last, std.hh* allocator, std.AllocatorTag tag) {
    }
    internal static unsafe void DestroyInts(std.hb* self, int* _First, int* _Last) {
        DestroyIntRange(_First, _Last, GetIntAllocator((std.hi*)self), default);
    }
    /// <summary>
    /// The byte count is _Count * 4. _Count must be the capacity the block was allocated with, not
    /// the current size.
    /// </summary>
    internal static unsafe void DeallocateInts(std.hh* self, int* _Ptr, ulong _Count) {
        FreeBytes((void*)_Ptr, _Count * 4ul);
    }
    /// <summary>
    /// Frees a block from AllocateBytesOrHuge, whichever way it was allocated.
    /// </summary>
    internal static unsafe void FreeBytes(void* _Ptr, ulong _Bytes) {
        delete(_Ptr, _Bytes);
    }
    internal static unsafe std.hh* CastPairToIntAllocator(std.hj* self) {
        std.hh* result = (std.hh*)self;
        return result;
    }
    internal static unsafe std.hh* GetIntAllocator(std.hi* self) {
        std.hh* result = CastPairToIntAllocator((std.hj*)self);
        return result;
    }
    internal static unsafe std.hn* CastPairToIntStorageView(std.hj* self) {
        std.hn* result = (std.hn*)self;
        return result;
    }
    internal static unsafe std.hn* GetIntStorageView(std.hi* self) {
        std.hn* result = CastPairToIntStorageView((std.hj*)self);
        return result;
    }
    internal static unsafe int** GetIntFirstSlotView(std.hi* self) {
        int** result = (int**)GetIntStorageView(self);
        return result;
    }
    internal static unsafe ulong GetIntCapacity(std.hb* self) {
        ulong result = (ulong)(*(long*)GetIntEndSlotView((std.hi*)self) - *(long*)GetIntFirstSlotView((std.hi*)self) >> 2);
        return result;
    }
    internal static unsafe int** GetIntEndSlotView(std.hi* self) {
        int** result = &self->_Myend;
        return result;
    }
    internal static unsafe int** GetIntFirstSlot(std.hi* self) {
        int** result = (int**)GetIntStorage(self);
        return result;
    }
    internal static unsafe std.hn* CastPairToIntStorage(std.hj* self) {
        std.hn* result = (std.hn*)self;
        return result;
    }
    internal static unsafe std.hn* GetIntStorage(std.hi* self) {
        std.hn* result = CastPairToIntStorage((std.hj*)self);
        return result;
    }
    /// <summary>
    /// Destroys only the constructed range, from the first slot to the second, then frees the full
    /// capacity, then nulls all three slots so a second call does nothing. The capacity is read
    /// before the first slot is cleared, because it is measured from that slot.
    /// </summary>
    internal static unsafe void ReleaseBuffer(std.hb* self) {
        OrphanIntIterators((std.hi*)self);
        if (*(long*)GetIntFirstSlot((std.hi*)self) != 0L) {
            int* first;
            ulong capacity;
            int* rangeFirst;
            int* rangeLast = (int*)*(long*)GetIntLastSlot((std.hi*)self);
            rangeFirst = *GetIntFirstSlot((std.hi*)self);
            DestroyInts(self, rangeFirst, rangeLast);
            std.hh* allocator = GetIntAllocator((std.hi*)self);
            capacity = GetIntCapacity(self);
            first = *GetIntFirstSlot((std.hi*)self);
            DeallocateInts(allocator, first, capacity);
            *(long*)GetIntFirstSlot((std.hi*)self) = 0L;
            *(long*)GetIntLastSlot((std.hi*)self) = 0L;
            *(long*)GetIntEndSlot((std.hi*)self) = 0L;
        }
    }
    internal static unsafe void ReleaseBufferWrapper(std.hb* self) {
        ReleaseBuffer(self);
    }
    internal static unsafe std.hh* ConstructIntAllocator(std.hh* self) {
        return self;
    }
    internal static unsafe std.hj* InitIntAllocatorPairDefault(std.hj* self, std._Zero_then_variadic_args_t tag) {
        ConstructIntAllocator((std.hh*)self);
        InitEmptyIntStorage((std.hn*)self);
        return self;
    }
    internal static unsafe std.hi* ConstructIntVectorStorage(std.hi* self) {
        std._Zero_then_variadic_args_t tag;
        InitIntAllocatorPairDefault((std.hj*)self, tag);
        return self;
    }
    internal static unsafe std.hb* ConstructIntBuffer(std.hb* self) {
        ConstructIntVectorStorage((std.hi*)self);
        return self;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std.ho* self, std.ho* _Right) {
        int flag;
        if (!IteratorEqual(self, _Right)) {
            flag = 1;
        } else {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }
    internal static unsafe std.hp* IteratorIncrement(std.hp* self) {
        IteratorBaseIncrement((std.ho*)self);
        std.hp* result = self;
        return result;
    }
    internal static unsafe std.hq* IteratorDereference(std.hp* self) {
        std.hq* result = UnfancyItem(IteratorBaseDereference((std.ho*)self));
        return result;
    }
    internal static unsafe std.hq* UnfancyItem(std.hq* _Ptr) {
        std.hq* result = _Ptr;
        return result;
    }
    /// <summary>
    /// Fills the caller-supplied iterator with the current end pointer and returns that same
    /// iterator.
    /// </summary>
    internal static unsafe std.hp* ItemsEnd(Block24_20* self, std.hp* iterator) {
        std.hp* returned;
        std.hq* last;
        std.hv* storage = ForwardItemStorage(GetItemStorage((std.hu*)self));
        last = *GetItemLastSlot((std.hu*)self);
        ConstructItemIterator(iterator, last, (std._Container_base0*)storage);
        returned = iterator;
        return returned;
    }
    internal static unsafe std.hq** GetItemLastSlot(std.hu* self) {
        std.hq** result = &self->_Mylast;
        return result;
    }
    /// <summary>
    /// Same as ItemsEnd but starts at the first slot. With an empty buffer both slots are null, so
    /// begin equals end.
    /// </summary>
    internal static unsafe std.hp* ItemsBegin(Block24_20* self, std.hp* iterator) {
        std.hp* returned;
        std.hq* first;
        std.hv* storage = ForwardItemStorage(GetItemStorage((std.hu*)self));
        first = *GetItemFirstSlot((std.hu*)self);
        ConstructItemIterator(iterator, first, (std._Container_base0*)storage);
        returned = iterator;
        return returned;
    }
    internal static unsafe void PushItem(Block24_20* self, std.hq* _Val) {
        EmplaceItem(self, ForwardItemValue(_Val));
    }
    /// <summary>
    /// When room is left the value is built in place. Otherwise EmplaceItemReallocate receives the
    /// value along with the current end.
    /// </summary>
    internal static unsafe std.hq* EmplaceItem(Block24_20* self, std.hq* value) {
        std.hq* returned;
        if (HasUnusedCapacity(self)) {
            returned = EmplaceItemWithCapacity(self, ForwardItemArgument(value));
        } else {
            std.hq* inserted;
            std.hq* last;
            std.hq* forwarded = ForwardItemArgument(value);
            last = *GetItemLastSlot((std.hu*)self);
            inserted = EmplaceItemReallocate(self, last, forwarded);
            returned = inserted;
        }
        return returned;
    }
    /// <summary>
    /// Inserts the value at _Whereptr into a new block grown by GrowCapacity, moves the old items
    /// around it, frees the old block and returns the new item's address.
    /// </summary>
    internal static unsafe std.hq* EmplaceItemReallocate(Block24_20* self, std.hq* _Whereptr, std.hq* value) {
        std.hw* allocator = GetItemAllocator((std.hu*)self);
        std.hq* first = *GetItemFirstSlot((std.hu*)self);
        std.hq* last = *GetItemLastSlot((std.hu*)self);
        ulong oldSize = GetItemSize(self);
        if (oldSize == GetItemMaxSize(self)) {
            ThrowVectorTooLong();
        }
        ulong newSize = oldSize + 1ul;
        ulong newCapacity = GrowCapacity(self, newSize);
        std.hq* newFirst = AllocateItems(allocator, newCapacity);
        std.hq* inserted = newFirst + (_Whereptr - first);
        ConstructItem(allocator, inserted, value);
        UninitializedMoveItems(self, first, _Whereptr, newFirst);
        UninitializedMoveItems(self, _Whereptr, last, inserted + 1);
        if (first != null) {
            DestroyItemRange(self, first, last);
            DeallocateItems(allocator, first, GetItemCapacity(self));
        }
        *GetItemFirstSlot((std.hu*)self) = newFirst;
        *GetItemLastSlot((std.hu*)self) = newFirst + newSize;
        *GetItemEndSlot((std.hu*)self) = newFirst + newCapacity;
        return inserted;
    }
    /// <summary>
    /// Constructs the value in place at the current end, then advances the end by one 16-byte item.
    /// The returned pointer is read before the advance, so it addresses the new item.
    /// </summary>
    internal static unsafe std.hq* EmplaceItemWithCapacity(Block24_20* self, std.hq* value) {
        std.hq* returned, inserted;
        std.hq* oldLast, newLast;
        std.hq* target;
        std.hq* forwarded = ForwardItemArgument(value);
        target = UnfancyItemPointer(*GetItemLastSlot((std.hu*)self));
        ConstructItem(GetItemAllocator((std.hu*)self), target, forwarded);
        newLast = *GetItemLastSlot((std.hu*)self);
        oldLast = *GetItemLastSlot((std.hu*)self);
        OrphanItemRange(self, oldLast, newLast);
        inserted = *GetItemLastSlot((std.hu*)self);
        std.hq** lastSlot = GetItemLastSlot((std.hu*)self);
        *(long*)lastSlot = *(long*)lastSlot + 16L;
        returned = inserted;
        return returned;
    }
    internal static unsafe void ConstructItem(std.hw* self, std.hq* _Ptr, std.hq* value) {
        *(std.hq*)@new(16ul, (void*)_Ptr) = *value;
    }
    internal static unsafe void DestroyItems(Block24_20* self) {
        TidyItems(self);
    }
    internal static unsafe Block24_20* ConstructItems(Block24_20* self) {
        ConstructItemVectorStorage((std.hu*)self);
        return self;
    }
    /// <summary>
    /// Byte distance divided by the 1672-byte element size. Example: a span of 3344 bytes is 2
    /// elements.
    /// </summary>
    internal static unsafe ulong GetElementCount(Block24_11* self) {
        ulong result = (ulong)((*(long*)GetEntryTableLastSlotView((std.hx*)self) - *(long*)GetEntryTableFirstSlotView((std.hx*)self)) / 1672L);
        return result;
    }
    internal static unsafe EntryTable** GetEntryTableLastSlotView(std.hx* self) {
        EntryTable** result = &self->_Mylast;
        return result;
    }
    internal static unsafe EntryTable* GetEntryTableLast(Block24_11* self) {
        EntryTable* result = (EntryTable*)*(long*)GetEntryTableLastSlot((std.hx*)self);
        return result;
    }
    internal static unsafe EntryTable** GetEntryTableLastSlot(std.hx* self) {
        EntryTable** result = &self->_Mylast;
        return result;
    }
    internal static unsafe EntryTable* GetEntryTableFirst(Block24_11* self) {
        EntryTable* result = *GetEntryTableFirstSlot((std.hx*)self);
        return result;
    }
    internal static unsafe void DestroyEntryTables(Block24_11* self) {
        TidyEntryTables(self);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std.ho* self, std.ho* _Right) {
        CompareIteratorCheck(self, _Right);
        int flag;
        if (*(long*)self == *(long*)_Right) {
            flag = 1;
        } else {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// Items are 16 bytes apart, matching the shift by 4 used for item counts.
    /// </summary>
    internal static unsafe std.ho* IteratorBaseIncrement(std.ho* self) {
        *(long*)self = *(long*)self + 16L;
        std.ho* result = self;
        return result;
    }
    internal static unsafe std.hq* IteratorBaseDereference(std.ho* self) {
        std.hq* result = *(std.hq**)self;
        return result;
    }
    internal static unsafe std.hp* ConstructItemIterator(std.hp* self, std.hq* _Parg, std._Container_base0* _Pvector) {
        InitItemIteratorBase((std.ho*)self, _Parg, _Pvector);
        return self;
    }
    internal static unsafe std.hq** GetItemFirstSlot(std.hu* self) {
        std.hq** result = (std.hq**)GetItemStorage(self);
        return result;
    }
    internal static unsafe std.hv* GetItemStorage(std.hu* self) {
        std.hv* result = CastToItemStorage((std.hy*)self);
        return result;
    }
    internal static unsafe std.hw* GetItemAllocator(std.hu* self) {
        std.hw* result = CastToItemAllocator((std.hy*)self);
        return result;
    }
    internal static unsafe std.hu* ConstructItemVectorStorage(std.hu* self) {
        std._Zero_then_variadic_args_t tag;
        InitItemPairDefault((std.hy*)self, tag);
        return self;
    }
    internal static unsafe void OrphanItemRange(Block24_20* self, std.hq* first, std.hq* last) {
    }
    /// <summary>
    /// Same order as ReleaseBuffer: destroy the constructed items, free by capacity, then null the
    /// slots.
    /// </summary>
    internal static unsafe void TidyItems(Block24_20* self) {
        OrphanItemIterators((std.hu*)self);
        if (*(long*)GetItemFirstSlot((std.hu*)self) != 0L) {
            std.hq* first;
            ulong capacity;
            std.hq* rangeFirst;
            std.hq* rangeLast = *GetItemLastSlot((std.hu*)self);
            rangeFirst = *GetItemFirstSlot((std.hu*)self);
            DestroyItemRange(self, rangeFirst, rangeLast);
            std.hw* allocator = GetItemAllocator((std.hu*)self);
            capacity = GetItemCapacity(self);
            first = *GetItemFirstSlot((std.hu*)self);
            DeallocateItems(allocator, first, capacity);
            *(long*)GetItemFirstSlot((std.hu*)self) = 0L;
            *(long*)GetItemLastSlot((std.hu*)self) = 0L;
            *(long*)GetItemEndSlot((std.hu*)self) = 0L;
        }
    }
    internal static unsafe std.hq** GetItemEndSlot(std.hu* self) {
        std.hq** result = &self->_Myend;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasUnusedCapacity(Block24_20* self) {
        int flag;
        if (*(long*)GetItemEndSlotView((std.hu*)self) != *(long*)GetItemLastSlotView((std.hu*)self)) {
            flag = 1;
        } else {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }
    internal static unsafe std.hq** GetItemEndSlotView(std.hu* self) {
        std.hq** result = &self->_Myend;
        return result;
    }
    internal static unsafe std.hq** GetItemLastSlotView(std.hu* self) {
        std.hq** result = &self->_Mylast;
        return result;
    }
    internal static unsafe EntryTable** GetEntryTableFirstSlotView(std.hx* self) {
        EntryTable** result = (EntryTable**)GetEntryTableStorageView(self);
        return result;
    }
    internal static unsafe EntryTable** GetEntryTableFirstSlot(std.hx* self) {
        EntryTable** result = (EntryTable**)GetEntryTableStorage(self);
        return result;
    }
    /// <summary>
    /// Same order as ReleaseBuffer, with 1672-byte EntryTable elements.
    /// </summary>
    internal static unsafe void TidyEntryTables(Block24_11* self) {
        OrphanEntryTableIterators((std.hx*)self);
        if (*(long*)GetEntryTableFirstSlot((std.hx*)self) != 0L) {
            EntryTable* first;
            ulong capacity;
            EntryTable* rangeFirst;
            EntryTable* rangeLast = (EntryTable*)*(long*)GetEntryTableLastSlot((std.hx*)self);
            rangeFirst = *GetEntryTableFirstSlot((std.hx*)self);
            DestroyEntryTableRange(self, rangeFirst, rangeLast);
            std.ia* allocator = GetEntryTableAllocator((std.hx*)self);
            capacity = GetEntryTableCapacity(self);
            first = *GetEntryTableFirstSlot((std.hx*)self);
            DeallocateEntryTables(allocator, first, capacity);
            *(long*)GetEntryTableFirstSlot((std.hx*)self) = 0L;
            *(long*)GetEntryTableLastSlot((std.hx*)self) = 0L;
            *(long*)GetEntryTableEndSlot((std.hx*)self) = 0L;
        }
    }
    internal static unsafe EntryTable** GetEntryTableEndSlot(std.hx* self) {
        EntryTable** result = &self->_Myend;
        return result;
    }
    internal static unsafe std.hv* CastToItemStorage(std.hy* self) {
        std.hv* result = (std.hv*)self;
        return result;
    }
    internal static unsafe std.hw* CastToItemAllocator(std.hy* self) {
        std.hw* result = (std.hw*)self;
        return result;
    }
    internal static unsafe void CompareIteratorCheck(std.ho* self, std.ho* _Right) {
    }
    internal static unsafe std.ho* InitItemIteratorBase(std.ho* self, std.hq* _Parg, std._Container_base0* _Pvector) {
        *(long*)self = (long)_Parg;
        AdoptIterator((std._Iterator_base0*)self, (void*)_Pvector);
        return self;
    }
    internal static unsafe void OrphanItemIterators(std.hu* self) {
        OrphanAllIterators((std._Container_base0*)GetItemStorage(self));
    }
    internal static unsafe void DestroyItemRange(Block24_20* self, std.hq* _First, std.hq* _Last) {
        DestroyItemRangeTrivial(_First, _Last, GetItemAllocator((std.hu*)self), default);
    }
    /// <summary>
    /// Shifting by 4 divides by the 16-byte item size. Example: 64 bytes of capacity hold 4 items.
    /// </summary>
    internal static unsafe ulong GetItemCapacity(Block24_20* self) {
        ulong result = (ulong)(*(long*)GetItemEndSlotView((std.hu*)self) - *(long*)GetItemFirstSlotView((std.hu*)self) >> 4);
        return result;
    }
    /// <summary>
    /// Frees _Count * 16 bytes. Pass the capacity the block was allocated with.
    /// </summary>
    internal static unsafe void DeallocateItems(std.hw* self, std.hq* _Ptr, ulong _Count) {
        FreeBytes((void*)_Ptr, _Count * 16ul);
    }
    internal static unsafe std.hz* GetEntryTableStorageView(std.hx* self) {
        std.hz* result = CastToEntryTableStorageView((std.ib*)self);
        return result;
    }
    internal static unsafe std.hz* GetEntryTableStorage(std.hx* self) {
        std.hz* result = CastToEntryTableStorage((std.ib*)self);
        return result;
    }
    internal static unsafe std.ia* GetEntryTableAllocator(std.hx* self) {
        std.ia* result = CastToEntryTableAllocator((std.ib*)self);
        return result;
    }
    internal static unsafe void OrphanEntryTableIterators(std.hx* self) {
        OrphanAllIterators((std._Container_base0*)GetEntryTableStorage(self));
    }
    internal static unsafe void DestroyEntryTableRange(Block24_11* self, EntryTable* _First, EntryTable* _Last) {
        DestroyEntryTableRangeTrivial(_First, _Last, GetEntryTableAllocator((std.hx*)self), default);
    }
    internal static unsafe ulong GetEntryTableCapacity(Block24_11* self) {
        ulong result = (ulong)((*(long*)GetEntryTableEndSlotView((std.hx*)self) - *(long*)GetEntryTableFirstSlotView((std.hx*)self)) / 1672L);
        return result;
    }
    internal static unsafe EntryTable** GetEntryTableEndSlotView(std.hx* self) {
        EntryTable** result = &self->_Myend;
        return result;
    }
    /// <summary>
    /// Each EntryTable occupies 1672 bytes, and _Count must be the allocated capacity.
    /// </summary>
    internal static unsafe void DeallocateEntryTables(std.ia* self, EntryTable* _Ptr, ulong _Count) {
        FreeBytes((void*)_Ptr, _Count * 1672ul);
    }
    internal static unsafe std.hq** GetItemFirstSlotView(std.hu* self) {
        std.hq** result = (std.hq**)GetItemStorageView(self);
        return result;
    }
    internal static unsafe std.hv* GetItemStorageView(std.hu* self) {
        std.hv* result = CastToItemStorageView((std.hy*)self);
        return result;
    }
    internal static unsafe std.hz* CastToEntryTableStorageView(std.ib* self) {
        std.hz* result = (std.hz*)self;
        return result;
    }
    internal static unsafe std.hz* CastToEntryTableStorage(std.ib* self) {
        std.hz* result = (std.hz*)self;
        return result;
    }
    internal static unsafe std.ia* CastToEntryTableAllocator(std.ib* self) {
        std.ia* result = (std.ia*)self;
        return result;
    }
    internal static unsafe std.hv* CastToItemStorageView(std.hy* self) {
        std.hv* result = (std.hv*)self;
        return result;
    }
    internal static unsafe std.hv* ForwardItemStorage(std.hv* _Val) {
        std.hv* result = _Val;
        return result;
    }
    internal static unsafe std.hq* ForwardItemValue(std.hq* _Arg) {
        std.hq* result = _Arg;
        return result;
    }
    internal static unsafe std.hq* ForwardItemArgument(std.hq* _Arg) {
        std.hq* result = _Arg;
        return result;
    }
    internal static unsafe std.hq* UnfancyItemPointer(std.hq* _Ptr) {
        std.hq* result = _Ptr;
        return result;
    }
    internal static unsafe std.hy* InitItemPairDefault(std.hy* self, std._Zero_then_variadic_args_t tag) {
        ConstructItemAllocator((std.hw*)self);
        InitEmptyItemStorage((std.hv*)self);
        return self;
    }
    internal static unsafe std.hv* InitEmptyItemStorage(std.hv* self) {
        self->_Myfirst = null;
        self->_Mylast = null;
        self->_Myend = null;
        return self;
    }
    /// <summary>
    /// Grows by half the current capacity, but never below _Newsize. If growing by half would pass
    /// the limit from GetItemMaxSize, _Newsize is used as is. Example: capacity 10 needing 11 gives
    /// 15, and capacity 0 needing 1 gives 1.
    /// </summary>
    internal static unsafe ulong GrowCapacity(Block24_20* self, ulong _Newsize) {
        ulong result;
        ulong oldCapacity = GetItemCapacity(self);
        if (oldCapacity > GetItemMaxSize(self) - oldCapacity / 2ul) {
            result = _Newsize;
        } else {
            ulong geometric = oldCapacity + oldCapacity / 2ul;
            if (geometric < _Newsize) {
                result = _Newsize;
            } else {
                result = geometric;
            }
        }
        return result;
    }
    internal static unsafe ulong GetItemMaxSize(Block24_20* self) {
        ulong maxCount = GetMaxItemCount(GetItemAllocatorView((std.hu*)self));
        ulong maxLong = (ulong)MaxLongValue();
        ulong result = *MinPointer(&maxCount, &maxLong);
        return result;
    }
    internal static unsafe std.hq* UninitializedMoveItems(Block24_20* self, std.hq* _First, std.hq* _Last, std.hq* _Dest) {
        std.hq* result = MoveItemRange(_First, _Last, _Dest, GetItemAllocator((std.hu*)self));
        return result;
    }
    /// <summary>
    /// Moves the 16-byte items (the ranges may overlap) and returns the end of the destination range.
    /// </summary>
    internal static unsafe std.hq* MoveItemRange(std.hq* _First, std.hq* _Last, std.hq* _Dest, std.hw* allocator) {
        long bytes = (long)((byte*)_Last - (byte*)_First);
        System.Buffer.MemoryCopy(_First, _Dest, bytes, bytes);
        std.hq* result = _Dest + (_Last - _First);
        return result;
    }
    internal static unsafe ulong GetItemSize(Block24_20* self) {
        ulong result = (ulong)(*(long*)GetItemLastSlotView((std.hu*)self) - *(long*)GetItemFirstSlotView((std.hu*)self) >> 4);
        return result;
    }
    internal static unsafe std.hq* AllocateItems(std.hw* self, ulong _Count) {
        std.hq* result = (std.hq*)AllocateBytesOrHuge(GetMaxElementCount(_Count));
        return result;
    }
    internal static unsafe std.hw* ConstructItemAllocator(std.hw* self) {
        return self;
    }
    /// <summary>
    /// Must match the overflow limit in GetMaxElementCount.
    /// </summary>
    internal static unsafe ulong GetMaxItemCount(std.hw* allocator) {
        ulong result = 1152921504606846975ul;
        return result;
    }
    internal static unsafe std.hw* GetItemAllocatorView(std.hu* self) {
        std.hw* result = CastToItemAllocatorView((std.hy*)self);
        return result;
    }
    internal static unsafe void UninitializedMoveItemsTagged(Block24_20* self, std.hq* _First, std.hq* _Last, std.hq* _Dest, std.AllocatorTag tag) {
        MoveItemRange(_First, _Last, _Dest, GetItemAllocator((std.hu*)self));
    }
    internal static unsafe std.hw* CastToItemAllocatorView(std.hy* self) {
        std.hw* result = (std.hw*)self;
        return result;
    }
    internal static unsafe DB_LIST_ENT** ForwardListEntrySlot(DB_LIST_ENT** _Arg) {
        DB_LIST_ENT** result = _Arg;
        return result;
    }
    internal static unsafe short* ForwardShort(short* _Arg) {
        short* result = _Arg;
        return result;
    }
    internal static unsafe void DestroyItemRangeTrivial(std.hq* first, std.hq* last, std.hw* allocator, std.AllocatorTag tag) {
    }
    internal static unsafe void DestroyEntryTableRangeTrivial(EntryTable* first, EntryTable* last, std.ia* allocator, std.AllocatorTag tag) {
    }
    internal static unsafe long ItemDistance(std.hq** _First, std.hq** _Last) {
        long result = *(long*)_Last - *(long*)_First >> 4;
        return result;
    }
    internal static unsafe std.hq* UnfancyItemRange(std.hq* _Ptr) {
        std.hq* result = _Ptr;
        return result;
    }
    internal static unsafe std.hq* GetUnwrappedItemSource(std.hq* _Src, long count) {
        std.hq* result = _Src;
        return result;
    }
    internal static unsafe void SeekItemIterator(std.hq** _It, std.hq* _UIt) {
        *(long*)_It = (long)_UIt;
    }
    internal static unsafe std._Unused_parameter* ConstructUnusedParameter(std._Unused_parameter* self, std.AllocatorTag* tag) {
        return self;
    }
    /// <summary>
    /// Same guard for 16-byte items. The limit 1152921504606846975 is 2^60 - 1, and 2^60 * 16 would
    /// wrap to 0. This limit must stay equal to GetMaxItemCount.
    /// </summary>
    internal static ulong GetMaxElementCount(ulong _Count) {
        ulong bytes, result;
        bytes = _Count * 16ul;
        if (1152921504606846975ul < _Count) {
            bytes = ulong.MaxValue;
        }
        result = bytes;
        return result;
    }
    /// <summary>
    /// Placement form: it returns _Where and allocates nothing, so _Size is ignored.
    /// </summary>
    internal static unsafe void* @new(ulong _Size, void* _Where) {
        void* result = _Where;
        return result;
    }
    internal static unsafe void AdoptIterator(std._Iterator_base0* self, void* parent) {
    }
    internal static unsafe ATL.IAtlStringMgr* GetStringManager() {
        ATL.IAtlStringMgr* result = AfxGetStringManager();
        return result;
    }
    /// <summary>
    /// Handles a failed assembly load by looking for a file named after the requested simple name
    /// plus ".dll" in the folder of the executing assembly. Version, culture and public key in the
    /// request are ignored, since only AssemblyName.Name is used.
    /// </summary>
    internal static System.Reflection.Assembly ResolveAssemblyFromDirectory(object sender, System.ResolveEventArgs args) {
        try {
            System.Reflection.Assembly executing = System.Reflection.Assembly.GetExecutingAssembly();
            if (executing != null) {
                System.Reflection.AssemblyName requested = new System.Reflection.AssemblyName(args.Name);
                string directory = System.IO.Path.GetDirectoryName(executing.Location);
                string path = string.Concat(System.IO.Path.Combine(directory, requested.Name), ".dll");
                // When the file is missing this returns null, which leaves the load unresolved by
                // this handler. Only the .dll extension is tried.
                if (System.IO.File.Exists(path)) {
                    return System.Reflection.Assembly.LoadFrom(path);
                }
            }
        } catch (System.Exception exception) {
            // Any exception thrown while resolving is passed to LogException, and the handler then returns
            // null.
            LogException(exception);
            return null;
        }
        return null;
    }
}
