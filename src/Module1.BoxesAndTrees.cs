/*
 * Low-level helpers over raw native memory: overflow-checked arithmetic that returns 0 or
 * HRESULT_FROM_WIN32(534), single-owner pointer boxes for several element types, string members
 * that are copied and freed, an int set built from 32-byte nodes and an int-keyed map built from
 * 1712-byte nodes. Each box keeps its pointer in its first 8 bytes; setting stores the new pointer
 * and then frees the old one, taking hands ownership out and leaves null, and assigning is
 * take-then-set. The set and the map are binary search trees with a head node whose _Parent is the
 * root, _Left the first node and _Right the last; missing children point at that head, whose
 * _Isnil is 1. Map keys are the int at offset 32 of each node: lower bound and insertion compare
 * it there, and iterators reach the value at the same offset. Nodes are freed with the size they
 * were allocated with, 32 or 1712 bytes, and the head is freed after the nodes reached through it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
  /// <summary>
  /// Hands back b unchanged; pszCategoryName is not read.
  /// </summary>
  internal static unsafe ATL.CategoryMenuHandle* CategoryMenuPassThrough(ATL.CategoryMenuHandle* b, char* pszCategoryName)
  {
    return b;
  }

  /// <summary>
  /// Same as CategoryMenuPassThrough for a toolbar handle: returns b and does not read
  /// pszCategoryName.
  /// </summary>
  internal static unsafe ATL.ToolbarHandle* ToolbarPassThrough(ATL.ToolbarHandle* b, char* pszCategoryName)
  {
    return b;
  }

  /// <summary>
  /// Multiplies two unsigned 64-bit values into *ptResult. It returns 0 on success or the
  /// HRESULT_FROM_WIN32(534) code when the product would not fit; on that failure *ptResult is left
  /// unwritten, so callers must check the return before reading it.
  /// </summary>
  internal static unsafe int MultiplyUnsignedChecked(ulong* ptResult, ulong tLeft, ulong tRight)
  {
    int num;
    // A zero left operand is handled first because the overflow test below divides by tLeft; zero
    // times anything is zero and cannot overflow.
    if (tLeft == 0UL)
    {
      *ptResult = 0UL;
      num = 0;
    }
    else if (ulong.MaxValue / tLeft < tRight)
    {
      // The test ulong.MaxValue / tLeft < tRight is exact under integer division: for tLeft =
      // tRight = 4294967296, MaxValue / tLeft is 4294967295, which is less than tRight, so the
      // product 2^64 is refused.
      num = Module1.HRESULT_FROM_WIN32(534U);
    }
    else
    {
      *ptResult = tLeft * tRight;
      num = 0;
    }
    return num;
  }

  /// <summary>
  /// Adds two ints into *ptResult with the same return convention as MultiplyUnsignedChecked: 0, or
  /// HRESULT_FROM_WIN32(534) with *ptResult left unwritten.
  /// </summary>
  internal static unsafe int AddSignedChecked(int* ptResult, int tLeft, int tRight)
  {
    int num;
    // Checks the headroom above tLeft before adding: for tLeft = 2147483600 and tRight = 100,
    // int.MaxValue - tLeft is 47, which is less than 100, so the sum is refused.
    if (int.MaxValue - tLeft < tRight)
    {
      num = Module1.HRESULT_FROM_WIN32(534U);
    }
    else
    {
      *ptResult = tLeft + tRight;
      num = 0;
    }
    return num;
  }

  /// <summary>
  /// Releases a resource handle by freeing its heap block through FreeHeapPointer.
  /// </summary>
  internal static unsafe void ResourceRelease(ATL.ResourceHandle* b)
  {
    Module1.FreeHeapPointer(b);
  }

  /// <summary>
  /// Frees the block the heap pointer owns, if any, and clears the pointer.
  /// </summary>
  internal static unsafe void FreeHeapPointer(ATL.ResourceHandle* b)
  {
    if (b->m_pData != null)
      Module1.delete(b->m_pData);
    // The pointer is cleared even when it was already null. A second release then finds null and
    // frees nothing.
    b->m_pData = null;
  }

  /// <summary>
  /// Rounds n up to the next multiple of nAlign, which must be a power of two for the mask to work.
  /// Addition binds tighter than &amp;, so this is (n + nAlign - 1) &amp; ~(nAlign - 1). For
  /// example, n = 13 and nAlign = 8 give 20 &amp; ~7 = 16, while n = 16 stays 16.
  /// </summary>
  internal static int AlignUp(int n, uint nAlign)
  {
    return n + ((int) nAlign - 1) & ~((int) nAlign - 1);
  }

  /// <summary>
  /// Unsigned 32-bit counterpart of AddSignedChecked. Here uint.MaxValue - tLeft is the largest
  /// addend that fits, so 4294967290 + 10 fails (5 &lt; 10) and leaves *ptResult unwritten.
  /// </summary>
  internal static unsafe int AddUnsignedChecked(uint* ptResult, uint tLeft, uint tRight)
  {
    int num;
    if (uint.MaxValue - tLeft < tRight)
    {
      num = Module1.HRESULT_FROM_WIN32(534U);
    }
    else
    {
      *ptResult = tLeft + tRight;
      num = 0;
    }
    return num;
  }

  /// <summary>
  /// Releases a named record by destroying it in place; the record's own storage is not freed here.
  /// </summary>
  internal static unsafe void ReleaseNamedRecord(NamedRecord* b)
  {
    Module1.DestroyNamedRecord(b);
  }

  internal static unsafe void DestroyNamedRecord(NamedRecord* b)
  {
    // The record owns only its name string.
    Module1.DestroyString(&b->m_strName);
  }

  /// <summary>
  /// Builds an empty matrix box through the overload that stores a null pointer. The P3D, display,
  /// int, plane and node boxes below follow the same pattern.
  /// </summary>
  internal static unsafe std.MatrixBox* MatrixBoxInit(std.MatrixBox* b)
  {
    Module1.MatrixBoxInit(b, null);
    return b;
  }

  internal static unsafe std.P3DBox* P3DBoxInit(std.P3DBox* b)
  {
    Module1.P3DBoxInit(b, null);
    return b;
  }

  internal static unsafe std.CoordinateDisplayBox* DisplayBoxInit(std.CoordinateDisplayBox* b)
  {
    Module1.DisplayBoxInit(b, null);
    return b;
  }

  internal static unsafe std.IntBox* IntBoxInit(std.IntBox* b)
  {
    Module1.IntBoxInit(b, null);
    return b;
  }

  internal static unsafe std.PlaneTypeBox* PlaneBoxInit(std.PlaneTypeBox* b)
  {
    Module1.PlaneBoxInit(b, null);
    return b;
  }

  internal static unsafe std.NodeBox* NodeBoxInit(std.NodeBox* b)
  {
    Module1.NodeBoxInit(b, null);
    return b;
  }

  /// <summary>
  /// Builds an empty wide string body through VariadicTargetAssign, which zeroes length and
  /// capacity and writes the terminator. The tag argument only selects the overload.
  /// </summary>
  internal static unsafe std.VariadicUpdateState* VariadicUpdateInit(std.VariadicUpdateState* b, std.AllocatorRef* _Al)
  {
    std.AllocatorRef* allocator = Module1.AllocatorRefPassThrough(_Al);
    std._One_then_variadic_args_t unnamed000;
    Module1.VariadicTargetAssign((std.VariadicTargetState*) b, unnamed000, allocator);
    return b;
  }

  internal static unsafe sbyte* SByteCursorPassThrough(sbyte* _Ptr)
  {
    sbyte* sbytePtr = _Ptr;
    return sbytePtr;
  }

  /// <summary>
  /// Narrow-string counterpart of VariadicUpdateInit; the body is emptied through the same
  /// InitEmptyString.
  /// </summary>
  internal static unsafe std.VariadicUpdateStateSByte* VariadicUpdateInitSByte(std.VariadicUpdateStateSByte* b, std.AllocatorRefSByte* _Al)
  {
    std.AllocatorRefSByte* allocator = Module1.AllocatorRefSBytePassThrough(_Al);
    std._One_then_variadic_args_t unnamed000;
    Module1.VariadicTargetAssignSByte((std.VariadicTargetStateSByte*) b, unnamed000, allocator);
    return b;
  }

  /// <summary>
  /// Makes an empty vector of node blocks: the zero-tag base needs no setup, and the three vector
  /// pointers are set to null.
  /// </summary>
  internal static unsafe std.ZeroVariadicPair* ZeroVariadicInit(std.ZeroVariadicPair* b, std._Zero_then_variadic_args_t unnamed000)
  {
    Module1.ZeroTagPassThrough((std.ZeroTagBase*) b);
    Module1.InitEmptyNodeBlockVector((std.ZeroTagBaseSecond*) b);
    return b;
  }

  internal static unsafe std.ZeroTagBaseSecond* InitEmptyNodeBlockVector(std.ZeroTagBaseSecond* b)
  {
    // An empty vector: first, last and end are all null.
    b->_Myfirst = null;
    b->_Mylast = null;
    b->_Myend = null;
    return b;
  }

  internal static unsafe char* CharCursorPassThrough(char* _Ptr)
  {
    char* chPtr = _Ptr;
    return chPtr;
  }

  internal static unsafe std.ValueCell* ValueCellPassThrough(std.ValueCell* _Val)
  {
    std.ValueCell* cjPtr = _Val;
    return cjPtr;
  }

  internal static unsafe int* IntCursorPassThrough(int* _Arg)
  {
    int* numPtr = _Arg;
    return numPtr;
  }

  internal static unsafe char** CharPointerPassThrough(char** _Val)
  {
    char** chPtr = _Val;
    return chPtr;
  }

  /// <summary>
  /// Destroying a char pointer in place needs no work, so this body is empty. AllocatorNoOpSByte,
  /// NodeAllocatorNoOp and the other empty helpers follow the same rule for their element types.
  /// </summary>
  internal static unsafe void AllocatorNoOpChar(std.AllocatorRef* __unnamed000, char** _Ptr)
  {
  }

  internal static unsafe void StoreCharPointer(std.AllocatorRef* __unnamed000, char** _Ptr, char** b)
  {
    *(long*) Module1.@new(8UL, (void*) _Ptr) = *(long*) Module1.CharPointerRefPassThrough(b);
  }

  internal static unsafe sbyte** SBytePointerPassThrough(sbyte** _Val)
  {
    sbyte** sbytePtr = _Val;
    return sbytePtr;
  }

  internal static unsafe void AllocatorNoOpSByte(std.AllocatorRefSByte* __unnamed000, sbyte** _Ptr)
  {
  }

  /// <summary>
  /// Narrow counterpart of StoreCharPointer; the 8-byte write copies the pointer value, not the
  /// characters.
  /// </summary>
  internal static unsafe void StoreSBytePointer(std.AllocatorRefSByte* __unnamed000, sbyte** _Ptr, sbyte** b)
  {
    *(long*) Module1.@new(8UL, (void*) _Ptr) = *(long*) Module1.SBytePointerRefPassThrough(b);
  }

  /// <summary>
  /// Sets up an empty set body: ZeroVariadicAssign allocates its head node, so each call costs one
  /// 32-byte allocation that DestroyIntSet later frees.
  /// </summary>
  internal static unsafe std.ZeroVariadicHolder* ZeroVariadicConstruct(
    std.ZeroVariadicHolder* b,
    std._One_then_variadic_args_t unnamed000,
    std.CharTag* _Val1,
    std._Zero_then_variadic_args_t* _Val2_0)
  {
    std.CharTag* charTag = Module1.CharTagPassThrough(_Val1);
    std._Zero_then_variadic_args_t zeroTag = *Module1.ZeroTagPointerPassThrough(_Val2_0);
    Module1.ZeroVariadicAssign((std.ZeroVariadicAdapter*) b, zeroTag);
    return b;
  }

  internal static unsafe std.NodeHeadAdapter* NodeAdapterPassThrough(std.NodeHeadAdapter* _Val)
  {
    std.NodeHeadAdapter* acaPtr = _Val;
    return acaPtr;
  }

  /// <summary>
  /// Swapping empty allocators has nothing to move; the overload that takes the empty tag does the
  /// work, which is none.
  /// </summary>
  internal static unsafe void SwapAllocators(std.NodeListBase* _Left, std.NodeListBase* _Right)
  {
    std.EmptyTag db;
    Module1.SwapAllocators(_Left, _Right, db);
  }

  /// <summary>
  /// List-wrapper counterpart of ZeroVariadicConstruct: the body ends as an empty set with a
  /// freshly allocated head node.
  /// </summary>
  internal static unsafe std.NodeListWrapper* VariadicNodeConstruct(
    std.NodeListWrapper* b,
    std._One_then_variadic_args_t unnamed000,
    std.PairSource* _Val1,
    std._Zero_then_variadic_args_t* _Val2_0)
  {
    std.PairSource* pairSource = Module1.PairSourcePassThrough(_Val1);
    std._Zero_then_variadic_args_t zeroTag = *Module1.ZeroTagPointerPassThrough(_Val2_0);
    Module1.ZeroVariadicAssignSecond((std.NodeListWrapperSecond*) b, zeroTag);
    return b;
  }

  internal static unsafe std.NodeListHead* NodeHeadPassThrough(std.NodeListHead* _Val)
  {
    std.NodeListHead* yaPtr = _Val;
    return yaPtr;
  }

  /// <summary>
  /// Gives the byte size of _Count two-byte elements, saturating instead of wrapping.
  /// 9223372036854775807 is ulong.MaxValue / 2, so any larger count yields ulong.MaxValue. For
  /// example, _Count = 10 gives 20.
  /// </summary>
  internal static ulong DoubleCountBytes(ulong _Count)
  {
    return _Count <= 9223372036854775807UL ? _Count * 2UL : ulong.MaxValue;
  }

  internal static unsafe int* IntPassThrough(int* _Val)
  {
    int* numPtr = _Val;
    return numPtr;
  }

  internal static unsafe NCI_GCODE* NciGcodePassThrough(NCI_GCODE* _Val)
  {
    NCI_GCODE* nciGcodePtr = _Val;
    return nciGcodePtr;
  }

  internal static unsafe std.NodePointer** NodePointerPassThrough(std.NodePointer** _Val)
  {
    std.NodePointer** accPtr = _Val;
    return accPtr;
  }

  /// <summary>
  /// Stores a node pointer in place by copying the 8-byte pointer from *b into the slot at _Ptr, as
  /// StoreCharPointer does.
  /// </summary>
  internal static unsafe void StoreNodePointer(std.NodeAllocator* __unnamed000, std.NodePointer** _Ptr, std.NodePointer** b)
  {
    *(long*) Module1.@new(8UL, (void*) _Ptr) = *(long*) Module1.NodePointerRefPassThrough(b);
  }

  internal static unsafe void NodeAllocatorNoOp(std.NodeAllocator* __unnamed000, NCI_GCODE* _Ptr)
  {
  }

  internal static unsafe std.NodeLink** NodeLinkPassThrough(std.NodeLink** _Val)
  {
    std.NodeLink** xzPtr = _Val;
    return xzPtr;
  }

  /// <summary>
  /// Same in-place pointer store for node links; MakeIntSetNode uses it to aim each new node's
  /// three links at the head.
  /// </summary>
  internal static unsafe void StoreNodeLink(std.NodeListBase* __unnamed000, std.NodeLink** _Ptr, std.NodeLink** b)
  {
    *(long*) Module1.@new(8UL, (void*) _Ptr) = *(long*) Module1.NodeLinkRefPassThrough(b);
  }

  internal static unsafe void NodeAllocatorNoOpInt(std.NodeListBase* __unnamed000, int* _Ptr)
  {
  }

  /// <summary>
  /// Gives the byte size of _Count 32-byte nodes, saturating at ulong.MaxValue; 576460752303423487
  /// is ulong.MaxValue / 32. One node gives 32, the size that InitEmptySet and MakeIntSetNode
  /// allocate and FreeNodeLinkArray frees.
  /// </summary>
  internal static ulong DoubleCountBytes32(ulong _Count)
  {
    return _Count <= 576460752303423487UL ? _Count * 32UL : ulong.MaxValue;
  }

  /// <summary>
  /// The tab info's first member is a string, so destroying it frees that string's characters; the
  /// cast relies on the string sitting at offset 0.
  /// </summary>
  internal static unsafe void ReleaseTabInfo(CBCGPRestoredTabInfo* _Obj)
  {
    Module1.DestroyString((ATL.ComponentHandle*) _Obj);
  }

  /// <summary>
  /// Releases a toolbar record by destroying its state, whose first member is a string (see
  /// ReleaseToolbarState).
  /// </summary>
  internal static unsafe void ReleaseToolbarRecord(PlaneHandle* _Obj)
  {
    Module1.ReleaseToolbarState((ScaleKey*) _Obj);
  }

  /// <summary>
  /// Releases a tool record: its header begins with a locator, and the locator's path string is
  /// freed.
  /// </summary>
  internal static unsafe void ReleaseToolRecord(PlaneRecordLarge* _Obj)
  {
    Module1.ReleaseToolState((FrameHeader*) _Obj);
  }

  internal static unsafe void ReleaseToolbarState(ScaleKey* _Obj)
  {
    Module1.DestroyString((ATL.ComponentHandle*) _Obj);
  }

  internal static unsafe void ReleaseToolState(FrameHeader* _Obj)
  {
    Module1.DestroyLocator((Cnc.Tool.TlLocator*) _Obj);
  }

  /// <summary>
  /// Destroys a string member: frees its characters. An empty string holds null.
  /// </summary>
  internal static unsafe void DestroyString(ATL.ComponentHandle* b)
  {
    if (b->m_pszData != null)
      Module1.delete((void*) b->m_pszData);
  }

  internal static unsafe void DestroyLocator(Cnc.Tool.TlLocator* b)
  {
    // A locator owns only its path string.
    Module1.DestroyString(&b->m_path);
  }

  /// <summary>
  /// Move-assigns one node box to another. _Right's pointer is taken out, leaving _Right null, and
  /// handed to b; b's previous node, if any, is freed. Assigning a box to itself is skipped. The
  /// deleter calls carry nothing over because the deleters are empty.
  /// </summary>
  internal static unsafe std.NodeBox* AssignNodeBase(std.NodeBox* b, std.NodeBox* _Right)
  {
    if (b != Module1.NodeBasePassThrough(_Right))
    {
      // The take runs before the set, so _Right is already null when b's old node is freed.
      Module1.SetNodeBasePointer(b, Module1.TakeNodeBasePointer(_Right));
      Module1.NodeDeleterPassThrough(Module1.GetNodeAllocator((std.NodeBase*) _Right));
      Module1.GetNodeAllocator((std.NodeBase*) b);
    }
    return b;
  }

  /// <summary>
  /// Plane-type counterpart of AssignNodeBase, with the same take-then-set order.
  /// </summary>
  internal static unsafe std.PlaneTypeBox* AssignPlaneNodeBase(std.PlaneTypeBox* b, std.PlaneTypeBox* _Right)
  {
    if (b != Module1.PlaneNodePassThrough(_Right))
    {
      Module1.SetPlaneNodePointer(b, Module1.TakePlaneNodePointer(_Right));
      Module1.PlaneTypeDeleterPassThrough(Module1.GetPlaneTypeDeleter((std.PlaneNodeBase*) _Right));
      Module1.GetPlaneTypeDeleter((std.PlaneNodeBase*) b);
    }
    return b;
  }

  /// <summary>
  /// Int-box counterpart of AssignNodeBase; the old int, if any, is freed as 4 bytes.
  /// </summary>
  internal static unsafe std.IntBox* AssignIntNodeBase(std.IntBox* b, std.IntBox* _Right)
  {
    if (b != Module1.IntNodePassThrough(_Right))
    {
      Module1.SetIntNodePointer(b, Module1.TakeIntNodePointer(_Right));
      Module1.IntDeleterPassThrough(Module1.GetIntDeleter((std.IntNodeBase*) _Right));
      Module1.GetIntDeleter((std.IntNodeBase*) b);
    }
    return b;
  }

  /// <summary>
  /// Display-box counterpart of AssignNodeBase; the old value is freed with
  /// sizeof(CoordinateDisplayType).
  /// </summary>
  internal static unsafe std.CoordinateDisplayBox* AssignDisplayNodeBase(std.CoordinateDisplayBox* b, std.CoordinateDisplayBox* _Right)
  {
    if (b != Module1.DisplayNodePassThrough(_Right))
    {
      Module1.SetDisplayNodePointer(b, Module1.TakeDisplayNodePointer(_Right));
      Module1.DisplayTypeDeleterPassThrough(Module1.GetDisplayTypeDeleter((std.DisplayNodeBase*) _Right));
      Module1.GetDisplayTypeDeleter((std.DisplayNodeBase*) b);
    }
    return b;
  }

  /// <summary>
  /// P3D-box counterpart of AssignNodeBase; the old value is freed with sizeof(P3D).
  /// </summary>
  internal static unsafe std.P3DBox* AssignP3DNodeBase(std.P3DBox* b, std.P3DBox* _Right)
  {
    if (b != Module1.P3DNodePassThrough(_Right))
    {
      Module1.SetP3DNodePointer(b, Module1.TakeP3DNodePointer(_Right));
      Module1.P3DDeleterPassThrough(Module1.GetP3DDeleter((std.P3DNodeBase*) _Right));
      Module1.GetP3DDeleter((std.P3DNodeBase*) b);
    }
    return b;
  }

  /// <summary>
  /// Matrix-box counterpart of AssignNodeBase; the old value is freed with sizeof(Matrix33).
  /// </summary>
  internal static unsafe std.MatrixBox* AssignMatrixNodeBase(std.MatrixBox* b, std.MatrixBox* _Right)
  {
    if (b != Module1.MatrixNodePassThrough(_Right))
    {
      Module1.SetMatrixNodePointer(b, Module1.TakeMatrixNodePointer(_Right));
      Module1.MatrixDeleterPassThrough(Module1.GetMatrixDeleter((std.MatrixNodeBase*) _Right));
      Module1.GetMatrixDeleter((std.MatrixNodeBase*) b);
    }
    return b;
  }

  /// <summary>
  /// Destroys the int set that the container wraps.
  /// </summary>
  internal static unsafe void ReleaseListTarget(std.ListTargetOwner* _Container)
  {
    Module1.DestroyIntSet((std.ListTargetBase*) _Container);
  }

  internal static unsafe void DestroyIntSet(std.ListTargetBase* b)
  {
    // Erases every node, then frees the head node itself.
    Module1.ClearIntSet((std.ListClearTarget*) b);
    // The head is freed last with count 1, that is 32 bytes, matching the single-node allocation
    // in InitEmptySet. ClearIntSet has to run first, because the erased nodes are reached through
    // the head.
    Module1.FreeNodeLinkArray((std.NodeListBase*) b, b->_Myhead, 1UL);
  }

  /// <summary>
  /// Frees _Count 32-byte nodes. Unlike DoubleCountBytes32, this product is not saturated, so
  /// _Count must equal the count used at allocation.
  /// </summary>
  internal static unsafe void FreeNodeArray(std.NodeAllocator* __unnamed000, std.NodePointer* _Ptr, ulong _Count)
  {
    Module1.FreeBytes((void*) _Ptr, _Count * 32UL);
  }

  internal static unsafe std.ZeroTagBase* ZeroTagPassThrough(std.ZeroTagBase* b)
  {
    return b;
  }

  /// <summary>
  /// Frees _Count 32-byte node links with the same rule: the count must match the allocation.
  /// </summary>
  internal static unsafe void FreeNodeLinkArray(std.NodeListBase* __unnamed000, std.NodeLink* _Ptr, ulong _Count)
  {
    Module1.FreeBytes((void*) _Ptr, _Count * 32UL);
  }

  /// <summary>
  /// Replaces the box's node with _Ptr and frees the old node if there was one. The old value is
  /// read before the new one is stored and is freed only afterwards, so the box never holds a freed
  /// pointer. Passing null empties the box.
  /// </summary>
  internal static unsafe void SetNodeBasePointer(std.NodeBox* b, std.Node* _Ptr)
  {
    std.Node* _Valtmp = Module1.GetNodePointer(b);
    *Module1.NodeBaseSlot((std.NodeBase*) b) = _Ptr;
    if (_Valtmp != null)
      Module1.FreeNode(Module1.GetNodeAllocator((std.NodeBase*) b), _Valtmp);
  }

  /// <summary>
  /// Releases ownership: returns the stored node and leaves the box null, so the box will not free
  /// it later and the caller owns the result.
  /// </summary>
  internal static unsafe std.Node* TakeNodeBasePointer(std.NodeBox* b)
  {
    std.Node* noPtr = Module1.GetNodePointer(b);
    *Module1.NodeBaseSlot((std.NodeBase*) b) = null;
    std.Node* _Valtmp = noPtr;
    return _Valtmp;
  }

  /// <summary>
  /// Plane-type counterpart of SetNodeBasePointer: store first, then free the old value through the
  /// empty deleter.
  /// </summary>
  internal static unsafe void SetPlaneNodePointer(std.PlaneTypeBox* b, PlaneType* _Ptr)
  {
    PlaneType* _Valtmp = Module1.GetPlaneTypePointer(b);
    *Module1.PlaneNodeSlot((std.PlaneNodeBase*) b) = _Ptr;
    if (_Valtmp != null)
      Module1.FreePlaneType(Module1.GetPlaneTypeDeleter((std.PlaneNodeBase*) b), _Valtmp);
  }

  /// <summary>
  /// The deleter is empty and shares the box's address; the same holds for the other boxes.
  /// </summary>
  internal static unsafe std.PlaneTypeDeleter* GetPlaneTypeDeleter(std.PlaneNodeBase* b) => (std.PlaneTypeDeleter*) b;

  /// <summary>
  /// Frees sizeof(PlaneType) bytes; the deleter argument carries no state.
  /// </summary>
  internal static unsafe void FreePlaneType(std.PlaneTypeDeleter* _Dx, PlaneType* _Ptr)
  {
    Module1.delete((void*) _Ptr, (ulong) sizeof (PlaneType));
  }

  /// <summary>
  /// Plane-type counterpart of TakeNodeBasePointer: returns the pointer and leaves the box null.
  /// </summary>
  internal static unsafe PlaneType* TakePlaneNodePointer(std.PlaneTypeBox* b)
  {
    PlaneType* planeTypePtr = Module1.GetPlaneTypePointer(b);
    *Module1.PlaneNodeSlot((std.PlaneNodeBase*) b) = null;
    PlaneType* _Valtmp = planeTypePtr;
    return _Valtmp;
  }

  /// <summary>
  /// Int-box set, in the same order as SetNodeBasePointer, but reading the slot directly instead of
  /// through a getter.
  /// </summary>
  internal static unsafe void SetIntNodePointer(std.IntBox* b, int* _Ptr)
  {
    int* _Valtmp = *Module1.IntNodeSlot((std.IntNodeBase*) b);
    *Module1.IntNodeSlot((std.IntNodeBase*) b) = _Ptr;
    if (_Valtmp != null)
      Module1.FreeInt(Module1.GetIntDeleter((std.IntNodeBase*) b), _Valtmp);
  }

  internal static unsafe std.IntDeleter* GetIntDeleter(std.IntNodeBase* b) => (std.IntDeleter*) b;

  /// <summary>
  /// Frees a single 4-byte int.
  /// </summary>
  internal static unsafe void FreeInt(std.IntDeleter* _Dx, int* _Ptr)
  {
    Module1.delete((void*) _Ptr, (ulong) sizeof (int));
  }

  /// <summary>
  /// Int-box take: the caller becomes the owner of the returned int and the box is left null.
  /// </summary>
  internal static unsafe int* TakeIntNodePointer(std.IntBox* b)
  {
    int* numPtr = *Module1.IntNodeSlot((std.IntNodeBase*) b);
    *Module1.IntNodeSlot((std.IntNodeBase*) b) = null;
    int* _Valtmp = numPtr;
    return _Valtmp;
  }

  /// <summary>
  /// Display-box set: store the new pointer, then free the old one if it was not null.
  /// </summary>
  internal static unsafe void SetDisplayNodePointer(std.CoordinateDisplayBox* b, CoordinateDisplayType* _Ptr)
  {
    CoordinateDisplayType* _Valtmp = *Module1.DisplayNodeSlot((std.DisplayNodeBase*) b);
    *Module1.DisplayNodeSlot((std.DisplayNodeBase*) b) = _Ptr;
    if (_Valtmp != null)
      Module1.FreeDisplayType(Module1.GetDisplayTypeDeleter((std.DisplayNodeBase*) b), _Valtmp);
  }

  internal static unsafe std.DisplayTypeDeleter* GetDisplayTypeDeleter(std.DisplayNodeBase* b) => (std.DisplayTypeDeleter*) b;

  /// <summary>
  /// Frees sizeof(CoordinateDisplayType) bytes; the deleter carries no state.
  /// </summary>
  internal static unsafe void FreeDisplayType(std.DisplayTypeDeleter* _Dx, CoordinateDisplayType* _Ptr)
  {
    Module1.delete((void*) _Ptr, (ulong) sizeof (CoordinateDisplayType));
  }

  /// <summary>
  /// Display-box take: returns the pointer and leaves the slot null.
  /// </summary>
  internal static unsafe CoordinateDisplayType* TakeDisplayNodePointer(std.CoordinateDisplayBox* b)
  {
    CoordinateDisplayType* displayTypePtr = *Module1.DisplayNodeSlot((std.DisplayNodeBase*) b);
    *Module1.DisplayNodeSlot((std.DisplayNodeBase*) b) = null;
    CoordinateDisplayType* _Valtmp = displayTypePtr;
    return _Valtmp;
  }

  /// <summary>
  /// P3D-box set, in the same store-then-free order.
  /// </summary>
  internal static unsafe void SetP3DNodePointer(std.P3DBox* b, P3D* _Ptr)
  {
    P3D* _Valtmp = *Module1.P3DNodeSlot((std.P3DNodeBase*) b);
    *Module1.P3DNodeSlot((std.P3DNodeBase*) b) = _Ptr;
    if (_Valtmp != null)
      Module1.FreeP3D(Module1.GetP3DDeleter((std.P3DNodeBase*) b), _Valtmp);
  }

  internal static unsafe std.P3DDeleter* GetP3DDeleter(std.P3DNodeBase* b) => (std.P3DDeleter*) b;

  internal static unsafe void FreeP3D(std.P3DDeleter* _Dx, P3D* _Ptr)
  {
    Module1.delete((void*) _Ptr, (ulong) sizeof (P3D));
  }

  /// <summary>
  /// P3D-box take: returns the pointer and nulls the slot.
  /// </summary>
  internal static unsafe P3D* TakeP3DNodePointer(std.P3DBox* b)
  {
    P3D* p3DPtr = *Module1.P3DNodeSlot((std.P3DNodeBase*) b);
    *Module1.P3DNodeSlot((std.P3DNodeBase*) b) = null;
    P3D* _Valtmp = p3DPtr;
    return _Valtmp;
  }

  /// <summary>
  /// Matrix-box set, in the same store-then-free order.
  /// </summary>
  internal static unsafe void SetMatrixNodePointer(std.MatrixBox* b, Matrix33* _Ptr)
  {
    Matrix33* _Valtmp = *Module1.MatrixNodeSlot((std.MatrixNodeBase*) b);
    *Module1.MatrixNodeSlot((std.MatrixNodeBase*) b) = _Ptr;
    if (_Valtmp != null)
      Module1.FreeMatrix(Module1.GetMatrixDeleter((std.MatrixNodeBase*) b), _Valtmp);
  }

  internal static unsafe std.MatrixDeleter* GetMatrixDeleter(std.MatrixNodeBase* b) => (std.MatrixDeleter*) b;

  internal static unsafe void FreeMatrix(std.MatrixDeleter* _Dx, Matrix33* _Ptr)
  {
    Module1.delete((void*) _Ptr, (ulong) sizeof (Matrix33));
  }

  /// <summary>
  /// Matrix-box take: returns the pointer and nulls the slot.
  /// </summary>
  internal static unsafe Matrix33* TakeMatrixNodePointer(std.MatrixBox* b)
  {
    Matrix33* matrix33Ptr = *Module1.MatrixNodeSlot((std.MatrixNodeBase*) b);
    *Module1.MatrixNodeSlot((std.MatrixNodeBase*) b) = null;
    Matrix33* _Valtmp = matrix33Ptr;
    return _Valtmp;
  }

  internal static unsafe std.VariadicTargetChar.VariadicTargetBxty* VariadicTargetBxtyPassThrough(std.VariadicTargetChar.VariadicTargetBxty* _Val)
  {
    std.VariadicTargetChar.VariadicTargetBxty* bxtyPtr = _Val;
    return bxtyPtr;
  }

  internal static unsafe std.VariadicTargetSByte.VariadicTargetSByteBxty* VariadicTargetSByteBxtyPassThrough(std.VariadicTargetSByte.VariadicTargetSByteBxty* _Val)
  {
    std.VariadicTargetSByte.VariadicTargetSByteBxty* bxtyPtr = _Val;
    return bxtyPtr;
  }

  /// <summary>
  /// Reaches the pointer slot in a node box. Both casts keep the address, so the slot is the box's
  /// first 8 bytes. The plane, int, display, P3D and matrix slot helpers below do the same for
  /// their boxes.
  /// </summary>
  internal static unsafe std.Node** NodeBaseSlot(std.NodeBase* _Left)
  {
    std.NodeBaseCast* _Other = (std.NodeBaseCast*) _Left;
    std.Node** noPtr = Module1.NodeBaseCastSlot(_Other);
    return noPtr;
  }

  internal static unsafe PlaneType** PlaneNodeSlot(std.PlaneNodeBase* _Left)
  {
    std.PlaneNodeBaseCast* _Other = (std.PlaneNodeBaseCast*) _Left;
    PlaneType** planeTypePtr = Module1.PlaneNodeCastSlot(_Other);
    return planeTypePtr;
  }

  internal static unsafe int** IntNodeSlot(std.IntNodeBase* _Left)
  {
    std.IntNodeBaseCast* _Other = (std.IntNodeBaseCast*) _Left;
    int** numPtr = Module1.IntNodeCastSlot(_Other);
    return numPtr;
  }

  internal static unsafe CoordinateDisplayType** DisplayNodeSlot(std.DisplayNodeBase* _Left)
  {
    std.DisplayNodeBaseCast* _Other = (std.DisplayNodeBaseCast*) _Left;
    CoordinateDisplayType** displayTypePtr = Module1.DisplayNodeCastSlot(_Other);
    return displayTypePtr;
  }

  internal static unsafe P3D** P3DNodeSlot(std.P3DNodeBase* _Left)
  {
    std.P3DNodeBaseCast* _Other = (std.P3DNodeBaseCast*) _Left;
    P3D** p3DPtr = Module1.P3DNodeCastSlot(_Other);
    return p3DPtr;
  }

  internal static unsafe Matrix33** MatrixNodeSlot(std.MatrixNodeBase* _Left)
  {
    std.MatrixNodeBaseCast* _Other = (std.MatrixNodeBaseCast*) _Left;
    Matrix33** matrix33Ptr = Module1.MatrixNodeCastSlot(_Other);
    return matrix33Ptr;
  }

  /// <summary>
  /// The cast form and the slot share one address; ZeroTagNodeBaseCopy writes into these same 8
  /// bytes.
  /// </summary>
  internal static unsafe std.Node** NodeBaseCastSlot(std.NodeBaseCast* _Right)
  {
    std.Node** noPtr = (std.Node**) _Right;
    return noPtr;
  }

  internal static unsafe PlaneType** PlaneNodeCastSlot(std.PlaneNodeBaseCast* _Right)
  {
    PlaneType** planeTypePtr = (PlaneType**) _Right;
    return planeTypePtr;
  }

  internal static unsafe int** IntNodeCastSlot(std.IntNodeBaseCast* _Right)
  {
    int** numPtr = (int**) _Right;
    return numPtr;
  }

  internal static unsafe CoordinateDisplayType** DisplayNodeCastSlot(std.DisplayNodeBaseCast* _Right)
  {
    CoordinateDisplayType** displayTypePtr = (CoordinateDisplayType**) _Right;
    return displayTypePtr;
  }

  internal static unsafe P3D** P3DNodeCastSlot(std.P3DNodeBaseCast* _Right)
  {
    P3D** p3DPtr = (P3D**) _Right;
    return p3DPtr;
  }

  internal static unsafe Matrix33** MatrixNodeCastSlot(std.MatrixNodeBaseCast* _Right)
  {
    Matrix33** matrix33Ptr = (Matrix33**) _Right;
    return matrix33Ptr;
  }

  internal static unsafe std.AllocatorRef* AllocatorRefPassThrough(std.AllocatorRef* _Arg)
  {
    std.AllocatorRef* xsPtr = _Arg;
    return xsPtr;
  }

  /// <summary>
  /// Empties the wide string body in b through InitEmptyString and returns b.
  /// </summary>
  internal static unsafe std.VariadicTargetState* VariadicTargetAssign(
    std.VariadicTargetState* b,
    std._One_then_variadic_args_t unnamed000,
    std.AllocatorRef* _Val1)
  {
    std.AllocatorRef* xsPtr = Module1.AllocatorRefPassThrough(_Val1);
    Module1.InitEmptyString((std.VariadicTargetChar*) b);
    return b;
  }

  internal static unsafe std.VariadicTargetChar* InitEmptyString(std.VariadicTargetChar* b)
  {
    // An empty string body: length and capacity 0 and the terminating zero. The narrow body has
    // the same offsets.
    b->_Mysize = 0UL;
    b->_Myres = 0UL;
    // The terminator goes into the inline buffer _Bx._Buf, so an empty string needs no heap block.
    b->_Bx._Buf[0] = '\0';
    return b;
  }

  internal static unsafe std.AllocatorRefSByte* AllocatorRefSBytePassThrough(std.AllocatorRefSByte* _Arg)
  {
    std.AllocatorRefSByte* ygPtr = _Arg;
    return ygPtr;
  }

  /// <summary>
  /// Narrow counterpart of VariadicTargetAssign; the body is cast to the wide layout for
  /// InitEmptyString.
  /// </summary>
  internal static unsafe std.VariadicTargetStateSByte* VariadicTargetAssignSByte(
    std.VariadicTargetStateSByte* b,
    std._One_then_variadic_args_t unnamed000,
    std.AllocatorRefSByte* _Val1)
  {
    std.AllocatorRefSByte* ygPtr = Module1.AllocatorRefSBytePassThrough(_Val1);
    Module1.InitEmptyString((std.VariadicTargetChar*) b);
    return b;
  }

  internal static unsafe char** CharPointerRefPassThrough(char** _Arg)
  {
    char** chPtr = _Arg;
    return chPtr;
  }

  internal static unsafe sbyte** SBytePointerRefPassThrough(sbyte** _Arg)
  {
    sbyte** sbytePtr = _Arg;
    return sbytePtr;
  }

  internal static unsafe std._Zero_then_variadic_args_t* ZeroTagPointerPassThrough(std._Zero_then_variadic_args_t* _Arg)
  {
    std._Zero_then_variadic_args_t* variadicArgsTPtr = _Arg;
    return variadicArgsTPtr;
  }

  internal static unsafe std.PairSource* PairSourcePassThrough(std.PairSource* _Arg)
  {
    std.PairSource* wjPtr = _Arg;
    return wjPtr;
  }

  internal static unsafe void AllocatorNoOpNodePointer(std.NodeAllocator* __unnamed000, std.NodePointer** _Ptr)
  {
  }

  internal static unsafe std.CharTag* CharTagPassThrough(std.CharTag* _Arg)
  {
    std.CharTag* xlPtr = _Arg;
    return xlPtr;
  }

  /// <summary>
  /// Builds an empty set body: the allocator base needs no setup, then InitEmptySet allocates the
  /// head node.
  /// </summary>
  internal static unsafe std.ZeroVariadicAdapter* ZeroVariadicAssign(std.ZeroVariadicAdapter* b, std._Zero_then_variadic_args_t _Other)
  {
    Module1.NodeAllocatorPassThrough((std.NodeAllocator*) b);
    Module1.InitEmptySet((std.NodeHeadAdapter*) b);
    return b;
  }

  internal static unsafe std.NodeHeadAdapter* InitEmptySet(std.NodeHeadAdapter* b)
  {
    // An empty set body: the head node links to itself on all three sides, is black (1) and is
    // the end mark, as TreeMakeHead makes the map's head.
    std.NodePointer* head = (std.NodePointer*) Module1.AllocateBytesOrHuge(Module1.DoubleCountBytes32(1UL));
    // The self-links make the head its own root, first node and last node; ClearIntSet restores
    // the same links after erasing.
    head->_Left = head;
    head->_Parent = head;
    head->_Right = head;
    head->_Color = 1;
    head->_Isnil = 1;
    b->_Myhead = head;
    b->_Mysize = 0UL;
    return b;
  }

  internal static unsafe void AllocatorNoOpNodeLink(std.NodeListBase* __unnamed000, std.NodeLink** _Ptr)
  {
  }

  /// <summary>
  /// The allocators are empty, so swapping them does nothing; SwapIntSet exchanges the set
  /// contents.
  /// </summary>
  internal static unsafe void SwapAllocators(std.NodeListBase* A_0, std.NodeListBase* A_1, std.EmptyTag A_2)
  {
  }

  /// <summary>
  /// List counterpart of ZeroVariadicAssign: the body ends with a new head node and a count of 0.
  /// </summary>
  internal static unsafe std.NodeListWrapperSecond* ZeroVariadicAssignSecond(std.NodeListWrapperSecond* b, std._Zero_then_variadic_args_t _Other)
  {
    Module1.NodeListBasePassThrough((std.NodeListBase*) b);
    Module1.InitEmptySet((std.NodeHeadAdapter*) b);
    return b;
  }

  internal static unsafe std.NodePointer** NodePointerRefPassThrough(std.NodePointer** _Arg)
  {
    std.NodePointer** accPtr = _Arg;
    return accPtr;
  }

  internal static unsafe std.NodeLink** NodeLinkRefPassThrough(std.NodeLink** _Arg)
  {
    std.NodeLink** xzPtr = _Arg;
    return xzPtr;
  }

  internal static unsafe sbyte* SByteCursorRefPassThrough(sbyte* _Arg)
  {
    sbyte* sbytePtr = _Arg;
    return sbytePtr;
  }

  internal static unsafe std.NodeBox* NodeBasePassThrough(std.NodeBox* _Val)
  {
    std.NodeBox* nnPtr = _Val;
    return nnPtr;
  }

  internal static unsafe std.NodeDeleter* NodeDeleterPassThrough(std.NodeDeleter* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.PlaneTypeBox* PlaneNodePassThrough(std.PlaneTypeBox* _Val)
  {
    std.PlaneTypeBox* npPtr = _Val;
    return npPtr;
  }

  internal static unsafe std.PlaneTypeDeleter* PlaneTypeDeleterPassThrough(std.PlaneTypeDeleter* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.IntBox* IntNodePassThrough(std.IntBox* _Val)
  {
    std.IntBox* nqPtr = _Val;
    return nqPtr;
  }

  internal static unsafe std.IntDeleter* IntDeleterPassThrough(std.IntDeleter* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.CoordinateDisplayBox* DisplayNodePassThrough(std.CoordinateDisplayBox* _Val)
  {
    std.CoordinateDisplayBox* nrPtr = _Val;
    return nrPtr;
  }

  internal static unsafe std.DisplayTypeDeleter* DisplayTypeDeleterPassThrough(std.DisplayTypeDeleter* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.P3DBox* P3DNodePassThrough(std.P3DBox* _Val)
  {
    std.P3DBox* nsPtr = _Val;
    return nsPtr;
  }

  internal static unsafe std.P3DDeleter* P3DDeleterPassThrough(std.P3DDeleter* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.MatrixBox* MatrixNodePassThrough(std.MatrixBox* _Val)
  {
    std.MatrixBox* ntPtr = _Val;
    return ntPtr;
  }

  internal static unsafe std.MatrixDeleter* MatrixDeleterPassThrough(std.MatrixDeleter* _Arg)
  {
    return _Arg;
  }

  internal static unsafe std.NodeAllocator* NodeAllocatorPassThrough(std.NodeAllocator* b)
  {
    return b;
  }

  internal static unsafe std.NodeListBase* NodeListBasePassThrough(std.NodeListBase* b)
  {
    return b;
  }

  /// <summary>
  /// Boxes _Ptr, which is null when called from the one-argument overload, by copying its 8 bytes
  /// into the box's slot; from then on the box owns it.
  /// </summary>
  internal static unsafe std.IntBox* IntBoxInit(std.IntBox* b, int* _Ptr)
  {
    // &_Ptr gives ZeroTagIntCopy the address of the parameter, and ZeroTagIntCopy reads the
    // pointer from it as 8 bytes.
    Module1.ZeroTagIntCopy((std.IntNodeBaseCast*) b, default, &_Ptr);
    return b;
  }

  internal static unsafe std.P3DBox* P3DBoxInit(std.P3DBox* b, P3D* _Ptr)
  {
    Module1.ZeroTagP3DCopy((std.P3DNodeBaseCast*) b, default, &_Ptr);
    return b;
  }

  /// <summary>
  /// Writes the pointer at *_Arg into the box's first 8 bytes; the zero tag only selects the form
  /// with no deleter argument. The P3D, display, int, plane and node copies below work the same
  /// way.
  /// </summary>
  internal static unsafe std.MatrixNodeBaseCast* ZeroTagMatrixCopy(
    std.MatrixNodeBaseCast* b,
    std._Zero_then_variadic_args_t unnamed000,
    Matrix33** _Arg)
  {
    *(long*) b = *(long*) Module1.MatrixPointerPassThrough(_Arg);
    return b;
  }

  internal static unsafe std.P3DNodeBaseCast* ZeroTagP3DCopy(
    std.P3DNodeBaseCast* b,
    std._Zero_then_variadic_args_t unnamed000,
    P3D** _Arg)
  {
    *(long*) b = *(long*) Module1.P3DPointerPassThrough(_Arg);
    return b;
  }

  internal static unsafe std.DisplayNodeBaseCast* ZeroTagDisplayCopy(
    std.DisplayNodeBaseCast* b,
    std._Zero_then_variadic_args_t unnamed000,
    CoordinateDisplayType** _Arg)
  {
    *(long*) b = *(long*) Module1.DisplayPointerPassThrough(_Arg);
    return b;
  }

  internal static unsafe std.IntNodeBaseCast* ZeroTagIntCopy(
    std.IntNodeBaseCast* b,
    std._Zero_then_variadic_args_t unnamed000,
    int** _Arg)
  {
    *(long*) b = *(long*) Module1.IntPointerPassThrough(_Arg);
    return b;
  }

  internal static unsafe std.PlaneNodeBaseCast* ZeroTagPlaneCopy(
    std.PlaneNodeBaseCast* b,
    std._Zero_then_variadic_args_t unnamed000,
    PlaneType** _Arg)
  {
    *(long*) b = *(long*) Module1.PlanePointerPassThrough(_Arg);
    return b;
  }

  internal static unsafe std.NodeBaseCast* ZeroTagNodeBaseCopy(
    std.NodeBaseCast* b,
    std._Zero_then_variadic_args_t unnamed000,
    std.Node** _Arg)
  {
    *(long*) b = *(long*) Module1.NodeBasePointerPassThrough(_Arg);
    return b;
  }

  internal static unsafe Matrix33* MatrixPassThrough(Matrix33* _Arg)
  {
    Matrix33* matrix33Ptr = _Arg;
    return matrix33Ptr;
  }

  internal static unsafe std.MatrixBox* MatrixBoxInit(std.MatrixBox* b, Matrix33* _Ptr)
  {
    Module1.ZeroTagMatrixCopy((std.MatrixNodeBaseCast*) b, default, &_Ptr);
    return b;
  }

  internal static unsafe P3D* P3DPassThrough(P3D* _Arg)
  {
    P3D* p3DPtr = _Arg;
    return p3DPtr;
  }

  internal static unsafe CoordinateDisplayType* DisplayPassThrough(CoordinateDisplayType* _Arg)
  {
    CoordinateDisplayType* displayTypePtr = _Arg;
    return displayTypePtr;
  }

  internal static unsafe std.CoordinateDisplayBox* DisplayBoxInit(std.CoordinateDisplayBox* b, CoordinateDisplayType* _Ptr)
  {
    Module1.ZeroTagDisplayCopy((std.DisplayNodeBaseCast*) b, default, &_Ptr);
    return b;
  }

  internal static unsafe PlaneType* PlanePassThrough(PlaneType* _Arg)
  {
    PlaneType* planeTypePtr = _Arg;
    return planeTypePtr;
  }

  internal static unsafe std.PlaneTypeBox* PlaneBoxInit(std.PlaneTypeBox* b, PlaneType* _Ptr)
  {
    Module1.ZeroTagPlaneCopy((std.PlaneNodeBaseCast*) b, default, &_Ptr);
    return b;
  }

  internal static unsafe std.Node* NodeBasePassThrough2(std.Node* _Arg)
  {
    std.Node* noPtr = _Arg;
    return noPtr;
  }

  internal static unsafe std.NodeBox* NodeBoxInit(std.NodeBox* b, std.Node* _Ptr)
  {
    Module1.ZeroTagNodeBaseCopy((std.NodeBaseCast*) b, default, &_Ptr);
    return b;
  }

  /// <summary>
  /// Creates a set node holding *_Val; the copy tag and the allocator tag only select this form.
  /// </summary>
  internal static unsafe std.NodeLink* ValueCellFromIntFactory(
    std.ValueCell* b,
    int* _Val,
    std.ValueCell._Copy_tag unnamed001,
    std.AllocatorTag unnamed002)
  {
    std.NodeLink* xzPtr = Module1.MakeIntSetNode((std.IntSetBase*) b, _Val);
    return xzPtr;
  }

  /// <summary>
  /// Makes a set node holding *_Val: its three links point at the set's head node, it is red (0)
  /// and it is not the end mark.
  /// </summary>
  internal static unsafe std.NodeLink* MakeIntSetNode(std.IntSetBase* b, int* _Val)
  {
    // The node is DoubleCountBytes32(1) = 32 bytes, the same size that FreeIntSetNode frees and
    // that ClearIntSet passes to TreeEraseSubtree.
    std.NodeLink* node = (std.NodeLink*) Module1.AllocateBytesOrHuge(Module1.DoubleCountBytes32(1UL));
    std.NodeLink* head = b->_Myhead;
    // &head passes the address of a local copy of the head pointer, and StoreNodeLink copies that
    // pointer into each link.
    Module1.StoreNodeLink((std.NodeListBase*) b, &node->_Left, &head);
    Module1.StoreNodeLink((std.NodeListBase*) b, &node->_Parent, &head);
    Module1.StoreNodeLink((std.NodeListBase*) b, &node->_Right, &head);
    // The int is copied by value into the node, so _Val need not outlive the call.
    Module1.StoreIntPointer((std.NodeListBase*) b, &node->_Myval, _Val);
    node->_Color = 0;
    node->_Isnil = 0;
    return node;
  }

  internal static unsafe std.NodeBlock* NodeBlockPassThrough(std.NodeBlock* _Ptr)
  {
    std.NodeBlock* acdPtr = _Ptr;
    return acdPtr;
  }

  /// <summary>
  /// Destroys only the node block's contents: mode 0 leaves the 16-byte block itself allocated.
  /// </summary>
  internal static unsafe void NodeBlockRelease(std.ZeroTagBase* __unnamed000, std.NodeBlock* _Ptr)
  {
    Module1.NodeBlockDeleteRelease(_Ptr, 0U);
  }

  /// <summary>
  /// Destroys the block's set, then frees the block when bit 0 of _Mode is set; mode 1 does both,
  /// mode 0 only the first. The pointer is returned either way, so after mode 1 it points at freed
  /// memory and must not be used.
  /// </summary>
  internal static unsafe void* NodeBlockDeleteRelease(std.NodeBlock* b, uint _Mode)
  {
    Module1.NodeBlockDestroy(b);
    if (((int) _Mode & 1) != 0)
      Module1.delete((void*) b, 16UL);
    void* voidPtr = (void*) b;
    return voidPtr;
  }

  /// <summary>
  /// The node block holds an int set, and DestroyIntSet tears it down, head node included.
  /// </summary>
  internal static unsafe void NodeBlockDestroy(std.NodeBlock* b)
  {
    Module1.DestroyIntSet((std.ListTargetBase*) b);
  }

  internal static unsafe Matrix33** MatrixPointerPassThrough(Matrix33** _Arg)
  {
    Matrix33** matrix33Ptr = _Arg;
    return matrix33Ptr;
  }

  internal static unsafe P3D** P3DPointerPassThrough(P3D** _Arg)
  {
    P3D** p3DPtr = _Arg;
    return p3DPtr;
  }

  internal static unsafe CoordinateDisplayType** DisplayPointerPassThrough(CoordinateDisplayType** _Arg)
  {
    CoordinateDisplayType** displayTypePtr = _Arg;
    return displayTypePtr;
  }

  internal static unsafe int** IntPointerPassThrough(int** _Arg)
  {
    int** numPtr = _Arg;
    return numPtr;
  }

  internal static unsafe PlaneType** PlanePointerPassThrough(PlaneType** _Arg)
  {
    PlaneType** planeTypePtr = _Arg;
    return planeTypePtr;
  }

  internal static unsafe std.Node** NodeBasePointerPassThrough(std.Node** _Arg)
  {
    std.Node** noPtr = _Arg;
    return noPtr;
  }

  /// <summary>
  /// Frees _Pnode through the set's allocator; the node must already be unlinked from the set.
  /// </summary>
  internal static unsafe void InsertNodeLink(std.IntSetBase* _Obj, std.NodeLink* _Pnode)
  {
    Module1.FreeIntSetNode(Module1.GetIntSetAllocator(_Obj), _Pnode);
  }

  /// <summary>
  /// The set's allocator is empty and shares the set's address.
  /// </summary>
  internal static unsafe std.NodeListBase* GetIntSetAllocator(std.IntSetBase* b) => (std.NodeListBase*) b;

  /// <summary>
  /// Frees one set node through the set's allocator: the int is destroyed, then the 32 bytes freed.
  /// </summary>
  internal static unsafe void FreeIntSetNode(std.NodeListBase* _Al, std.NodeLink* _Pnode)
  {
    Module1.NodeAllocatorNoOpInt(_Al, &_Pnode->_Myval);
    Module1.FreeNodeLinkArray(_Al, _Pnode, 1UL);
  }

  /// <summary>
  /// Move-assigns one int set to another. b's nodes are erased, then the head nodes and counts are
  /// swapped, so b takes _Other's elements and _Other keeps b's empty head. If b and _Other are the
  /// same set, the result is empty.
  /// </summary>
  [SpecialName]
  internal static unsafe std.ListAssignTarget* MoveAssignList(std.ListAssignTarget* b, std.ListAssignTarget* _Other)
  {
    Module1.ClearIntSet((std.ListClearTarget*) b);
    Module1.SwapIntSet((std.ListClearTarget*) b, _Other);
    return b;
  }

  internal static unsafe void ClearIntSet(std.ListClearTarget* b)
  {
    // Erases every node; the head node stays and links to itself again.
    std.NodeLink* head = b->_Myhead;
    // The root is head->_Parent. An empty set's root is the head itself, whose _Isnil stops
    // TreeEraseSubtree at once; 32 is the set node size.
    Module1.TreeEraseSubtree((std.TreeNode*) head->_Parent, 32UL);
    // After the erase the head's links still point at freed nodes, so all three are reset before
    // the head is used again.
    head->_Left = head;
    head->_Parent = head;
    head->_Right = head;
    b->_Mysize = 0UL;
  }

  internal static unsafe void SwapIntSet(std.ListClearTarget* b, std.ListAssignTarget* _Other)
  {
    // Swaps head nodes and counts, so _Other keeps b's emptied head and stays usable.
    std.NodeLink* head = b->_Myhead;
    ulong size = b->_Mysize;
    b->_Myhead = _Other->_Myhead;
    b->_Mysize = _Other->_Mysize;
    _Other->_Myhead = head;
    _Other->_Mysize = size;
  }

  internal static unsafe int* IntPassThrough2(int* _Arg)
  {
    int* numPtr = _Arg;
    return numPtr;
  }

  /// <summary>
  /// Copies the int from _Val into the 4 bytes at _Ptr.
  /// </summary>
  internal static unsafe void StoreIntPointer(std.NodeListBase* __unnamed000, int* _Ptr, int* _Val)
  {
    *(int*) Module1.@new(4UL, (void*) _Ptr) = *Module1.IntPassThrough2(_Val);
  }

  /// <summary>
  /// The toolbar's string is copied: b gets its own characters and _Other keeps its own.
  /// </summary>
  [SpecialName]
  internal static unsafe PlaneHandle* MoveAssignToolbar(PlaneHandle* b, PlaneHandle* _Other)
  {
    Module1.CopyAssignToolbarState((ScaleKey*) b, (ScaleKey*) _Other);
    return b;
  }

  /// <summary>
  /// Tool-record counterpart of MoveAssignToolbar: the header's locator path is copied, not taken.
  /// </summary>
  [SpecialName]
  internal static unsafe PlaneRecordLarge* MoveAssignTool(PlaneRecordLarge* b, PlaneRecordLarge* _Other)
  {
    Module1.CopyAssignToolState((FrameHeader*) b, (FrameHeader*) _Other);
    return b;
  }

  /// <summary>
  /// The toolbar state's first member is its string, so assigning the string assigns the whole
  /// state.
  /// </summary>
  [SpecialName]
  internal static unsafe ScaleKey* CopyAssignToolbarState(ScaleKey* b, ScaleKey* _Other)
  {
    Module1.AssignString((ATL.ComponentHandle*) b, (ATL.ComponentHandle*) _Other);
    return b;
  }

  /// <summary>
  /// Copy-assigns a string member: b gets its own copy of _Other's characters and frees its old
  /// ones. Assigning a string to itself changes nothing.
  /// </summary>
  internal static unsafe ATL.ComponentHandle* AssignString(ATL.ComponentHandle* b, ATL.ComponentHandle* _Other)
  {
    if (b != _Other)
    {
      char* copy = null;
      // A null source gives a null copy, so b ends up empty once its old characters are freed.
      if (_Other->m_pszData != null)
      {
        // Counts characters up to the terminator. For "abc" the length is 3, so (3 + 1) * 2 = 8
        // bytes are allocated and copied, terminator included.
        ulong length = 0UL;
        while (_Other->m_pszData[length] != char.MinValue)
          ++length;
        copy = (char*) Module1.@new((length + 1UL) * 2UL);
        Module1.memcpy((void*) copy, (void*) _Other->m_pszData, (length + 1UL) * 2UL);
      }
      // The copy is made before b's old characters are freed. b->m_pszData is overwritten right
      // after DestroyString, so it never keeps pointing at the freed block.
      Module1.DestroyString(b);
      b->m_pszData = copy;
    }
    return b;
  }

  [SpecialName]
  internal static unsafe FrameHeader* CopyAssignToolState(FrameHeader* b, FrameHeader* _Other)
  {
    Module1.AssignLocator((Cnc.Tool.TlLocator*) b, (Cnc.Tool.TlLocator*) _Other);
    return b;
  }

  /// <summary>
  /// Assigns a locator by copying its path string through AssignString.
  /// </summary>
  internal static unsafe Cnc.Tool.TlLocator* AssignLocator(Cnc.Tool.TlLocator* b, Cnc.Tool.TlLocator* _Other)
  {
    Module1.AssignString(&b->m_path, &_Other->m_path);
    return b;
  }

  /// <summary>
  /// Same clear-then-swap as MoveAssignList, for the wrapper type: _Mywrap takes _Other's elements
  /// and _Other keeps the emptied head.
  /// </summary>
  [SpecialName]
  internal static unsafe std.ListTargetOwner* MoveAssignListTarget(std.ListTargetOwner* _Mywrap, std.ListTargetOwner* _Other)
  {
    Module1.ClearIntSet((std.ListClearTarget*) _Mywrap);
    Module1.SwapIntSet((std.ListClearTarget*) _Mywrap, (std.ListAssignTarget*) _Other);
    return _Mywrap;
  }

  /// <summary>
  /// Destroys the tree map that the map base holds.
  /// </summary>
  internal static unsafe void ReleaseMapBase(std.MapBase* b)
  {
    Module1.DestroyTreeMap((std.TreeMapBase*) b);
  }

  internal static unsafe void DestroyTreeMap(std.TreeMapBase* b)
  {
    // Frees every node (the values need no destruction), then the head node.
    Module1.TreeEraseSubtree(b->_Myhead->_Parent, 1712UL);
    // TreeRootReset frees the head node read from the holder's root slot, 1712 bytes like the
    // other nodes. It runs after the erase because the erase reaches the nodes through the head.
    Module1.TreeRootReset((std.TreeNodeHolder*) b);
  }

  /// <summary>
  /// Frees the nodes of the subtree under _Rootnode, _Nodesize bytes each. The head node, which
  /// ends every branch, is not freed.
  /// </summary>
  internal static unsafe void TreeEraseSubtree(std.TreeNode* _Rootnode, ulong _Nodesize)
  {
    while (_Rootnode->_Isnil == 0)
    {
      // Each call recurses into the right subtree and loops down the left one, so the stack grows
      // only with right steps. The left pointer is saved before the node is freed, because freed
      // memory must not be read.
      Module1.TreeEraseSubtree(_Rootnode->_Right, _Nodesize);
      std.TreeNode* left = _Rootnode->_Left;
      Module1.FreeBytes((void*) _Rootnode, _Nodesize);
      _Rootnode = left;
    }
  }

  /// <summary>
  /// Negation of TreeIteratorEqual, so only the node pointers are compared.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool TreeIteratorNotEqual(std.TreeIteratorBase* _Left, std.TreeIteratorBase* _Right) => !Module1.TreeIteratorEqual(_Left, _Right);

  /// <summary>
  /// Pre-increment: advances the iterator in place and returns the same iterator.
  /// </summary>
  internal static unsafe std.TreeIteratorWrapper* TreeIteratorIncrement(std.TreeIteratorWrapper* _Left)
  {
    Module1.TreeIteratorAdvance((std.TreeIteratorBase*) _Left);
    return _Left;
  }

  /// <summary>
  /// Moves the iterator to the in-order successor: the leftmost node of the right subtree, or else
  /// the first ancestor reached from a left child. After the last node it reaches the head (end),
  /// and the head itself does not move.
  /// </summary>
  internal static unsafe void TreeIteratorAdvance(std.TreeIteratorBase* b)
  {
    std.TreeNode* node = b->_Ptr;
    if (node->_Isnil != 0)
      return;
    // Take a root 5 with left child 3 and right child 8. Advancing from 3 finds its right link is
    // the head, climbs to parent 5 and stops there, since 3 is 5's left child. Advancing from 8
    // climbs past 5, whose parent is the head, and ends at the head.
    if (node->_Right->_Isnil == 0)
    {
      // With a right subtree present, the successor is one step right, then as far left as
      // possible; from 5 this gives 8.
      node = node->_Right;
      while (node->_Left->_Isnil == 0)
        node = node->_Left;
    }
    else
    {
      std.TreeNode* parent;
      // The parent's _Isnil is checked first, so the climb stops at the head; the head's _Right is
      // the last node, not a child link.
      while ((parent = node->_Parent)->_Isnil == 0 && node == parent->_Right)
        node = parent;
      node = parent;
    }
    b->_Ptr = node;
  }

  /// <summary>
  /// Gives the node's value part, 32 bytes past the node start, as computed by TreeIteratorNodeAdd.
  /// </summary>
  internal static unsafe std.TreeIteratorNode* TreeIteratorNodeOf(std.TreeIteratorWrapper* _Right)
  {
    return Module1.TreeIteratorNodeAdd((std.TreeIteratorBase*) _Right);
  }

  /// <summary>
  /// Negation of TreeIteratorEqualConst, which also compares only the first 8 bytes.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool TreeIteratorNotEqualConst(std.TreeIteratorConst* _Left, std.TreeIteratorConst* _Right) => !Module1.TreeIteratorEqualConst(_Left, _Right);

  /// <summary>
  /// End iterator: points at the head node read from the holder's root slot, with no list attached.
  /// </summary>
  internal static unsafe std.TreeIteratorWrapper* TreeEnd(std.TreeMapBase* b, std.TreeIteratorWrapper* _Result)
  {
    Module1.TreeIteratorInit(_Result, *(std.TreeNode**) Module1.TreeRootSlot((std.TreeNodeHolder*) b), (std.TreeListHead*) null);
    return _Result;
  }

  /// <summary>
  /// Begin iterator at the head's _Left, which is the first node, or the head itself in an empty
  /// map; in that case begin equals end.
  /// </summary>
  internal static unsafe std.TreeIteratorWrapper* TreeBegin(std.TreeMapBase* b, std.TreeIteratorWrapper* _Result)
  {
    Module1.TreeIteratorInit(_Result, *Module1.TreeHeadLeft(Module1.TreeRootSlot((std.TreeNodeHolder*) b)), (std.TreeListHead*) null);
    return _Result;
  }

  /// <summary>
  /// Const end iterator; unlike TreeEnd, it attaches the root slot as the list through
  /// TreeIteratorMake.
  /// </summary>
  internal static unsafe std.TreeIteratorResult* TreeEndConst(std.TreeMapBase* b, std.TreeIteratorResult* _Result)
  {
    std.TreeListHead* rootSlot = Module1.TreeRootSlot((std.TreeNodeHolder*) b);
    std.TreeListHead* list = Module1.TreeListPassThrough(rootSlot);
    std.TreeNode* head = *(std.TreeNode**) rootSlot;
    std.TreeIteratorResult* iterator = Module1.TreeIteratorMake(_Result, head, list);
    return iterator;
  }

  /// <summary>
  /// Iterators are equal when the node pointers in their first 8 bytes match. The list part set by
  /// AdoptIterator is not compared.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool TreeIteratorEqual(std.TreeIteratorBase* _Left, std.TreeIteratorBase* _Right) => *(long*) _Left == *(long*) _Right;

  /// <summary>
  /// Reads the node pointer from the iterator's first 8 bytes and adds 32, the offset of the value
  /// in each tree node; the key is the first int there.
  /// </summary>
  internal static unsafe std.TreeIteratorNode* TreeIteratorNodeAdd(std.TreeIteratorBase* _Left) => (std.TreeIteratorNode*) (*(long*) _Left + 32L);

  /// <summary>
  /// Sets the iterator's node and list through TreeIteratorSet and returns the iterator.
  /// </summary>
  internal static unsafe std.TreeIteratorWrapper* TreeIteratorInit(std.TreeIteratorWrapper* b, std.TreeNode* _Pnode, std.TreeListHead* _Plist)
  {
    Module1.TreeIteratorSet((std.TreeIteratorBase*) b, _Pnode, _Plist);
    return b;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool TreeIteratorEqualConst(std.TreeIteratorConst* _Left, std.TreeIteratorConst* _Right) => *(long*) _Left == *(long*) _Right;

  /// <summary>
  /// Const counterpart of TreeIteratorInit, sharing the same layout.
  /// </summary>
  internal static unsafe std.TreeIteratorResult* TreeIteratorMake(std.TreeIteratorResult* b, std.TreeNode* _Pnode, std.TreeListHead* _Plist)
  {
    Module1.TreeIteratorConstSet((std.TreeIteratorConst*) b, _Pnode, _Plist);
    return b;
  }

  /// <summary>
  /// The root slot's first 8 bytes hold the head pointer, and offset 16 in the head is its _Right,
  /// the last node. TreeHeadLeft uses offset 0 (_Left, the first node) and TreeHeadParent offset 8
  /// (_Parent, the root), matching TreeNode's link order.
  /// </summary>
  internal static unsafe std.TreeNode** TreeHeadRight(std.TreeListHead* b) => (std.TreeNode**) (*(long*) b + 16L);

  /// <summary>
  /// Reinterprets the head pointer as the address of the head's _Left link, at offset 0.
  /// </summary>
  internal static unsafe std.TreeNode** TreeHeadLeft(std.TreeListHead* b) => *(std.TreeNode***) b;

  /// <summary>
  /// Address of the head's _Parent link, which holds the root.
  /// </summary>
  internal static unsafe std.TreeNode** TreeHeadParent(std.TreeListHead* b) => (std.TreeNode**) (*(long*) b + 8L);

  /// <summary>
  /// The holder, its raw form and its list head share one address, so the result points at the
  /// stored head pointer.
  /// </summary>
  internal static unsafe std.TreeListHead* TreeRootHolder(std.TreeNodeHolder* b)
  {
    std.TreeNodeRaw* raw = Module1.TreeNodeHolderCast((std.TreeNodeHolderSecond*) b);
    std.TreeListHead* rootSlot = Module1.TreeListHeadCast(raw);
    return rootSlot;
  }

  /// <summary>
  /// Same address as TreeRootHolder. TreeEnd, TreeBegin and TreeRootAssign read or write the head
  /// pointer through it.
  /// </summary>
  internal static unsafe std.TreeListHead* TreeRootSlot(std.TreeNodeHolder* b)
  {
    std.TreeNodeRaw* raw = Module1.TreeNodeHolderCastSecond((std.TreeNodeHolderSecond*) b);
    std.TreeListHead* rootSlot = Module1.TreeListHeadCastSecond(raw);
    return rootSlot;
  }

  /// <summary>
  /// Views the holder's address as the comparator object.
  /// </summary>
  internal static unsafe std.PairSource* TreeRootValue(std.TreeNodeHolder* b)
  {
    std.PairSource* wjPtr = Module1.TreeValueCast((std.TreeNodeHolderSecond*) b);
    return wjPtr;
  }

  /// <summary>
  /// Frees the head node stored in the holder. The slot still holds the old pointer afterwards, so
  /// this belongs only at teardown.
  /// </summary>
  internal static unsafe void TreeRootReset(std.TreeNodeHolder* b)
  {
    Module1.TreeRootLink(b, *(std.TreeNode**) Module1.TreeRootSlot(b));
  }

  /// <summary>
  /// Wraps TreeLowerBoundNode in a const iterator that carries the root slot as its list.
  /// </summary>
  internal static unsafe std.TreeIteratorResult* TreeLowerBound(std.TreeMapBase* b, std.TreeIteratorResult* _Result, int* _Keyval)
  {
    std.TreeListHead* list = Module1.TreeListPassThrough(Module1.TreeRootSlot((std.TreeNodeHolder*) b));
    std.TreeNode* bound = Module1.TreeLowerBoundNode(b, _Keyval);
    std.TreeIteratorResult* iterator = Module1.TreeIteratorMake(_Result, bound, list);
    return iterator;
  }

  /// <summary>
  /// Lower bound: the first node whose key (the int at node + 32) is not less than *_Keyval, or the
  /// head when every key is less.
  /// </summary>
  internal static unsafe std.TreeNode* TreeLowerBoundNode(std.TreeMapBase* b, int* _Keyval)
  {
    // Take keys 3, 5 and 8 with 5 at the root. For key 6, 5 < 6 goes right to 8; 8 is not less, so
    // result becomes 8 and the search goes left to the head and stops, returning 8. For key 9,
    // result stays the head.
    std.TreeNode* result = b->_Myhead;
    std.TreeNode* node = result->_Parent;
    while (node->_Isnil == 0)
    {
      // Only < is used, so a node with an equal key becomes the result and the search keeps going
      // left, ending at the first such node.
      if (*(int*) ((byte*) node + 32) < *_Keyval)
      {
        node = node->_Right;
      }
      else
      {
        result = node;
        node = node->_Left;
      }
    }
    return result;
  }

  /// <summary>
  /// Constructs an empty map: the holder gets a new head node and a count of 0.
  /// </summary>
  internal static unsafe std.TreeMapBase* TreeConstruct(std.TreeMapBase* b, std.PairSource* _Parg)
  {
    Module1.TreeHolderConstruct((std.TreeNodeHolder*) b, _Parg);
    return b;
  }

  internal static unsafe std.TreeNodeHolder* TreeHolderConstruct(std.TreeNodeHolder* b, std.PairSource* _Parg)
  {
    // The comparator is empty; the map gets its head node and no elements.
    Module1.TreeRootAssign(b);
    b->_Mysize = 0UL;
    return b;
  }

  /// <summary>
  /// The holder and its raw node form share an address.
  /// </summary>
  internal static unsafe std.TreeNodeRaw* TreeNodeHolderCast(std.TreeNodeHolderSecond* _Left)
  {
    return (std.TreeNodeRaw*) _Left;
  }

  internal static unsafe std.TreeNodeRaw* TreeNodeHolderCastSecond(std.TreeNodeHolderSecond* _Left)
  {
    return (std.TreeNodeRaw*) _Left;
  }

  internal static unsafe std.PairSource* TreeValueCast(std.TreeNodeHolderSecond* _Right)
  {
    std.PairSource* wjPtr = (std.PairSource*) _Right;
    return wjPtr;
  }

  internal static unsafe std.TreeListHead* TreeListHeadCast(std.TreeNodeRaw* _Left)
  {
    return (std.TreeListHead*) _Left;
  }

  internal static unsafe std.TreeListHead* TreeListHeadCastSecond(std.TreeNodeRaw* _Left)
  {
    return (std.TreeListHead*) _Left;
  }

  /// <summary>
  /// Writes the node pointer into the iterator's first 8 bytes, the part that TreeIteratorEqual
  /// compares, then passes plist to AdoptIterator.
  /// </summary>
  internal static unsafe std.TreeIteratorBase* TreeIteratorSet(std.TreeIteratorBase* b, std.TreeNode* node, std.TreeListHead* plist)
  {
    *(std.TreeNode**) b = node;
    Module1.AdoptIterator((std._Iterator_base0*) b, (void*) plist);
    return b;
  }

  internal static unsafe std.TreeIteratorConst* TreeIteratorConstSet(std.TreeIteratorConst* b, std.TreeNode* node, std.TreeListHead* plist)
  {
    Module1.TreeIteratorSet((std.TreeIteratorBase*) b, node, plist);
    return b;
  }

  /// <summary>
  /// The node allocator is empty and sits at the holder's address.
  /// </summary>
  internal static unsafe std.TreeNodeAllocator* TreeAllocatorRoot(std.TreeNodeHolder* b)
  {
    std.TreeNodeRaw* raw = Module1.TreeNodeHolderCastSecond((std.TreeNodeHolderSecond*) b);
    std.TreeNodeAllocator* allocator = Module1.TreeAllocatorCast(raw);
    return allocator;
  }

  /// <summary>
  /// Frees the single node passed in through the holder's allocator; TreeRootReset passes the head.
  /// </summary>
  internal static unsafe void TreeRootLink(std.TreeNodeHolder* b, std.TreeNode* node)
  {
    Module1.TreeFreeNode(Module1.TreeAllocatorRoot(b), node);
  }

  /// <summary>
  /// Frees one node, 1712 bytes, through TreeFreeNodes.
  /// </summary>
  internal static unsafe void TreeFreeNode(std.TreeNodeAllocator* _Al, std.TreeNode* _Pnode)
  {
    Module1.TreeFreeNodes(_Al, _Pnode, 1UL);
  }

  /// <summary>
  /// Returns the key of the value at _Val; the map itself is not read.
  /// </summary>
  internal static unsafe int* TreeKeyAt(std.TreeMapBase* b, std.TreeIteratorNode* _Val)
  {
    int* numPtr = Module1.TreeKeyOf(_Val);
    return numPtr;
  }

  /// <summary>
  /// The key is the first member of the node's value.
  /// </summary>
  internal static unsafe int* TreeKeyOf(std.TreeIteratorNode* _Val) => (int*) _Val;

  /// <summary>
  /// Const begin: the first node from the head's _Left, with the root slot attached as the list.
  /// </summary>
  internal static unsafe std.TreeIteratorResult* TreeBeginConst(std.TreeMapBase* b, std.TreeIteratorResult* _Result)
  {
    std.TreeListHead* rootSlot = Module1.TreeRootSlot((std.TreeNodeHolder*) b);
    std.TreeNode** leftmostSlot = Module1.TreeHeadLeft(rootSlot);
    std.TreeListHead* list = Module1.TreeListPassThrough(rootSlot);
    std.TreeNode* leftmost = *leftmostSlot;
    std.TreeIteratorResult* iterator = Module1.TreeIteratorMake(_Result, leftmost, list);
    return iterator;
  }

  internal static unsafe std.TreeNodeAllocator* TreeAllocatorCast(std.TreeNodeRaw* _Left)
  {
    return (std.TreeNodeAllocator*) _Left;
  }

  internal static unsafe void TreeRootAssign(std.TreeNodeHolder* b)
  {
    // The node from TreeMakeHead becomes the stored head of this holder, overwriting the previous
    // pointer without releasing it.
    std.TreeNode* head = Module1.TreeMakeHead(b);
    *(std.TreeNode**) Module1.TreeRootSlot(b) = head;
  }

  /// <summary>
  /// Allocates the head node: it links to itself on all three sides, is black (1) and is the end
  /// mark, so an empty map's first node and its end are both the head.
  /// </summary>
  internal static unsafe std.TreeNode* TreeMakeHead(std.TreeNodeHolder* b)
  {
    std.TreeNode* head = Module1.TreeAllocateNodes(Module1.TreeAllocatorRoot(b), 1UL);
    head->_Left = head;
    head->_Parent = head;
    head->_Right = head;
    head->_Color = 1;
    head->_Isnil = 1;
    return head;
  }

  /// <summary>
  /// Steps the iterator to its in-order successor through TreeIteratorAdvance and returns it; an
  /// iterator at the head stays there.
  /// </summary>
  internal static unsafe std.TreeIteratorConst* TreeIteratorReset(std.TreeIteratorConst* b)
  {
    Module1.TreeIteratorAdvance((std.TreeIteratorBase*) b);
    return b;
  }

  /// <summary>
  /// Allocates _Count tree nodes. TreeNodeCountBytes saturates, so an overflowing count asks for
  /// ulong.MaxValue bytes rather than a wrapped small size.
  /// </summary>
  internal static unsafe std.TreeNode* TreeAllocateNodes(std.TreeNodeAllocator* _Myal, ulong _Count)
  {
    return (std.TreeNode*) Module1.AllocateBytesOrHuge(Module1.TreeNodeCountBytes(_Count));
  }

  internal static ulong TreeNodeCountBytes(ulong _Count)
  {
    // Byte size for _Count 1712-byte nodes, saturating like DoubleCountBytes: 10774967332774270
    // is ulong.MaxValue / 1712.
    return _Count <= 10774967332774270UL ? _Count * 1712UL : ulong.MaxValue;
  }

  internal static unsafe void TreeFreeNodes(std.TreeNodeAllocator* _Myal, std.TreeNode* _Ptr, ulong _Count)
  {
    // Tree nodes are 1712 bytes each here. The freed size must match the allocation sized through
    // TreeNodeCountBytes for the same _Count, for example 2 nodes free 3424 bytes.
    Module1.FreeBytes((void*) _Ptr, _Count * 1712UL);
  }

  /// <summary>
  /// Copies _Where into the const form that TreeEraseNode takes; *_Result receives the successor.
  /// </summary>
  internal static unsafe std.TreeIteratorResult* TreeErase(std.TreeMapBase* b, std.TreeIteratorResult* _Result, std.TreeIteratorResult _Where)
  {
    std.TreeIteratorConst _Left = _Where;
    Module1.TreeEraseNode(b, _Result, _Left);
    return _Result;
  }

  /// <summary>
  /// Erases the node at _Where and writes the iterator to its successor into *_Result. A node with
  /// two children gives its place to its successor. The head's first and last links are renewed,
  /// the node is freed and the count drops by one. The tree is not rebalanced.
  /// </summary>
  internal static unsafe std.TreeIteratorResult* TreeEraseNode(std.TreeMapBase* b, std.TreeIteratorResult* _Result, std.TreeIteratorConst _Where)
  {
    std.TreeNode* head = b->_Myhead;
    std.TreeNode* node = _Where._Ptr;
    std.TreeIteratorBase next;
    next._Ptr = node;
    // The successor is found before any link changes, because unlinking would break the climb. It
    // is both the returned iterator and, when the node has two children, the replacement.
    Module1.TreeIteratorAdvance(&next);
    // Erasing the smallest node makes its successor the new first node. Erasing the only node
    // gives the head, as the map becomes empty.
    if (head->_Left == node)
      head->_Left = next._Ptr;
    if (head->_Right == node)
    {
      // The new last node is the largest of the left subtree, else the parent (the head if none).
      std.TreeNode* last = node->_Parent;
      if (node->_Left->_Isnil == 0)
      {
        last = node->_Left;
        while (last->_Right->_Isnil == 0)
          last = last->_Right;
      }
      head->_Right = last;
    }
    // With no left child, the right subtree, which may be just the head, takes the node's place;
    // with no right child, the left subtree does.
    if (node->_Left->_Isnil != 0)
    {
      Module1.TreeTransplant(head, node, node->_Right);
    }
    else if (node->_Right->_Isnil != 0)
    {
      Module1.TreeTransplant(head, node, node->_Left);
    }
    else
    {
      // The successor has no left child, so it can leave its place and take the node's.
      std.TreeNode* successor = next._Ptr;
      // When the successor is deeper than the node's right child, it is cut out first, with its
      // right subtree taking its place, and then adopts the node's right subtree. When it is the
      // right child, it keeps its own right subtree.
      if (successor->_Parent != node)
      {
        Module1.TreeTransplant(head, successor, successor->_Right);
        successor->_Right = node->_Right;
        successor->_Right->_Parent = successor;
      }
      // Erasing root 5 with children 3 and 8 takes successor 8, which is already 5's right child.
      // 8 becomes the root (head->_Parent), adopts 3 as its left child, and *_Result gets 8.
      Module1.TreeTransplant(head, node, successor);
      successor->_Left = node->_Left;
      successor->_Left->_Parent = successor;
    }
    // The node is freed only after every link to it is gone. Erasing the last node leaves
    // head->_Parent, _Left and _Right all at the head, which is the empty state.
    Module1.TreeFreeNode(Module1.TreeAllocatorRoot((std.TreeNodeHolder*) b), node);
    --b->_Mysize;
    _Result->_Ptr = next._Ptr;
    return _Result;
  }

  /// <summary>
  /// Hangs the subtree _Newnode where _Oldnode hangs: in its parent's link, or as the root.
  /// </summary>
  internal static unsafe void TreeTransplant(std.TreeNode* _Head, std.TreeNode* _Oldnode, std.TreeNode* _Newnode)
  {
    std.TreeNode* parent = _Oldnode->_Parent;
    if (parent == _Head)
      _Head->_Parent = _Newnode;
    else if (parent->_Left == _Oldnode)
      parent->_Left = _Newnode;
    else
      parent->_Right = _Newnode;
    // The head is never given a new parent, because its _Parent link holds the root pointer and
    // would be overwritten.
    if (_Newnode->_Isnil == 0)
      _Newnode->_Parent = parent;
  }

  /// <summary>
  /// Inserts *_Val through TreeInsertUnique; *_Result holds the node and whether it was added.
  /// </summary>
  internal static unsafe std.TreeSearchResult* TreeInsert(std.MapBase* b, std.TreeSearchResult* _Result, std.TreeKeyValue* _Val)
  {
    Module1.TreeInsertUnique((std.TreeMapBase*) b, _Result, Module1.TreeKeyValuePassThrough(_Val));
    return _Result;
  }

  internal static unsafe std.TreeKeyValue* TreeKeyValuePassThrough(std.TreeKeyValue* _Val)
  {
    return _Val;
  }

  /// <summary>
  /// Inserts a copy of *_Val unless its key is already there. *_Result gets the node with that key
  /// and whether it was added. The new node hangs as a leaf where the key search ends; the tree is
  /// not rebalanced.
  /// </summary>
  internal static unsafe std.TreeSearchResult* TreeInsertUnique(std.TreeMapBase* b, std.TreeSearchResult* _Result, std.TreeKeyValue* _Val)
  {
    std.TreeNode* head = b->_Myhead;
    int key = _Val->first;
    // The lower bound is the only candidate for an equal key. If it is not the head and its key
    // matches, the map keeps the existing node and its value.
    std.TreeNode* bound = Module1.TreeLowerBoundNode(b, &key);
    if (bound != head && *(int*) ((byte*) bound + 32) == key)
    {
      _Result->_Ptr = bound;
      _Result->second = false;
      return _Result;
    }
    std.TreeNode* node = Module1.TreeAllocateNodes(Module1.TreeAllocatorRoot((std.TreeNodeHolder*) b), 1UL);
    // The whole key-value pair is copied to offset 32, so the key lands where TreeLowerBoundNode
    // and TreeIteratorNodeAdd read it.
    Module1.memcpy((void*) ((byte*) node + 32), (void*) _Val, (ulong) sizeof (std.TreeKeyValue));
    // A new node starts as a leaf: its missing children point at the head, as in the other nodes.
    node->_Left = head;
    node->_Right = head;
    node->_Color = 0;
    node->_Isnil = 0;
    std.TreeNode* parent = head;
    std.TreeNode* cursor = head->_Parent;
    // Descends from the root to the leaf position. A key equal to a node's would go right, though
    // after the lower-bound check no key here is equal.
    while (cursor->_Isnil == 0)
    {
      parent = cursor;
      cursor = key < *(int*) ((byte*) cursor + 32) ? cursor->_Left : cursor->_Right;
    }
    node->_Parent = parent;
    // In an empty map, the first node becomes root, first node and last node at once.
    if (parent == head)
    {
      head->_Parent = node;
      head->_Left = node;
      head->_Right = node;
    }
    else if (key < *(int*) ((byte*) parent + 32))
    {
      parent->_Left = node;
      // A left child of the first node is smaller than every other key, so it becomes the new
      // first node; likewise a right child of the last node becomes the new last. Inserting 3, 5
      // and 8 in order hangs each on the right of the previous one and moves head->_Right each
      // time, leaving head->_Left at 3.
      if (parent == head->_Left)
        head->_Left = node;
    }
    else
    {
      parent->_Right = node;
      if (parent == head->_Right)
        head->_Right = node;
    }
    // The count rises only on this path; a duplicate key returned earlier leaves it unchanged.
    ++b->_Mysize;
    _Result->_Ptr = node;
    _Result->second = true;
    return _Result;
  }

  /// <summary>
  /// Returns the list head unchanged; the iterator makers attach it as the list.
  /// </summary>
  internal static unsafe std.TreeListHead* TreeListPassThrough(std.TreeListHead* _Right)
  {
    return _Right;
  }
}
