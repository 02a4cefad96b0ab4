using System.Runtime.InteropServices;

namespace Dorriria.Operations.Types
{
	/// <summary>
	/// Depth cut (multiple Z step) parameters of an <see cref="Operation"/>
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct DepthCutsParams
	{
		/// <summary>
		/// True cuts the depth in several steps
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		public bool Enabled;

		/// <summary>
		/// Largest rough step down
		/// </summary>
		public double MaxRoughStep;

		/// <summary>
		/// Number of finish cuts
		/// </summary>
		public short FinishCuts;

		/// <summary>
		/// Finish step down
		/// </summary>
		public double FinishStep;
	}
}
