using System.Runtime.InteropServices;

namespace Dorriria.Operations.Types
{
	/// <summary>
	/// The stock an <see cref="Operation"/> leaves on the walls and on the floor of the cut.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct LeaveStockParams
	{
		/// <summary>
		/// Stock left on the walls
		/// </summary>
		public double Walls;

		/// <summary>
		/// Stock left on the floor
		/// </summary>
		public double Floor;

		/// <summary>
		/// Equal when both amounts differ by less than the system tolerance
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(LeaveStockParams item1, LeaveStockParams item2)
		{
			return System.Math.Abs(item1.Walls - item2.Walls) < Dorriria.IO.SettingsManager.SystemTolerance &&
				System.Math.Abs(item1.Floor - item2.Floor) < Dorriria.IO.SettingsManager.SystemTolerance;
		}

		/// <summary>
		/// Not equal when either amount differs by the system tolerance or more
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(LeaveStockParams item1, LeaveStockParams item2)
		{
			return !(item1 == item2);
		}
	}
}
