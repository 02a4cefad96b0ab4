namespace Dorriria.IO.Types
{
	/// <summary>
	/// The severity of an entry in the Dorriria event log.
	/// </summary>
	public enum MessageSeverityType
	{
		/// <summary>An informational entry.</summary>
		InformationalMessage = 0,
		/// <summary>A warning.</summary>
		WarningMessage = 1,
		/// <summary>An error.</summary>
		ErrorMessage = 2
	}
}
