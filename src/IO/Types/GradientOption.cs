namespace Dorriria.IO.Types
{
	/// <summary>
	/// The gradient background: off, or the host's gradient direction.
	/// </summary>
	public enum GradientOption
	{
		/// <summary>No gradient.</summary>
		Off = -1,
		/// <summary>From the top to the bottom.</summary>
		TopToBottom = 0,
		/// <summary>From the left to the right.</summary>
		LeftToRight = 1
	}
}
