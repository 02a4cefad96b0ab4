// Stand-in for the C++ standard library types (MSVC STL layout) that src/Module1.BoxesAndTrees.cs
// works on, and the boxes and set that src/Module1.Loader.cs shares with it: unique_ptr boxes (the
// pointer at offset 0) and their empty deleters, the int-keyed tree map (1712-byte nodes), the
// set<int> trees (32-byte nodes), wide and narrow string bodies, and the empty allocator,
// comparator and tag types. The shared tags and empty bases are in Std.OwnersAndVectors.cs.
using System.Runtime.InteropServices;

namespace std
{
	// unique_ptr<Node>: the box and its views hold the pointer at offset 0; NodeDeleter is the
	// deleter.
	public struct Node { }
	public struct NodeDeleter { }
	public unsafe struct NodeBox { public Node* _Ptr; }
	public unsafe struct NodeBase { public Node* _Ptr; }
	public unsafe struct NodeBaseCast { public Node* _Ptr; }

	// unique_ptr<PlaneType>, deleter PlaneTypeDeleter.
	public struct PlaneTypeDeleter { }
	public unsafe struct PlaneTypeBox { public PlaneType* _Ptr; }
	public unsafe struct PlaneNodeBase { public PlaneType* _Ptr; }
	public unsafe struct PlaneNodeBaseCast { public PlaneType* _Ptr; }

	// unique_ptr<int>, deleter IntDeleter.
	public struct IntDeleter { }
	public unsafe struct IntBox { public int* _Ptr; }
	public unsafe struct IntNodeBase { public int* _Ptr; }
	public unsafe struct IntNodeBaseCast { public int* _Ptr; }

	// unique_ptr<CoordinateDisplayType>, deleter DisplayTypeDeleter.
	public struct DisplayTypeDeleter { }
	public unsafe struct CoordinateDisplayBox { public CoordinateDisplayType* _Ptr; }
	public unsafe struct DisplayNodeBase { public CoordinateDisplayType* _Ptr; }
	public unsafe struct DisplayNodeBaseCast { public CoordinateDisplayType* _Ptr; }

	// unique_ptr<P3D>, deleter P3DDeleter.
	public struct P3DDeleter { }
	public unsafe struct P3DBox { public P3D* _Ptr; }
	public unsafe struct P3DNodeBase { public P3D* _Ptr; }
	public unsafe struct P3DNodeBaseCast { public P3D* _Ptr; }

	// unique_ptr<Matrix33>, deleter MatrixDeleter.
	public struct MatrixDeleter { }
	public unsafe struct MatrixBox { public Matrix33* _Ptr; }
	public unsafe struct MatrixNodeBase { public Matrix33* _Ptr; }
	public unsafe struct MatrixNodeBaseCast { public Matrix33* _Ptr; }

	/// <summary>Node of the int-keyed tree map: links, colour, end mark, then the value at offset 32.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 1712)]
	public unsafe struct TreeNode
	{
		public TreeNode* _Left, _Parent, _Right;
		public byte _Color, _Isnil;
	}

	/// <summary>Value of a map node (pair of the int key and its 1672-byte mapped value).</summary>
	[StructLayout(LayoutKind.Sequential, Size = 1680)]
	public struct TreeIteratorNode { public int first; }

	/// <summary>Value handed to the map's insert: the same pair.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 1680)]
	public struct TreeKeyValue { public int first; }

	// The map body and its views: the head node (end sentinel) at offset 0, the element count at 8.
	public unsafe struct MapBase { public TreeNode* _Myhead; public ulong _Mysize; }
	public unsafe struct TreeMapBase { public TreeNode* _Myhead; public ulong _Mysize; }
	public unsafe struct TreeNodeHolder { public TreeNode* _Myhead; public ulong _Mysize; }
	public unsafe struct TreeNodeHolderSecond { public TreeNode* _Myhead; public ulong _Mysize; }
	public unsafe struct TreeNodeRaw { public TreeNode* _Myhead; public ulong _Mysize; }
	public unsafe struct TreeListHead { public TreeNode* _Myhead; }
	public struct TreeNodeAllocator { }
	public struct PairSource { }

	// Map iterators: the node pointer at offset 0.
	public unsafe struct TreeIteratorBase { public TreeNode* _Ptr; }
	public unsafe struct TreeIteratorWrapper { public TreeNode* _Ptr; }
	public unsafe struct TreeIteratorConst { public TreeNode* _Ptr; }

	public unsafe struct TreeIteratorResult
	{
		public TreeNode* _Ptr;

		public static implicit operator TreeIteratorConst(TreeIteratorResult it) => new TreeIteratorConst { _Ptr = it._Ptr };
	}

	/// <summary>Result of an insert: the iterator and whether a node was added.</summary>
	public unsafe struct TreeSearchResult
	{
		public TreeNode* _Ptr;
		public bool second;
	}

