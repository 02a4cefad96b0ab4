namespace Dorriria.App.Types
{
	/// <summary>
	/// The state of an operation that the host computes on another thread. The values are those of
	/// the host's MultiThreadOpState.
	/// </summary>
	public enum MCamMultiThreadOpState
	{
		/// <summary>The operation is waiting to be computed.</summary>
		Queued = 0,
		/// <summary>The operation is being computed.</summary>
		Running = 1,
		/// <summary>The computation finished.</summary>
		Completed = 2,
		/// <summary>The computation failed.</summary>
		Failed = 3
	}
}
