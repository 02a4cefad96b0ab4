using System.Runtime.InteropServices;

namespace Dorriria.Operations.Types
{
	/// <summary>
	/// Arc filter parameters: line moves within the tolerance become arcs
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct ArcFilterParams
	{
		/// <summary>
		/// True filters the toolpath
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		public bool Enabled;

		/// <summary>
		/// Filter tolerance
		/// </summary>
		public double Tolerance;

		/// <summary>
		/// Smallest arc radius the filter creates
		/// </summary>
		public double MinArcRadius;

		/// <summary>
		/// Largest arc radius the filter creates
		/// </summary>
		public double MaxArcRadius;
	}
}
