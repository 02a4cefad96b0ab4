using System.Runtime.InteropServices;

namespace Dorriria.Operations.Types
{
	/// <summary>
	/// Multi pass parameters: the cut is made in several radial passes
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct MultiPassesParams
	{
		/// <summary>
		/// True cuts in several passes
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		public bool Enabled;

		/// <summary>
		/// Number of rough passes
		/// </summary>
		public short Number;

		/// <summary>
		/// Spacing of the passes
		/// </summary>
		public double Spacing;
	}
}
