using System.Runtime.InteropServices;

namespace Dorriria.Operations.Types
{
	/// <summary>
	/// Break through parameters: how far the tool goes past the bottom of the stock
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct BreakThroughParams
	{
		/// <summary>
		/// True cuts past the bottom of the stock
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		public bool Enabled;

		/// <summary>
		/// Distance past the bottom of the stock
		/// </summary>
		public double Amount;
	}
}
