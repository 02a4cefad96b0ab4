namespace Dorriria.IO.Types
{
	/// <summary>
	/// What Dorriria does when an event is logged.
	/// </summary>
	public enum MessageLogAction
	{
		/// <summary>The event is only written to the event log.</summary>
		LogOnly = 0,
		/// <summary>The event is written to the event log and the log is shown.</summary>
		LogAndShow = 1
	}
}
