internal partial class Module1 {
    /// <summary>
    /// Returns the pointer the owner holds, read through ReadEntryPointer, and leaves ownership
    /// where it is, so the caller must not free the result.
    /// </summary>
    internal static unsafe ent* GetEntry(std.EntryPtr* self) {
        ent* result = ReadEntryPointer(self);
        return result;
    }
    /// <summary>
    /// Destroys an owning entry pointer. An owner holding null is skipped, so an empty or already
    /// released owner is harmless here; otherwise the entry goes to DeleteEntry. The slot itself is
    /// not cleared here.
    /// </summary>
    internal static unsafe void FreeEntry(std.EntryPtr* self) {
        if (ReadEntryPointer(self) != null) {
            // The deleter view and the pointer slot are both casts of the same pair address
            // (CastToEntryDeleter and CastToEntrySlot add no offset). The deleter carries no data
            // and DeleteEntry ignores it.
            std.EntryDeleter* deleter = GetEntryDeleter((std.EntryPtrBase*)self);
            // The pointer is read again rather than reused from the test above; both reads go
            // through the same slot, so they give the same value.
            ent* entry = ReadEntryPointer(self);
            DeleteEntry(deleter, entry);
        }
    }
    internal static unsafe std.EntryDeleter* GetEntryDeleter(std.EntryPtrBase* self) {
        return CastToEntryDeleter((std.EntryPtrPair*)self);
    }
    internal static unsafe ent* ReadEntryPointer(std.EntryPtr* self) {
        return *GetEntryPointerSlot((std.EntryPtrBase*)self);
    }
    /// <summary>
    /// Frees the entry as a raw block of 12208 bytes, the same size ClearEntryBlock and
    /// ZeroEntryBlock clear. No per-entry cleanup runs first, and the deleter argument is not used.
    /// </summary>
    internal static unsafe void DeleteEntry(std.EntryDeleter* self, ent* _Ptr) {
        delete((void*)_Ptr, 12208ul);
    }
    /// <summary>
    /// A plain reinterpretation: the deleter view starts at the first byte of the pair, with no
    /// offset.
    /// </summary>
    internal static unsafe std.EntryDeleter* CastToEntryDeleter(std.EntryPtrPair* self) {
        return (std.EntryDeleter*)self;
    }
    /// <summary>
    /// Goes through the pair type so that the slot read here is the same first word that
    /// InitEntryPair writes.
    /// </summary>
    internal static unsafe ent** GetEntryPointerSlot(std.EntryPtrBase* self) {
        return CastToEntrySlot((std.EntryPtrPair*)self);
    }
    /// <summary>
    /// The pointer slot is the pair's first 8 bytes; the empty deleter takes no space ahead of it.
    /// </summary>
    internal static unsafe ent** CastToEntrySlot(std.EntryPtrPair* self) {
        ent** result = (ent**)self;
        return result;
    }
    /// <summary>
    /// Reads the raw pointer stored in the first word of the extents owner, without taking or
    /// giving up ownership.
    /// </summary>
    internal static unsafe OpExtentsData* ReadExtentsPointer(std.ExtentsPtr* self) {
        return ReadExtentsData((std.ExtentsPtrPair*)self);
    }
    /// <summary>
    /// Zeroes the whole 12208-byte entry block through ZeroEntryBlock and returns the same pointer
    /// so the call can be chained after an allocation.
    /// </summary>
    internal static unsafe ent* ClearEntryBlock(ent* self) {
        ZeroEntryBlock((EntityBase*)self);
        return self;
    }
    internal static unsafe OpExtentsData* ReadExtentsData(std.ExtentsPtrPair* self) {
        OpExtentsData* result = *(OpExtentsData**)self;
        return result;
    }
    internal static unsafe EntityBase* ZeroEntryBlock(EntityBase* self) {
        // The byte count must match the one DeleteEntry frees, so every byte of the block is set
        // to zero and none past it.
        memset((void*)self, 0, 12208ul);
        return self;
    }
    /// <summary>
    /// Takes ownership of _Ptr by storing it in the owner's slot. The address of the local
    /// parameter is passed so that InitEntryPair can copy the pointer value from it.
    /// </summary>
    internal static unsafe std.EntryPtr* InitEntryPointer(std.EntryPtr* self, ent* _Ptr) {
        // The default tag only picks the overload that builds an empty deleter; it carries no
        // data.
        InitEntryPair((std.EntryPtrPair*)self, default, &_Ptr);
        return self;
    }
    /// <summary>
    /// Copies the pointer as a raw 64-bit word into the pair's first slot, which assumes 8-byte
    /// pointers. The tag argument is not read.
    /// </summary>
    internal static unsafe std.EntryPtrPair* InitEntryPair(std.EntryPtrPair* self, std._Zero_then_variadic_args_t tag, ent** source) {
        *(long*)self = *(long*)ForwardEntrySlot(source);
        return self;
    }
    /// <summary>
    /// Returns its argument unchanged; it exists only so the pointer can be forwarded into
    /// InitEntryPair.
    /// </summary>
    internal static unsafe ent** ForwardEntrySlot(ent** _Arg) {
        ent** result = _Arg;
        return result;
    }
    /// <summary>
    /// Gives the direction of a 2D vector as an angle in radians in the range [0, 2π), measured
    /// counterclockwise from the +x axis.
    /// </summary>
    internal static unsafe double SweepAngle(p_2d* vec) {
        double angle, result;
        // A squared length below 1e-12 (a length below 1e-6) counts as a zero vector and gives 0,
        // rather than an atan2 angle taken from rounding noise.
        if (*CoordinateAt(vec, 0) * *CoordinateAt(vec, 0) + *CoordinateAt(vec, 1) * *CoordinateAt(vec, 1) < 1e-12) {
            result = 0d;
        } else {
            double y;
            double x = *CoordinateAt(vec, 0);
            y = *CoordinateAt(vec, 1);
            // atan2 takes y first and returns a value in (−π, π], so vectors below the x axis come
            // out negative.
            angle = atan2(y, x);
            // Adding 2π maps a negative angle into the upper half of the range. Example: (0, −1)
            // gives −π/2 from atan2 and then about 4.712 (3π/2); (−1, 0) gives π, which is kept as
            // is.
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
        return &v->p[i];
    }
    /// <summary>
    /// Copies _SourceSize bytes into a destination of _DestinationSize bytes and returns 0 on
    /// success or a nonzero error code. A zero _SourceSize returns 0 at once, with no check of
    /// either pointer and nothing written.
    /// </summary>
    internal static unsafe int CopySafe(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize) {
        int result;
        if (_SourceSize == 0ul) {
            result = 0;
        } else {
            int destinationValid;
            // Turns the null test into a 0/1 flag, which is tested on the next lines.
            if (_Destination != null) {
                destinationValid = 1;
            } else {
                destinationValid = 0;
            }
            int sizeValid, sourceValid;
            int destinationCheck = destinationValid;
            // A null destination is reported first: errno and the result are both set to 22 and
            // the invalid-parameter handler is called, and nothing is written because there is no
            // buffer to clear.
            if (destinationCheck == 0) {
                *_errno() = 22;
                _invalid_parameter_noinfo();
                result = 22;
            } else if (_Source == null || _DestinationSize < _SourceSize) {
                // The whole destination is zeroed before the error is reported, so after a failed
                // copy the caller's buffer holds no old or partial data.
                memset(_Destination, 0, _DestinationSize);
                int sourcePresent;
                if (_Source != null) {
                    sourcePresent = 1;
                } else {
                    sourcePresent = 0;
                }
                sourceValid = sourcePresent;
                // A null source gives error 22, the same code as a null destination.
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
                    // A destination smaller than the source gives error 34. Example: a source of
                    // 16 bytes and a destination of 8 clears all 8 bytes and then returns 34.
                    if (sizeValid == 0) {
                        *_errno() = 34;
                        _invalid_parameter_noinfo();
                        result = 34;
                    } else {
                        result = 22;
                    }
                }
            } else {
                // Only this branch copies, and only when both pointers are non-null and the
                // destination can hold every byte. memcpy gives no defined result for overlapping
                // ranges.
                memcpy(_Destination, _Source, _SourceSize);
                result = 0;
            }
        }
        return result;
    }
    /// <summary>
    /// Absolute value through the C runtime's fabs; a negative zero comes back as positive zero.
    /// </summary>
    internal static double Abs(double _Xx) {
        double result = fabs(_Xx);
        return result;
    }
    /// <summary>
    /// Drops this owner's one reference to the shared planes object; see ReleasePlanesSharedBase
    /// for when the object and the count block are freed.
    /// </summary>
    internal static unsafe void DestroyPlanesShared(std.PlanesSharedPtr* self) {
        ReleasePlanesSharedBase((std.PlanesSharedPtrBase*)self);
    }
    /// <summary>
    /// Builds an empty shared pointer whose object and count block are both null, so a later
    /// release does nothing.
    /// </summary>
    internal static unsafe std.PlanesSharedPtr* ConstructPlanesShared(std.PlanesSharedPtr* self) {
        InitPlanesSharedBase((std.PlanesSharedPtrBase*)self);
        return self;
    }
    internal static unsafe std.PlanesSharedPtrBase* InitPlanesSharedBase(std.PlanesSharedPtrBase* self) {
        self->_Ptr = null;
        self->_Rep = null;
        return self;
    }
    /// <summary>
    /// Drops one reference. The last one deletes the planes object, and the last weak reference
    /// then frees the reference-count block.
    /// </summary>
    internal static unsafe void ReleasePlanesSharedBase(std.PlanesSharedPtrBase* self) {
        // A null count block marks an empty pointer, and the test short-circuits so no count is
        // touched.
        std._Ref_count_base* rep = self->_Rep;
        // The use count is decremented in place; only the owner that takes it to zero destroys the
        // object.
        if (rep != null && --rep->_Uses == 0) {
            // DeletePlanes does not read its deleter argument, which is why null can be passed
            // here. Deleting the object also writes its four saved view ids back into the planes
            // manager, so dropping the last reference has that side effect.
            DeletePlanes(null, ((std.PlanesRefCount*)rep)->_Ptr);
            // The weak count is decremented only after the object is gone, so the block stays
            // alive as long as any weak reference still needs to read its counts.
            if (--rep->_Weaks == 0) {
                // DestroyRefCount is empty, so freeing the block here is the only cleanup it
                // receives.
                DestroyRefCount((std.PlanesRefCount*)rep);
                delete((void*)rep, (ulong)sizeof(std.PlanesRefCount));
            }
        }
    }
    /// <summary>
    /// Destroys a uniquely owned planes object. An empty owner (for example after ReleasePlanes) is
    /// skipped, so the saved planes are restored at most once from this owner.
    /// </summary>
    internal static unsafe void FreePlanes(std.PlanesPtr* self) {
        if (ReadPlanesPointer(self) != null) {
            std.PlanesDeleter* deleter = GetPlanesDeleter((std.PlanesPtrBase*)self);
            DorririaPlanes.SaveRestoreActivePlanes* planes = ReadPlanesPointer(self);
            DeletePlanes(deleter, planes);
        }
    }
    /// <summary>
    /// Deletes the planes object: restores the active planes it saved, then frees it.
    /// </summary>
    internal static unsafe void DeletePlanes(std.PlanesDeleter* deleter, DorririaPlanes.SaveRestoreActivePlanes* p) {
        // The planes manager is fetched on each delete rather than stored in the saved record.
        DorririaPlanes* planes = getPlanesManager();
        // The four ids are restored in the fixed order GView, CPlane, TPlane, WCS, each narrowed
        // to short by the cast.
        mcp_set_base_view_id(planes, PlaneType.GView, (short)p->gview);
        mcp_set_base_view_id(planes, PlaneType.CPlane, (short)p->cplane);
        mcp_set_base_view_id(planes, PlaneType.TPlane, (short)p->tplane);
        mcp_set_base_view_id(planes, PlaneType.WCS, (short)p->wcs);
        // The record is freed only after all four ids have been read from it.
        delete((void*)p, (ulong)sizeof(DorririaPlanes.SaveRestoreActivePlanes));
    }
    /// <summary>
    /// Like the entry owner, the planes deleter view sits at offset 0 of the pair, sharing its
    /// address with the pointer slot.
    /// </summary>
    internal static unsafe std.PlanesDeleter* GetPlanesDeleter(std.PlanesPtrBase* self) {
        return CastToPlanesDeleter((std.PlanesPtrPair*)self);
    }
    /// <summary>
    /// Reads the owned pointer without giving up ownership; null means the owner is empty.
    /// </summary>
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes* ReadPlanesPointer(std.PlanesPtr* self) {
        return *GetPlanesPointerSlot((std.PlanesPtrBase*)self);
    }
    internal static unsafe std.PlanesDeleter* CastToPlanesDeleter(std.PlanesPtrPair* self) {
        return (std.PlanesDeleter*)self;
    }
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes** GetPlanesPointerSlot(std.PlanesPtrBase* self) {
        return CastToPlanesSlot((std.PlanesPtrPair*)self);
    }
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes** CastToPlanesSlot(std.PlanesPtrPair* self) {
        DorririaPlanes.SaveRestoreActivePlanes** result = (DorririaPlanes.SaveRestoreActivePlanes**)self;
        return result;
    }
    /// <summary>
    /// Exchanges the object and count-block pointers of two shared pointers without touching either
    /// reference count, so the total number of references stays the same.
    /// </summary>
    internal static unsafe void SwapPlanesShared(std.PlanesSharedPtr* self, std.PlanesSharedPtr* _Other) {
        SwapPlanesSharedBase((std.PlanesSharedPtrBase*)self, (std.PlanesSharedPtrBase*)_Other);
    }
    internal static unsafe void SwapPlanesSharedBase(std.PlanesSharedPtrBase* a, std.PlanesSharedPtrBase* b) {
        // The base is copied as a whole value, so _Ptr and _Rep always move together and never end
        // up paired with each other's partner.
        std.PlanesSharedPtrBase held = *a;
        *a = *b;
        *b = held;
    }
    internal static unsafe std.PlanesPtr* ForwardPlanesOwner(std.PlanesPtr* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Gives up ownership without deleting: the pointer is read, the slot is zeroed, and the old
    /// value is returned. After this, FreePlanes on the same owner does nothing, and the caller
    /// becomes responsible for the record and for the restore that deleting it performs.
    /// </summary>
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes* ReleasePlanes(std.PlanesPtr* self) {
        DorririaPlanes.SaveRestoreActivePlanes* result;
        // The value must be read before the slot is cleared; in the opposite order null would be
        // returned and the record would be lost.
        DorririaPlanes.SaveRestoreActivePlanes* planes = ReadPlanesPointer(self);
        *(long*)GetOwnedPlanesSlot((std.PlanesPtrBase*)self) = 0L;
        result = planes;
        return result;
    }
    /// <summary>
    /// Forwards to the base destructor, which is empty, so destroying the block releases nothing
    /// beyond the memory freed by its caller.
    /// </summary>
    internal static unsafe void DestroyRefCount(std.PlanesRefCount* self) {
        DestroyRefCountBase((std._Ref_count_base*)self);
    }
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes** CastToOwnedPlanesSlot(std.PlanesPtrPair* self) {
        DorririaPlanes.SaveRestoreActivePlanes** result = (DorririaPlanes.SaveRestoreActivePlanes**)self;
        return result;
    }
    internal static unsafe std.PlanesDeleter* CastToOwnedPlanesDeleter(std.PlanesPtrPair* self) {
        return (std.PlanesDeleter*)self;
    }
    /// <summary>
    /// Points at the same first word that GetPlanesPointerSlot uses, so ReleasePlanes clears the
    /// very slot that ReadPlanesPointer reads.
    /// </summary>
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes** GetOwnedPlanesSlot(std.PlanesPtrBase* self) {
        return CastToOwnedPlanesSlot((std.PlanesPtrPair*)self);
    }
    /// <summary>
    /// Stores an object and its count block into a shared pointer as they are. No reference count
    /// is changed here, so the block's counts must already include this owner.
    /// </summary>
    internal static unsafe void SetPlanesPointer(std.PlanesSharedPtr* self, DorririaPlanes.SaveRestoreActivePlanes* _Px, std._Ref_count_base* _Rx) {
        SetPlanesSharedBase((std.PlanesSharedPtrBase*)self, _Px, _Rx);
        // EnableSharedFromThisPlanes is empty, so this call has no effect with the types shown
        // here.
        EnableSharedFromThisPlanes(self, _Px, default);
    }
    /// <summary>
    /// Overwrites both fields without releasing what they held before; any reference already stored
    /// in self is not dropped by this call.
    /// </summary>
    internal static unsafe void SetPlanesSharedBase(std.PlanesSharedPtrBase* self, DorririaPlanes.SaveRestoreActivePlanes* _Px, std._Ref_count_base* _Rx) {
        self->_Ptr = _Px;
        self->_Rep = _Rx;
    }
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes** ForwardPlanesSlot(DorririaPlanes.SaveRestoreActivePlanes** _Arg) {
        DorririaPlanes.SaveRestoreActivePlanes** result = _Arg;
        return result;
    }
    internal static unsafe std.PlanesDeleter* ForwardPlanesDeleterValue(std.PlanesDeleter* _Val) {
        return _Val;
    }
    internal static unsafe std.PlanesDeleter* ForwardPlanesDeleter(std.PlanesDeleter* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Builds an owner from a deleter and a pointer. The deleter is only forwarded and then dropped
    /// because it is empty; the pointer is copied as one 64-bit word into the pair's first slot.
    /// </summary>
    internal static unsafe std.PlanesPtrPair* InitPlanesPair(std.PlanesPtrPair* self, std._One_then_variadic_args_t tag, std.PlanesDeleter* _Val1, DorririaPlanes.SaveRestoreActivePlanes** source) {
        ForwardPlanesDeleterArgument(_Val1);
        *(long*)self = *(long*)ForwardPlanesSource(source);
        return self;
    }
    internal static unsafe std.PlanesDeleter* ForwardPlanesDeleterArgument(std.PlanesDeleter* _Arg) {
        return _Arg;
    }
    internal static unsafe DorririaPlanes.SaveRestoreActivePlanes** ForwardPlanesSource(DorririaPlanes.SaveRestoreActivePlanes** _Arg) {
        DorririaPlanes.SaveRestoreActivePlanes** result = _Arg;
        return result;
    }
    /// <summary>
    /// Does nothing, so storing a planes object never connects it back to its owner.
    /// </summary>
    internal static unsafe void EnableSharedFromThisPlanes(std.PlanesSharedPtr* owner, DorririaPlanes.SaveRestoreActivePlanes* planes, std.EmptyTag tag) {
    }
    /// <summary>
    /// Empty: the count base holds nothing that needs cleanup before its memory is freed.
    /// </summary>
    internal static unsafe void DestroyRefCountBase(std._Ref_count_base* self) {
    }
    internal static unsafe std._Ref_count_base** ForwardRefCountSlot(std._Ref_count_base** _Arg) {
        std._Ref_count_base** result = _Arg;
        return result;
    }
    /// <summary>
    /// Turns an HRESULT into an MFC exception and does not return normally. One specific code goes
    /// to AfxThrowMemoryException; every other value goes to AfxThrowOleException. The value is not
    /// tested for success first.
    /// </summary>
    internal static void ThrowForHResult(int hr) {
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        } else {
            AfxThrowOleException(hr);
        }
    }
    /// <summary>
    /// Stores time as the first 8 bytes of the CTime and returns the same object for chaining.
    /// </summary>
    internal static unsafe ATL.CTime* SetCTimeValue(ATL.CTime* self, long time) {
        *(long*)self = time;
        return self;
    }
    /// <summary>
    /// Destroys a shared handle to a tool assembly by dropping its reference through
    /// ReleaseTypedItemBase.
    /// </summary>
    internal static unsafe void DestroyTypedItem(std.TypedItem* self) {
        ReleaseTypedItemBase((std.TypedItemBase*)self);
    }
    /// <summary>
    /// Builds an empty handle with a null object and a null count block.
    /// </summary>
    internal static unsafe std.TypedItem* ConstructTypedItem(std.TypedItem* self) {
        InitTypedItemBase((std.TypedItemBase*)self);
        return self;
    }
    /// <summary>
    /// Releases through the same path as DestroyTypedItem, so both handle kinds treat their object
    /// as a tool assembly.
    /// </summary>
    internal static unsafe void DestroyItemHandle(std.ItemHandle* self) {
        ReleaseItemHandleCore((std.ItemHandleCore*)self);
    }
    /// <summary>
    /// Drops one reference to the tool assembly. The last one frees the assembly, and the last weak
    /// reference then frees the reference-count block.
    /// </summary>
    internal static unsafe void ReleaseTypedItemBase(std.TypedItemBase* self) {
        // A null count block means the handle is empty and nothing is released.
        std._Ref_count_base* rep = self->_Rep;
        if (rep != null && --rep->_Uses == 0) {
            // The tool assembly is freed as a raw block of its own size, with no destructor call,
            // once the last user is gone.
            delete((void*)self->_Ptr, (ulong)sizeof(Cnc.Tool.TlAssembly));
            if (--rep->_Weaks == 0) {
                // The block is freed with the size of the bare count base, so this path assumes
                // the block is exactly that type.
                delete((void*)rep, (ulong)sizeof(std._Ref_count_base));
            }
        }
    }
    internal static unsafe std.TypedItemBase* InitTypedItemBase(std.TypedItemBase* self) {
        self->_Ptr = null;
        self->_Rep = null;
        return self;
    }
    internal static unsafe void ReleaseItemHandleCore(std.ItemHandleCore* self) {
        ReleaseTypedItemBase((std.TypedItemBase*)self);
    }
    /// <summary>
    /// The int allocator holds no state, so copying one only returns self.
    /// </summary>
    internal static unsafe std.IntAllocator* CopyIntAllocator(std.IntAllocator* self, std.IntAllocator* _Al) {
        return self;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ReserveCapacity(std.IntBuffer* self, ulong _Newcapacity) {
        *(long*)GetIntFirstSlot((std.IntBufferBase*)self) = 0L;
        *(long*)GetIntLastSlot((std.IntBufferBase*)self) = 0L;
        *(long*)GetIntEndSlot((std.IntBufferBase*)self) = 0L;
        bool result;
        // A zero request returns false and leaves all three pointers null, which is a valid empty
        // buffer that ReleaseBuffer skips.
        if (_Newcapacity == 0ul) {
            result = false;
        } else {
            // Requests above GetIntMaxSize, 4611686018427387903 ints, throw before any memory is
            // allocated.
            if (_Newcapacity > GetIntMaxSize(self)) {
                ThrowVectorTooLong();
            }
            long end, last;
            // Because the count is non-zero here, AllocateBytesOrHuge always receives a byte count
            // of at least 4 and does not take its null branch.
            int* buffer = AllocateInts(GetIntAllocator((std.IntBufferBase*)self), _Newcapacity);
            *(long*)GetIntFirstSlot((std.IntBufferBase*)self) = (long)buffer;
            // Last starts equal to first, so the new buffer has size 0 and full capacity.
            last = *(long*)GetIntFirstSlot((std.IntBufferBase*)self);
            *(long*)GetIntLastSlot((std.IntBufferBase*)self) = last;
            // The end pointer is computed in bytes: capacity 10 gives end = first + 40, so
            // GetIntCapacity later returns 40 >> 2 = 10.
            end = *(long*)GetIntFirstSlot((std.IntBufferBase*)self) + (long)_Newcapacity * 4L;
            *(long*)GetIntEndSlot((std.IntBufferBase*)self) = end;
            result = true;
        }
        return result;
    }
    internal static unsafe int** GetIntLastSlot(std.IntBufferBase* self) {
        return &self->_Mylast;
    }
    internal static unsafe int** GetIntEndSlot(std.IntBufferBase* self) {
        return &self->_Myend;
    }
    /// <summary>
    /// The limit is the smaller of the allocator's count and long.MaxValue, which is
    /// 4611686018427387903, the largest int count whose byte size still fits in 64 bits.
    /// </summary>
    internal static unsafe ulong GetIntMaxSize(std.IntBuffer* self) {
        ulong maxCount = GetMaxIntCount(GetIntAllocatorView((std.IntBufferBase*)self));
        ulong maxLong = (ulong)MaxLongValue();
        // MinPointer returns the address of one of the two locals, which are read here before the
        // method returns.
        return *MinPointer(&maxCount, &maxLong);
    }
    /// <summary>
    /// Never returns: a vector asked for more elements than it can hold.
    /// </summary>
    internal static void ThrowVectorTooLong() {
        throw new System.InvalidOperationException("vector too long");
    }
    /// <summary>
    /// Returns the assembly pointer stored in the handle's first word without changing the
    /// reference count.
    /// </summary>
    internal static unsafe Cnc.Tool.TlAssembly* GetTypedItemAssembly(std.TypedItem* self) {
        return ReadTypedItemAssembly((std.TypedItemBase*)self);
    }
    internal static unsafe Cnc.Tool.TlAssembly* GetItemHandleAssembly(std.ItemHandle* self) {
        return ReadItemHandleAssembly((std.ItemHandleCore*)self);
    }
    /// <summary>
    /// Sets up empty vector storage that takes its allocator from _Al. The allocator has no state,
    /// so only the three null pointers are actually written.
    /// </summary>
    internal static unsafe std.IntBufferBase* InitIntVectorValue(std.IntBufferBase* self, std.IntAllocator* _Al) {
        std.IntAllocator* allocator = ForwardIntAllocator(_Al);
        std._One_then_variadic_args_t tag;
        InitIntAllocatorPair((std.IntAllocatorPair*)self, tag, allocator);
        return self;
    }
    /// <summary>
    /// Ints need no construction, so the move is a plain byte copy that returns the end of the
    /// destination range.
    /// </summary>
    internal static unsafe int* UninitializedMoveInts(std.IntBuffer* self, int* _First, int* _Last, int* _Dest) {
        return UninitializedCopyIntsTrivial(_First, _Last, _Dest, GetIntAllocator((std.IntBufferBase*)self), default, default);
    }
    internal static unsafe Cnc.Tool.TlAssembly* ReadItemHandleAssembly(std.ItemHandleCore* self) {
        Cnc.Tool.TlAssembly* result = *(Cnc.Tool.TlAssembly**)self;
        return result;
    }
    internal static unsafe Cnc.Tool.TlAssembly* ReadTypedItemAssembly(std.TypedItemBase* self) {
        Cnc.Tool.TlAssembly* result = *(Cnc.Tool.TlAssembly**)self;
        return result;
    }
    internal static unsafe std.IntAllocator* ForwardIntAllocator(std.IntAllocator* _Arg) {
        std.IntAllocator* result = _Arg;
        return result;
    }
    internal static unsafe std.IntAllocatorPair* InitIntAllocatorPair(std.IntAllocatorPair* self, std._One_then_variadic_args_t tag, std.IntAllocator* _Val1) {
        ForwardIntAllocator(_Val1);
        InitEmptyIntStorage((std.IntStorage*)self);
        return self;
    }
    internal static unsafe std.IntStorage* InitEmptyIntStorage(std.IntStorage* self) {
        self->_Myfirst = null;
        self->_Mylast = null;
        self->_Myend = null;
        return self;
    }
    internal static unsafe int* UninitializedCopyIntsTrivial(int* _First, int* _Last, int* _Dest, std.IntAllocator* allocator, std._Really_trivial_ptr_iterator_tag iteratorTag, std.AllocatorTag allocatorTag) {
        int* result = MoveIntRange(_First, _Last, _Dest);
        return result;
    }
    /// <summary>
    /// Moves the ints (the ranges may overlap) and returns the end of the destination range.
    /// </summary>
    internal static unsafe int* MoveIntRange(int* _First, int* _Last, int* _Dest) {
        // The length is taken in bytes directly from the pointer difference, so an empty range
        // (first == last) copies nothing.
        long bytes = (long)((byte*)_Last - (byte*)_First);
        System.Buffer.MemoryCopy(_First, _Dest, bytes, bytes);
        // Returns _Dest advanced by the element count. Example: 3 ints (12 bytes) copied to _Dest
        // returns _Dest + 3.
        int* result = _Dest + (_Last - _First);
        return result;
    }
    /// <summary>
    /// Points the iterator at a raw element address by writing that address into its first word.
    /// </summary>
    internal static unsafe void SeekIntIterator(int** _It, int* _UIt) {
        *(long*)_It = (long)_UIt;
    }
    /// <summary>
    /// Converts a byte distance to an int count by shifting right by 2; the shift keeps the sign,
    /// so a reversed range gives a negative count. Example: 40 bytes gives 10.
    /// </summary>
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
        // Sizes over long.MaxValue cannot be passed as an IntPtr size. This also catches the
        // ulong.MaxValue that GetMaxSafeByteCount and GetMaxElementCount return for counts that
        // overflow.
        if (_Size > (ulong)long.MaxValue) {
            throw new System.OutOfMemoryException();
        }
        // AllocHGlobal throws OutOfMemoryException when the process heap cannot supply the block,
        // and the memory it returns is not zeroed.
        void* result = (void*)System.Runtime.InteropServices.Marshal.AllocHGlobal((System.IntPtr)(long)_Size);
        return result;
    }
    /// <summary>
    /// Picks the allocation path by size: 4096 bytes or more go to AllocateHugeBytes, smaller
    /// non-zero sizes to AllocateBytes, and zero gives null without allocating.
    /// </summary>
    internal static unsafe void* AllocateBytesOrHuge(ulong _Bytes) {
        void* result;
        if (_Bytes >= 4096ul) {
            result = AllocateHugeBytes(_Bytes);
        } else if (_Bytes != 0ul) {
            result = AllocateBytes(_Bytes);
        } else {
            // A null block is what an empty buffer stores, and the release paths skip it because
            // they test the first pointer before freeing.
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
    internal static ulong GetMaxSafeByteCount(ulong _Count) {
        ulong bytes, result;
        bytes = _Count * 4ul;
        if (4611686018427387903ul < _Count) {
            bytes = ulong.MaxValue;
        }
        result = bytes;
        return result;
    }
    /// <summary>
    /// The allocator argument is not used; the byte count is saturated first so that a huge count
    /// can never become a small allocation.
    /// </summary>
    internal static unsafe int* AllocateInts(std.IntAllocator* self, ulong _Count) {
        int* result = (int*)AllocateBytesOrHuge(GetMaxSafeByteCount(_Count));
        return result;
    }
    /// <summary>
    /// Returns the address of the smaller value; on a tie it returns _Left. The result points at
    /// one of the arguments, so it must be read while they are still alive.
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
    internal static unsafe ulong GetMaxIntCount(std.IntAllocator* allocator) {
        // The largest count whose size in bytes, at 4 per int, fits in a ulong: ulong.MaxValue /
        // 4.
        ulong result = 4611686018427387903ul;
        return result;
    }
    internal static long MaxLongValue() {
        long result = long.MaxValue;
        return result;
    }
    /// <summary>
    /// The size is the byte span from first to last divided by 4. A buffer that never allocated has
    /// both pointers null and gives 0.
    /// </summary>
    internal static unsafe ulong GetIntSize(std.IntBuffer* self) {
        ulong result = (ulong)(*(long*)GetIntLastSlotView((std.IntBufferBase*)self) - *(long*)GetIntFirstSlotView((std.IntBufferBase*)self) >> 2);
        return result;
    }
    internal static unsafe int** GetIntLastSlotView(std.IntBufferBase* self) {
        int** result = &self->_Mylast;
        return result;
    }
    internal static unsafe std.IntAllocator* CastPairToIntAllocatorView(std.IntAllocatorPair* self) {
        std.IntAllocator* result = (std.IntAllocator*)self;
        return result;
    }
    internal static unsafe std.IntAllocator* GetIntAllocatorView(std.IntBufferBase* self) {
        std.IntAllocator* result = CastPairToIntAllocatorView((std.IntAllocatorPair*)self);
        return result;
    }
    /// <summary>
    /// Empty: iterators are not tracked, so there is nothing to invalidate when a container changes
    /// or is freed.
    /// </summary>
    internal static unsafe void OrphanAllIterators(std._Container_base0* self) {
    }
    internal static unsafe void OrphanIntIterators(std.IntBufferBase* self) {
        OrphanAllIterators((std._Container_base0*)GetIntStorage(self));
    }
    /// <summary>
    /// Empty because ints need no destruction; it is kept so the release path stays the same for
    /// every element type.
    /// </summary>
    internal static unsafe void DestroyIntRange(int* first, int* last, std.IntAllocator* allocator, std.AllocatorTag tag) {
    }
    internal static unsafe void DestroyInts(std.IntBuffer* self, int* _First, int* _Last) {
        DestroyIntRange(_First, _Last, GetIntAllocator((std.IntBufferBase*)self), default);
    }
    /// <summary>
    /// Turns the count back into bytes (4 per int) for FreeBytes. The count passed in is the
    /// capacity, not the size.
    /// </summary>
    internal static unsafe void DeallocateInts(std.IntAllocator* self, int* _Ptr, ulong _Count) {
        FreeBytes((void*)_Ptr, _Count * 4ul);
    }
    /// <summary>
    /// Frees a block from AllocateBytesOrHuge, whichever way it was allocated.
    /// </summary>
    internal static unsafe void FreeBytes(void* _Ptr, ulong _Bytes) {
        delete(_Ptr, _Bytes);
    }
    internal static unsafe std.IntAllocator* CastPairToIntAllocator(std.IntAllocatorPair* self) {
        std.IntAllocator* result = (std.IntAllocator*)self;
        return result;
    }
    internal static unsafe std.IntAllocator* GetIntAllocator(std.IntBufferBase* self) {
        std.IntAllocator* result = CastPairToIntAllocator((std.IntAllocatorPair*)self);
        return result;
    }
    internal static unsafe std.IntStorage* CastPairToIntStorageView(std.IntAllocatorPair* self) {
        std.IntStorage* result = (std.IntStorage*)self;
        return result;
    }
    internal static unsafe std.IntStorage* GetIntStorageView(std.IntBufferBase* self) {
        std.IntStorage* result = CastPairToIntStorageView((std.IntAllocatorPair*)self);
        return result;
    }
    internal static unsafe int** GetIntFirstSlotView(std.IntBufferBase* self) {
        int** result = (int**)GetIntStorageView(self);
        return result;
    }
    /// <summary>
    /// The capacity is the span from first to end, in ints, which counts the reserved slots past
    /// last.
    /// </summary>
    internal static unsafe ulong GetIntCapacity(std.IntBuffer* self) {
        ulong result = (ulong)(*(long*)GetIntEndSlotView((std.IntBufferBase*)self) - *(long*)GetIntFirstSlotView((std.IntBufferBase*)self) >> 2);
        return result;
    }
    internal static unsafe int** GetIntEndSlotView(std.IntBufferBase* self) {
        int** result = &self->_Myend;
        return result;
    }
    internal static unsafe int** GetIntFirstSlot(std.IntBufferBase* self) {
        int** result = (int**)GetIntStorage(self);
        return result;
    }
    internal static unsafe std.IntStorage* CastPairToIntStorage(std.IntAllocatorPair* self) {
        std.IntStorage* result = (std.IntStorage*)self;
        return result;
    }
    internal static unsafe std.IntStorage* GetIntStorage(std.IntBufferBase* self) {
        std.IntStorage* result = CastPairToIntStorage((std.IntAllocatorPair*)self);
        return result;
    }
    /// <summary>
    /// Frees the buffer and leaves it empty. The pointers are set to null afterwards, so a second
    /// call, or a call on a buffer that never allocated, skips the free.
    /// </summary>
    internal static unsafe void ReleaseBuffer(std.IntBuffer* self) {
        OrphanIntIterators((std.IntBufferBase*)self);
        if (*(long*)GetIntFirstSlot((std.IntBufferBase*)self) != 0L) {
            int* first;
            ulong capacity;
            int* rangeFirst;
            int* rangeLast = (int*)*(long*)GetIntLastSlot((std.IntBufferBase*)self);
            rangeFirst = *GetIntFirstSlot((std.IntBufferBase*)self);
            // Ints have no destructors, so this destroy step does no work, but it still runs
            // before the memory is freed.
            DestroyInts(self, rangeFirst, rangeLast);
            std.IntAllocator* allocator = GetIntAllocator((std.IntBufferBase*)self);
            // The capacity is read while first and end still hold their old values; once the slots
            // are cleared it would read as 0.
            capacity = GetIntCapacity(self);
            first = *GetIntFirstSlot((std.IntBufferBase*)self);
            DeallocateInts(allocator, first, capacity);
            *(long*)GetIntFirstSlot((std.IntBufferBase*)self) = 0L;
            *(long*)GetIntLastSlot((std.IntBufferBase*)self) = 0L;
            *(long*)GetIntEndSlot((std.IntBufferBase*)self) = 0L;
        }
    }
    internal static unsafe void ReleaseBufferWrapper(std.IntBuffer* self) {
        ReleaseBuffer(self);
    }
    internal static unsafe std.IntAllocator* ConstructIntAllocator(std.IntAllocator* self) {
        return self;
    }
    /// <summary>
    /// The allocator is stateless and the storage starts as three null pointers, which is the empty
    /// state every size and capacity function reads as 0.
    /// </summary>
    internal static unsafe std.IntAllocatorPair* InitIntAllocatorPairDefault(std.IntAllocatorPair* self, std._Zero_then_variadic_args_t tag) {
        ConstructIntAllocator((std.IntAllocator*)self);
        InitEmptyIntStorage((std.IntStorage*)self);
        return self;
    }
    internal static unsafe std.IntBufferBase* ConstructIntVectorStorage(std.IntBufferBase* self) {
        std._Zero_then_variadic_args_t tag;
        InitIntAllocatorPairDefault((std.IntAllocatorPair*)self, tag);
        return self;
    }
    internal static unsafe std.IntBuffer* ConstructIntBuffer(std.IntBuffer* self) {
        ConstructIntVectorStorage((std.IntBufferBase*)self);
        return self;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std.ItemIteratorBase* self, std.ItemIteratorBase* _Right) {
        int flag;
        if (!IteratorEqual(self, _Right)) {
            flag = 1;
        } else {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }
    /// <summary>
    /// Moves forward one item, which is 16 bytes (see IteratorBaseIncrement), and returns the same
    /// iterator.
    /// </summary>
    internal static unsafe std.ItemIterator* IteratorIncrement(std.ItemIterator* self) {
        IteratorBaseIncrement((std.ItemIteratorBase*)self);
        std.ItemIterator* result = self;
        return result;
    }
    /// <summary>
    /// Gives the address of the current item. Nothing is checked, so dereferencing the end iterator
    /// reads past the last item.
    /// </summary>
    internal static unsafe std.Item* IteratorDereference(std.ItemIterator* self) {
        std.Item* result = UnfancyItem(IteratorBaseDereference((std.ItemIteratorBase*)self));
        return result;
    }
    internal static unsafe std.Item* UnfancyItem(std.Item* _Ptr) {
        std.Item* result = _Ptr;
        return result;
    }
    /// <summary>
    /// Builds the end iterator in the caller's storage from the last pointer, which is one past the
    /// final item. The storage pointer is passed as the parent, but AdoptIterator ignores it.
    /// </summary>
    internal static unsafe std.ItemIterator* ItemsEnd(ItemVector* self, std.ItemIterator* iterator) {
        std.ItemIterator* returned;
        std.Item* last;
        std.ItemStorage* storage = ForwardItemStorage(GetItemStorage((std.ItemVectorBase*)self));
        last = *GetItemLastSlot((std.ItemVectorBase*)self);
        ConstructItemIterator(iterator, last, (std._Container_base0*)storage);
        returned = iterator;
        return returned;
    }
    internal static unsafe std.Item** GetItemLastSlot(std.ItemVectorBase* self) {
        std.Item** result = &self->_Mylast;
        return result;
    }
    /// <summary>
    /// Builds the begin iterator from the first pointer; for an empty vector both begin and end
    /// hold null, so they compare equal.
    /// </summary>
    internal static unsafe std.ItemIterator* ItemsBegin(ItemVector* self, std.ItemIterator* iterator) {
        std.ItemIterator* returned;
        std.Item* first;
        std.ItemStorage* storage = ForwardItemStorage(GetItemStorage((std.ItemVectorBase*)self));
        first = *GetItemFirstSlot((std.ItemVectorBase*)self);
        ConstructItemIterator(iterator, first, (std._Container_base0*)storage);
        returned = iterator;
        return returned;
    }
    /// <summary>
    /// Appends a 16-byte copy of *_Val at the end of the vector.
    /// </summary>
    internal static unsafe void PushItem(ItemVector* self, std.Item* _Val) {
        EmplaceItem(self, ForwardItemValue(_Val));
    }
    /// <summary>
    /// When room is left the value is built in place. Otherwise EmplaceItemReallocate receives the
    /// value along with the current end.
    /// </summary>
    internal static unsafe std.Item* EmplaceItem(ItemVector* self, std.Item* value) {
        std.Item* returned;
        // Unused capacity exists when end and last differ, so the item can be built at last with
        // no reallocation.
        if (HasUnusedCapacity(self)) {
            returned = EmplaceItemWithCapacity(self, ForwardItemArgument(value));
        } else {
            std.Item* inserted;
            std.Item* last;
            std.Item* forwarded = ForwardItemArgument(value);
            // The current end is passed as the insert position, so the reallocation path also
            // appends.
            last = *GetItemLastSlot((std.ItemVectorBase*)self);
            inserted = EmplaceItemReallocate(self, last, forwarded);
            returned = inserted;
        }
        return returned;
    }
    /// <summary>
    /// Inserts the value at _Whereptr into a new block grown by GrowCapacity, moves the old items
    /// around it, frees the old block and returns the new item's address.
    /// </summary>
    internal static unsafe std.Item* EmplaceItemReallocate(ItemVector* self, std.Item* _Whereptr, std.Item* value) {
        // Inserts one copy of value at _Whereptr by moving everything into a new block. The old
        // pointers are read before anything is allocated, because the slots are rewritten only at
        // the end.
        std.ItemAllocator* allocator = GetItemAllocator((std.ItemVectorBase*)self);
        std.Item* first = *GetItemFirstSlot((std.ItemVectorBase*)self);
        std.Item* last = *GetItemLastSlot((std.ItemVectorBase*)self);
        ulong oldSize = GetItemSize(self);
        // A vector already at GetItemMaxSize, 1152921504606846975 items, throws before any growth
        // arithmetic could overflow.
        if (oldSize == GetItemMaxSize(self)) {
            ThrowVectorTooLong();
        }
        ulong newSize = oldSize + 1ul;
        // Example: size 10 in capacity 10 gives newSize 11 and a new capacity of 15.
        ulong newCapacity = GrowCapacity(self, newSize);
        std.Item* newFirst = AllocateItems(allocator, newCapacity);
        // The new item keeps the same index it would have had in the old block. With an empty
        // vector first and _Whereptr are both null, so the index is 0.
        std.Item* inserted = newFirst + (_Whereptr - first);
        // The value is copied into the new block before the old one is freed, so value may point
        // into the vector's own storage and still be read correctly.
        ConstructItem(allocator, inserted, value);
        // Moves the items before the insert point to the start of the new block.
        UninitializedMoveItems(self, first, _Whereptr, newFirst);
        // Moves the items from the insert point on to just after the new item. When appending,
        // _Whereptr equals last and this range is empty.
        UninitializedMoveItems(self, _Whereptr, last, inserted + 1);
        // A vector that never allocated has a null first and owns nothing to free.
        if (first != null) {
            DestroyItemRange(self, first, last);
            // GetItemCapacity still reads the old first and end here, because the slots are only
            // updated on the following lines.
            DeallocateItems(allocator, first, GetItemCapacity(self));
        }
        *GetItemFirstSlot((std.ItemVectorBase*)self) = newFirst;
        *GetItemLastSlot((std.ItemVectorBase*)self) = newFirst + newSize;
        *GetItemEndSlot((std.ItemVectorBase*)self) = newFirst + newCapacity;
        return inserted;
    }
    /// <summary>
    /// Builds the new item at the current last slot, moves last forward by one item, and returns
    /// the new item's address. The caller must already know there is room, as EmplaceItem checks.
    /// </summary>
    internal static unsafe std.Item* EmplaceItemWithCapacity(ItemVector* self, std.Item* value) {
        std.Item* returned, inserted;
        std.Item* oldLast, newLast;
        std.Item* target;
        std.Item* forwarded = ForwardItemArgument(value);
        target = UnfancyItemPointer(*GetItemLastSlot((std.ItemVectorBase*)self));
        ConstructItem(GetItemAllocator((std.ItemVectorBase*)self), target, forwarded);
        newLast = *GetItemLastSlot((std.ItemVectorBase*)self);
        // Both pointers read the same slot before it changes, so the range handed to
        // OrphanItemRange is empty; that method is itself empty.
        oldLast = *GetItemLastSlot((std.ItemVectorBase*)self);
        OrphanItemRange(self, oldLast, newLast);
        // The item's address is taken before last moves, so it points at the new item and not one
        // past it.
        inserted = *GetItemLastSlot((std.ItemVectorBase*)self);
        std.Item** lastSlot = GetItemLastSlot((std.ItemVectorBase*)self);
        *(long*)lastSlot = *(long*)lastSlot + 16L;
        returned = inserted;
        return returned;
    }
    internal static unsafe void ConstructItem(std.ItemAllocator* self, std.Item* _Ptr, std.Item* value) {
        *(std.Item*)@new(16ul, (void*)_Ptr) = *value;
    }
    /// <summary>
    /// Frees the vector's storage through TidyItems, which leaves all three pointers null.
    /// </summary>
    internal static unsafe void DestroyItems(ItemVector* self) {
        TidyItems(self);
    }
    /// <summary>
    /// Builds an empty vector whose allocator view and storage share the same address.
    /// </summary>
    internal static unsafe ItemVector* ConstructItems(ItemVector* self) {
        ConstructItemVectorStorage((std.ItemVectorBase*)self);
        return self;
    }
    /// <summary>
    /// Counts entry tables by dividing the byte span by 1672, the size of one table; a division is
    /// used because 1672 is not a power of two. Example: 3344 bytes gives 2.
    /// </summary>
    internal static unsafe ulong GetElementCount(EntryTableVector* self) {
        ulong result = (ulong)((*(long*)GetEntryTableLastSlotView((std.EntryTableVectorBase*)self) - *(long*)GetEntryTableFirstSlotView((std.EntryTableVectorBase*)self)) / 1672L);
        return result;
    }
    internal static unsafe EntryTable** GetEntryTableLastSlotView(std.EntryTableVectorBase* self) {
        EntryTable** result = &self->_Mylast;
        return result;
    }
    /// <summary>
    /// Returns the last slot, which points one past the final table, not at the final table itself.
    /// </summary>
    internal static unsafe EntryTable* GetEntryTableLast(EntryTableVector* self) {
        EntryTable* result = (EntryTable*)*(long*)GetEntryTableLastSlot((std.EntryTableVectorBase*)self);
        return result;
    }
    internal static unsafe EntryTable** GetEntryTableLastSlot(std.EntryTableVectorBase* self) {
        EntryTable** result = &self->_Mylast;
        return result;
    }
    /// <summary>
    /// Returns the first table's address, or null when the vector never allocated.
    /// </summary>
    internal static unsafe EntryTable* GetEntryTableFirst(EntryTableVector* self) {
        EntryTable* result = *GetEntryTableFirstSlot((std.EntryTableVectorBase*)self);
        return result;
    }
    /// <summary>
    /// Frees the tables' storage through TidyEntryTables.
    /// </summary>
    internal static unsafe void DestroyEntryTables(EntryTableVector* self) {
        TidyEntryTables(self);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std.ItemIteratorBase* self, std.ItemIteratorBase* _Right) {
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
    internal static unsafe std.ItemIteratorBase* IteratorBaseIncrement(std.ItemIteratorBase* self) {
        *(long*)self = *(long*)self + 16L;
        std.ItemIteratorBase* result = self;
        return result;
    }
    internal static unsafe std.Item* IteratorBaseDereference(std.ItemIteratorBase* self) {
        // The item pointer is the iterator's first word.
        std.Item* result = *(std.Item**)self;
        return result;
    }
    internal static unsafe std.ItemIterator* ConstructItemIterator(std.ItemIterator* self, std.Item* _Parg, std._Container_base0* _Pvector) {
        InitItemIteratorBase((std.ItemIteratorBase*)self, _Parg, _Pvector);
        return self;
    }
    /// <summary>
    /// The first pointer is the first field of the storage, which itself starts at the vector's
    /// address.
    /// </summary>
    internal static unsafe std.Item** GetItemFirstSlot(std.ItemVectorBase* self) {
        std.Item** result = (std.Item**)GetItemStorage(self);
        return result;
    }
    internal static unsafe std.ItemStorage* GetItemStorage(std.ItemVectorBase* self) {
        std.ItemStorage* result = CastToItemStorage((std.ItemAllocatorPair*)self);
        return result;
    }
    internal static unsafe std.ItemAllocator* GetItemAllocator(std.ItemVectorBase* self) {
        std.ItemAllocator* result = CastToItemAllocator((std.ItemAllocatorPair*)self);
        return result;
    }
    internal static unsafe std.ItemVectorBase* ConstructItemVectorStorage(std.ItemVectorBase* self) {
        std._Zero_then_variadic_args_t tag;
        InitItemPairDefault((std.ItemAllocatorPair*)self, tag);
        return self;
    }
    internal static unsafe void OrphanItemRange(ItemVector* self, std.Item* first, std.Item* last) {
    }
    /// <summary>
    /// Frees the item storage and resets it to empty, in the same steps as ReleaseBuffer: destroy
    /// the range, read the capacity while the pointers are still set, free, then null all three
    /// slots.
    /// </summary>
    internal static unsafe void TidyItems(ItemVector* self) {
        OrphanItemIterators((std.ItemVectorBase*)self);
        if (*(long*)GetItemFirstSlot((std.ItemVectorBase*)self) != 0L) {
            std.Item* first;
            ulong capacity;
            std.Item* rangeFirst;
            std.Item* rangeLast = *GetItemLastSlot((std.ItemVectorBase*)self);
            rangeFirst = *GetItemFirstSlot((std.ItemVectorBase*)self);
            // DestroyItemRangeTrivial is empty because items need no destructor.
            DestroyItemRange(self, rangeFirst, rangeLast);
            std.ItemAllocator* allocator = GetItemAllocator((std.ItemVectorBase*)self);
            capacity = GetItemCapacity(self);
            first = *GetItemFirstSlot((std.ItemVectorBase*)self);
            DeallocateItems(allocator, first, capacity);
            *(long*)GetItemFirstSlot((std.ItemVectorBase*)self) = 0L;
            *(long*)GetItemLastSlot((std.ItemVectorBase*)self) = 0L;
            *(long*)GetItemEndSlot((std.ItemVectorBase*)self) = 0L;
        }
    }
    internal static unsafe std.Item** GetItemEndSlot(std.ItemVectorBase* self) {
        std.Item** result = &self->_Myend;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasUnusedCapacity(ItemVector* self) {
        int flag;
        if (*(long*)GetItemEndSlotView((std.ItemVectorBase*)self) != *(long*)GetItemLastSlotView((std.ItemVectorBase*)self)) {
            flag = 1;
        } else {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }
    internal static unsafe std.Item** GetItemEndSlotView(std.ItemVectorBase* self) {
        std.Item** result = &self->_Myend;
        return result;
    }
    internal static unsafe std.Item** GetItemLastSlotView(std.ItemVectorBase* self) {
        std.Item** result = &self->_Mylast;
        return result;
    }
    internal static unsafe EntryTable** GetEntryTableFirstSlotView(std.EntryTableVectorBase* self) {
        EntryTable** result = (EntryTable**)GetEntryTableStorageView(self);
        return result;
    }
    internal static unsafe EntryTable** GetEntryTableFirstSlot(std.EntryTableVectorBase* self) {
        EntryTable** result = (EntryTable**)GetEntryTableStorage(self);
        return result;
    }
    /// <summary>
    /// Frees the entry table storage and nulls its pointers. The tables need no destructor, and the
    /// capacity is read before the slots are cleared.
    /// </summary>
    internal static unsafe void TidyEntryTables(EntryTableVector* self) {
        OrphanEntryTableIterators((std.EntryTableVectorBase*)self);
        if (*(long*)GetEntryTableFirstSlot((std.EntryTableVectorBase*)self) != 0L) {
            EntryTable* first;
            ulong capacity;
            EntryTable* rangeFirst;
            EntryTable* rangeLast = (EntryTable*)*(long*)GetEntryTableLastSlot((std.EntryTableVectorBase*)self);
            rangeFirst = *GetEntryTableFirstSlot((std.EntryTableVectorBase*)self);
            DestroyEntryTableRange(self, rangeFirst, rangeLast);
            std.EntryTableAllocator* allocator = GetEntryTableAllocator((std.EntryTableVectorBase*)self);
            capacity = GetEntryTableCapacity(self);
            first = *GetEntryTableFirstSlot((std.EntryTableVectorBase*)self);
            // DeallocateEntryTables turns the capacity back into bytes, at 1672 bytes per table.
            DeallocateEntryTables(allocator, first, capacity);
            *(long*)GetEntryTableFirstSlot((std.EntryTableVectorBase*)self) = 0L;
            *(long*)GetEntryTableLastSlot((std.EntryTableVectorBase*)self) = 0L;
            *(long*)GetEntryTableEndSlot((std.EntryTableVectorBase*)self) = 0L;
        }
    }
    internal static unsafe EntryTable** GetEntryTableEndSlot(std.EntryTableVectorBase* self) {
        EntryTable** result = &self->_Myend;
        return result;
    }
    internal static unsafe std.ItemStorage* CastToItemStorage(std.ItemAllocatorPair* self) {
        std.ItemStorage* result = (std.ItemStorage*)self;
        return result;
    }
    internal static unsafe std.ItemAllocator* CastToItemAllocator(std.ItemAllocatorPair* self) {
        std.ItemAllocator* result = (std.ItemAllocator*)self;
        return result;
    }
    internal static unsafe void CompareIteratorCheck(std.ItemIteratorBase* self, std.ItemIteratorBase* _Right) {
    }
    internal static unsafe std.ItemIteratorBase* InitItemIteratorBase(std.ItemIteratorBase* self, std.Item* _Parg, std._Container_base0* _Pvector) {
        *(long*)self = (long)_Parg;
        AdoptIterator((std._Iterator_base0*)self, (void*)_Pvector);
        return self;
    }
    internal static unsafe void OrphanItemIterators(std.ItemVectorBase* self) {
        OrphanAllIterators((std._Container_base0*)GetItemStorage(self));
    }
    internal static unsafe void DestroyItemRange(ItemVector* self, std.Item* _First, std.Item* _Last) {
        DestroyItemRangeTrivial(_First, _Last, GetItemAllocator((std.ItemVectorBase*)self), default);
    }
    internal static unsafe ulong GetItemCapacity(ItemVector* self) {
        // Capacity in items is the byte span from first to end, shifted right by 4 (16 bytes per
        // item).
        ulong result = (ulong)(*(long*)GetItemEndSlotView((std.ItemVectorBase*)self) - *(long*)GetItemFirstSlotView((std.ItemVectorBase*)self) >> 4);
        return result;
    }
    internal static unsafe void DeallocateItems(std.ItemAllocator* self, std.Item* _Ptr, ulong _Count) {
        // Frees a block of _Count × 16 bytes; callers pass the capacity, not the size.
        FreeBytes((void*)_Ptr, _Count * 16ul);
    }
    internal static unsafe std.EntryTableStorage* GetEntryTableStorageView(std.EntryTableVectorBase* self) {
        std.EntryTableStorage* result = CastToEntryTableStorageView((std.EntryTableAllocatorPair*)self);
        return result;
    }
    internal static unsafe std.EntryTableStorage* GetEntryTableStorage(std.EntryTableVectorBase* self) {
        std.EntryTableStorage* result = CastToEntryTableStorage((std.EntryTableAllocatorPair*)self);
        return result;
    }
    internal static unsafe std.EntryTableAllocator* GetEntryTableAllocator(std.EntryTableVectorBase* self) {
        std.EntryTableAllocator* result = CastToEntryTableAllocator((std.EntryTableAllocatorPair*)self);
        return result;
    }
    internal static unsafe void OrphanEntryTableIterators(std.EntryTableVectorBase* self) {
        OrphanAllIterators((std._Container_base0*)GetEntryTableStorage(self));
    }
    internal static unsafe void DestroyEntryTableRange(EntryTableVector* self, EntryTable* _First, EntryTable* _Last) {
        DestroyEntryTableRangeTrivial(_First, _Last, GetEntryTableAllocator((std.EntryTableVectorBase*)self), default);
    }
    internal static unsafe ulong GetEntryTableCapacity(EntryTableVector* self) {
        // Capacity in tables: the byte span from first to end divided by 1672.
        ulong result = (ulong)((*(long*)GetEntryTableEndSlotView((std.EntryTableVectorBase*)self) - *(long*)GetEntryTableFirstSlotView((std.EntryTableVectorBase*)self)) / 1672L);
        return result;
    }
    internal static unsafe EntryTable** GetEntryTableEndSlotView(std.EntryTableVectorBase* self) {
        EntryTable** result = &self->_Myend;
        return result;
    }
    internal static unsafe void DeallocateEntryTables(std.EntryTableAllocator* self, EntryTable* _Ptr, ulong _Count) {
        // _Count × 1672 gives back the byte size the tables were given.
        FreeBytes((void*)_Ptr, _Count * 1672ul);
    }
    internal static unsafe std.Item** GetItemFirstSlotView(std.ItemVectorBase* self) {
        std.Item** result = (std.Item**)GetItemStorageView(self);
        return result;
    }
    internal static unsafe std.ItemStorage* GetItemStorageView(std.ItemVectorBase* self) {
        std.ItemStorage* result = CastToItemStorageView((std.ItemAllocatorPair*)self);
        return result;
    }
    internal static unsafe std.EntryTableStorage* CastToEntryTableStorageView(std.EntryTableAllocatorPair* self) {
        std.EntryTableStorage* result = (std.EntryTableStorage*)self;
        return result;
    }
    internal static unsafe std.EntryTableStorage* CastToEntryTableStorage(std.EntryTableAllocatorPair* self) {
        std.EntryTableStorage* result = (std.EntryTableStorage*)self;
        return result;
    }
    internal static unsafe std.EntryTableAllocator* CastToEntryTableAllocator(std.EntryTableAllocatorPair* self) {
        std.EntryTableAllocator* result = (std.EntryTableAllocator*)self;
        return result;
    }
    internal static unsafe std.ItemStorage* CastToItemStorageView(std.ItemAllocatorPair* self) {
        std.ItemStorage* result = (std.ItemStorage*)self;
        return result;
    }
    internal static unsafe std.ItemStorage* ForwardItemStorage(std.ItemStorage* _Val) {
        std.ItemStorage* result = _Val;
        return result;
    }
    internal static unsafe std.Item* ForwardItemValue(std.Item* _Arg) {
        std.Item* result = _Arg;
        return result;
    }
    internal static unsafe std.Item* ForwardItemArgument(std.Item* _Arg) {
        std.Item* result = _Arg;
        return result;
    }
    internal static unsafe std.Item* UnfancyItemPointer(std.Item* _Ptr) {
        std.Item* result = _Ptr;
        return result;
    }
    /// <summary>
    /// Leaves the vector empty with three null pointers; the allocator has no state to set up.
    /// </summary>
    internal static unsafe std.ItemAllocatorPair* InitItemPairDefault(std.ItemAllocatorPair* self, std._Zero_then_variadic_args_t tag) {
        ConstructItemAllocator((std.ItemAllocator*)self);
        InitEmptyItemStorage((std.ItemStorage*)self);
        return self;
    }
    internal static unsafe std.ItemStorage* InitEmptyItemStorage(std.ItemStorage* self) {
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
    internal static unsafe ulong GrowCapacity(ItemVector* self, ulong _Newsize) {
        ulong result;
        ulong oldCapacity = GetItemCapacity(self);
        // The test is written as a subtraction so that oldCapacity + oldCapacity / 2 is never
        // computed when it could exceed the limit. Near the limit the request grows by exactly
        // what is needed.
        if (oldCapacity > GetItemMaxSize(self) - oldCapacity / 2ul) {
            result = _Newsize;
        } else {
            // Example: capacity 1 needing 2 gives 1 + 0 = 1, which is below 2, so 2 is used.
            ulong geometric = oldCapacity + oldCapacity / 2ul;
            if (geometric < _Newsize) {
                result = _Newsize;
            } else {
                result = geometric;
            }
        }
        return result;
    }
    internal static unsafe ulong GetItemMaxSize(ItemVector* self) {
        // The limit is the smaller of 1152921504606846975 and long.MaxValue, so the count stays
        // 1152921504606846975.
        ulong maxCount = GetMaxItemCount(GetItemAllocatorView((std.ItemVectorBase*)self));
        ulong maxLong = (ulong)MaxLongValue();
        ulong result = *MinPointer(&maxCount, &maxLong);
        return result;
    }
    /// <summary>
    /// Items are 16-byte values with no constructors, so moving them is a byte copy that returns
    /// the end of the destination range.
    /// </summary>
    internal static unsafe std.Item* UninitializedMoveItems(ItemVector* self, std.Item* _First, std.Item* _Last, std.Item* _Dest) {
        std.Item* result = MoveItemRange(_First, _Last, _Dest, GetItemAllocator((std.ItemVectorBase*)self));
        return result;
    }
    /// <summary>
    /// Moves the 16-byte items (the ranges may overlap) and returns the end of the destination range.
    /// </summary>
    internal static unsafe std.Item* MoveItemRange(std.Item* _First, std.Item* _Last, std.Item* _Dest, std.ItemAllocator* allocator) {
        long bytes = (long)((byte*)_Last - (byte*)_First);
        System.Buffer.MemoryCopy(_First, _Dest, bytes, bytes);
        std.Item* result = _Dest + (_Last - _First);
        return result;
    }
    internal static unsafe ulong GetItemSize(ItemVector* self) {
        // The size in items is the byte span from first to last shifted right by 4; an empty
        // vector gives 0.
        ulong result = (ulong)(*(long*)GetItemLastSlotView((std.ItemVectorBase*)self) - *(long*)GetItemFirstSlotView((std.ItemVectorBase*)self) >> 4);
        return result;
    }
    internal static unsafe std.Item* AllocateItems(std.ItemAllocator* self, ulong _Count) {
        // A count of 0 would give a null block. GrowCapacity never returns less than the size it
        // is asked for, which is at least 1 when called from EmplaceItemReallocate.
        std.Item* result = (std.Item*)AllocateBytesOrHuge(GetMaxElementCount(_Count));
        return result;
    }
    internal static unsafe std.ItemAllocator* ConstructItemAllocator(std.ItemAllocator* self) {
        return self;
    }
    internal static unsafe ulong GetMaxItemCount(std.ItemAllocator* allocator) {
        // The largest count whose size in bytes, at 16 per item, fits in a ulong: ulong.MaxValue /
        // 16.
        ulong result = 1152921504606846975ul;
        return result;
    }
    internal static unsafe std.ItemAllocator* GetItemAllocatorView(std.ItemVectorBase* self) {
        std.ItemAllocator* result = CastToItemAllocatorView((std.ItemAllocatorPair*)self);
        return result;
    }
    /// <summary>
    /// The same byte copy as UninitializedMoveItems, but the end of the destination range is
    /// discarded.
    /// </summary>
    internal static unsafe void UninitializedMoveItemsTagged(ItemVector* self, std.Item* _First, std.Item* _Last, std.Item* _Dest, std.AllocatorTag tag) {
        MoveItemRange(_First, _Last, _Dest, GetItemAllocator((std.ItemVectorBase*)self));
    }
    internal static unsafe std.ItemAllocator* CastToItemAllocatorView(std.ItemAllocatorPair* self) {
        std.ItemAllocator* result = (std.ItemAllocator*)self;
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
    /// <summary>
    /// Empty because items are plain values; the release paths call it anyway before freeing.
    /// </summary>
    internal static unsafe void DestroyItemRangeTrivial(std.Item* first, std.Item* last, std.ItemAllocator* allocator, std.AllocatorTag tag) {
    }
    internal static unsafe void DestroyEntryTableRangeTrivial(EntryTable* first, EntryTable* last, std.EntryTableAllocator* allocator, std.AllocatorTag tag) {
    }
    /// <summary>
    /// Item count between two raw addresses: the byte difference shifted right by 4. The shift
    /// keeps the sign, so a reversed pair gives a negative count.
    /// </summary>
    internal static unsafe long ItemDistance(std.Item** _First, std.Item** _Last) {
        long result = *(long*)_Last - *(long*)_First >> 4;
        return result;
    }
    internal static unsafe std.Item* UnfancyItemRange(std.Item* _Ptr) {
        std.Item* result = _Ptr;
        return result;
    }
    internal static unsafe std.Item* GetUnwrappedItemSource(std.Item* _Src, long count) {
        std.Item* result = _Src;
        return result;
    }
    /// <summary>
    /// Points the item iterator at a raw address by writing that address into its first word.
    /// </summary>
    internal static unsafe void SeekItemIterator(std.Item** _It, std.Item* _UIt) {
        *(long*)_It = (long)_UIt;
    }
    internal static unsafe std._Unused_parameter* ConstructUnusedParameter(std._Unused_parameter* self, std.AllocatorTag* tag) {
        return self;
    }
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
    /// Placement form: allocates nothing and returns _Where, so the caller's copy writes into
    /// memory it already owns.
    /// </summary>
    internal static unsafe void* @new(ulong _Size, void* _Where) {
        void* result = _Where;
        return result;
    }
    /// <summary>
    /// Empty: an iterator records nothing about its container.
    /// </summary>
    internal static unsafe void AdoptIterator(std._Iterator_base0* self, void* parent) {
    }
    /// <summary>
    /// Returns MFC's string manager without caching it.
    /// </summary>
    internal static unsafe ATL.IAtlStringMgr* GetStringManager() {
        ATL.IAtlStringMgr* result = AfxGetStringManager();
        return result;
    }
    /// <summary>
    /// Has the shape of an assembly-resolve handler. It looks for a file named after the requested
    /// assembly's simple name plus ".dll" in the directory of the executing assembly. Version and
    /// culture are not compared, and null is returned when no such file exists.
    /// </summary>
    internal static System.Reflection.Assembly ResolveAssemblyFromDirectory(object sender, System.ResolveEventArgs args) {
        try {
            System.Reflection.Assembly executing = System.Reflection.Assembly.GetExecutingAssembly();
            if (executing != null) {
                // AssemblyName parses the full display name; for example "Tools, Culture=neutral"
                // gives the simple name "Tools" and a path of that directory plus "Tools.dll".
                System.Reflection.AssemblyName requested = new System.Reflection.AssemblyName(args.Name);
                string directory = System.IO.Path.GetDirectoryName(executing.Location);
                string path = string.Concat(System.IO.Path.Combine(directory, requested.Name), ".dll");
                if (System.IO.File.Exists(path)) {
                    // LoadFrom loads the file from that path; any failure while loading goes to
                    // the catch block below.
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
