using System.Runtime.InteropServices;

namespace Dorriria.Operations.Types
{
	/// <summary>
	/// Distribution of the total tolerance between the cut and the filter of an <see cref="Operation"/>
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct ToleranceParams
	{
		/// <summary>
		/// Total tolerance
		/// </summary>
		public double Total;

		/// <summary>
		/// Part of the total given to the cut tolerance; the rest goes to the filter
		/// </summary>
		public double CutRatio;
	}
}
