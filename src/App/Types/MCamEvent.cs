namespace Dorriria.App.Types
{
	/// <summary>
	/// The host events passed to every loaded add-in through <see cref="Dorriria.App.INetHook3App.Notify"/>.
	/// The values are the host's event flags.
	/// </summary>
	public enum MCamEvent
	{
		/// <summary>A new file was started.</summary>
		FileNew = 1,
		/// <summary>A file was opened.</summary>
		FileOpen = 2,
		/// <summary>The file was saved.</summary>
		FileSave = 3,
		/// <summary>The database changed.</summary>
		DatabaseChanged = 4,
		/// <summary>The host is shutting down.</summary>
		Shutdown = 5
	}
}