	/// <summary>Node of a set&lt;int&gt;: the same links as a map node, the int at offset 28.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 32)]
	public unsafe struct NodeLink
	{
		[FieldOffset(0)] public NodeLink* _Left;
		[FieldOffset(8)] public NodeLink* _Parent;
		[FieldOffset(16)] public NodeLink* _Right;
		[FieldOffset(24)] public byte _Color;
		[FieldOffset(25)] public byte _Isnil;
		[FieldOffset(28)] public int _Myval;
	}

	/// <summary>Node of a set&lt;NCI_GCODE&gt;: links, then the element.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 32)]
	public unsafe struct NodePointer
	{
		[FieldOffset(0)] public NodePointer* _Left;
		[FieldOffset(8)] public NodePointer* _Parent;
		[FieldOffset(16)] public NodePointer* _Right;
		[FieldOffset(24)] public byte _Color;
		[FieldOffset(25)] public byte _Isnil;
	}

	// set<int> bodies and views: the head node at offset 0, the count at 8.
	public unsafe struct ValueCell
	{
		public NodeLink* _Myhead;
		public ulong _Mysize;

		public struct _Copy_tag { }
	}

	public unsafe struct IntSetBase { public NodeLink* _Myhead; public ulong _Mysize; }
	public unsafe struct ListTargetOwner { public NodeLink* _Myhead; public ulong _Mysize; }
	public unsafe struct ListTargetBase { public NodeLink* _Myhead; public ulong _Mysize; }
	public unsafe struct ListAssignTarget { public NodeLink* _Myhead; public ulong _Mysize; }
	public unsafe struct ListClearTarget { public NodeLink* _Myhead; public ulong _Mysize; }
	public unsafe struct NodeListHead { public NodeLink* _Myhead; public ulong _Mysize; }
	public unsafe struct NodeListWrapper { public NodeLink* _Myhead; public ulong _Mysize; }
	public unsafe struct NodeListWrapperSecond { public NodeLink* _Myhead; public ulong _Mysize; }
	public unsafe struct NodeBlock { public NodeLink* _Myhead; public ulong _Mysize; }
	public struct NodeListBase { }

	// set<NCI_GCODE> bodies and views.
	public unsafe struct NodeHeadAdapter { public NodePointer* _Myhead; public ulong _Mysize; }
	public unsafe struct ZeroVariadicHolder { public NodePointer* _Myhead; public ulong _Mysize; }
	public unsafe struct ZeroVariadicAdapter { public NodePointer* _Myhead; public ulong _Mysize; }
	public struct NodeAllocator { }
	public struct CharTag { }

	// vector<NodeBlock> body: first, last, end; ZeroTagBase is its allocator.
	public unsafe struct ZeroVariadicPair { public NodeBlock* _Myfirst, _Mylast, _Myend; }
	public unsafe struct ZeroTagBaseSecond { public NodeBlock* _Myfirst, _Mylast, _Myend; }
	public struct ZeroTagBase { }

	// Wide string body: 8 inline characters or a pointer, then the length and the capacity.
	public unsafe struct VariadicTargetChar
	{
		public VariadicTargetBxty _Bx;
		public ulong _Mysize, _Myres;

		[StructLayout(LayoutKind.Explicit, Size = 16)]
		public unsafe struct VariadicTargetBxty
		{
			[FieldOffset(0)] public fixed char _Buf[8];
			[FieldOffset(0)] public char* _Ptr;
		}
	}

	public unsafe struct VariadicTargetState { public VariadicTargetChar.VariadicTargetBxty _Bx; public ulong _Mysize, _Myres; }
	public unsafe struct VariadicUpdateState { public VariadicTargetChar.VariadicTargetBxty _Bx; public ulong _Mysize, _Myres; }
	public struct AllocatorRef { }

	// Narrow string body: 16 inline bytes or a pointer, then the length and the capacity.
	public unsafe struct VariadicTargetSByte
	{
		public VariadicTargetSByteBxty _Bx;
		public ulong _Mysize, _Myres;

		[StructLayout(LayoutKind.Explicit, Size = 16)]
		public unsafe struct VariadicTargetSByteBxty
		{
			[FieldOffset(0)] public fixed sbyte _Buf[16];
			[FieldOffset(0)] public sbyte* _Ptr;
		}
	}

	public unsafe struct VariadicTargetStateSByte { public VariadicTargetSByte.VariadicTargetSByteBxty _Bx; public ulong _Mysize, _Myres; }
	public unsafe struct VariadicUpdateStateSByte { public VariadicTargetSByte.VariadicTargetSByteBxty _Bx; public ulong _Mysize, _Myres; }
	public struct AllocatorRefSByte { }
}
