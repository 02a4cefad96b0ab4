namespace Dorriria.Operations.Types
{
	/// <summary>
	/// Where the thread is cut from, relative to the cutting tool
	/// </summary>
	public enum ThreadDirectionTopOrBottom
	{
		/// <summary>From the top of the thread down</summary>
		Top = 0,

		/// <summary>From the bottom of the thread up</summary>
		Bottom = 1
	}

	/// <summary>
	/// Hand of the thread
	/// </summary>
	public enum ThreadDirectionLeftOrRight
	{
		/// <summary>Right hand thread</summary>
		Right = 0,

		/// <summary>Left hand thread</summary>
		Left = 1
	}

	/// <summary>
	/// Thread type
	/// </summary>
	public enum ThreadType
	{
		/// <summary>Thread inside a hole</summary>
		Internal = 0,

		/// <summary>Thread on a boss</summary>
		External = 1
	}
}
