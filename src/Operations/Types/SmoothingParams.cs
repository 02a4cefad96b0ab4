using System.Runtime.InteropServices;

namespace Dorriria.Operations.Types
{
	/// <summary>
	/// Smoothing parameters: sharp corners of the toolpath are rounded
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SmoothingParams
	{
		/// <summary>
		/// True smooths the toolpath
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		public bool Enabled;

		/// <summary>
		/// Largest corner radius the smoothing adds
		/// </summary>
		public double MaxRadius;
	}
}
