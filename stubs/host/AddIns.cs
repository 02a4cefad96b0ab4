// Stand-in for the CAD host's types on its side of the add-in loader (Module1.Loader.cs): the state of
// an operation computed on another thread, as the host passes it to
// notify_multithread_op_state_all_net_apps, the GDI bitmap handle LoadAssemblyBitmap hands back,
// and the plane id and value records the loader's file copies and destroys. Not the host
// itself: see README.

/// <summary>The state of an operation the host computes on another thread (same values as MCamMultiThreadOpState).</summary>
internal enum MultiThreadOpState
{
	Queued = 0,
	Running = 1,
	Completed = 2,
	Failed = 3
}

/// <summary>A GDI bitmap; only used as a handle.</summary>
internal struct HBITMAP__
{
}

/// <summary>A plane's id.</summary>
public struct PlaneID
{
	public int id;
}

/// <summary>Host value records copied as a whole.</summary>
public struct RxValue
{
	public long value;
}

public struct LjValue
{
	public long value;
}

internal partial class Module1
{
	internal static unsafe void CopyRxValue(RxValue* self, RxValue* other)
	{
		*self = *other;
	}

	internal static unsafe void DestroyPlaneId(PlaneID* self)
	{
		self->id = 0;
	}
}
