using System.Runtime.InteropServices;

namespace Dorriria.Operations.Types
{
	/// <summary>
	/// Cutter compensation parameters of an <see cref="Operation"/>
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct CutterCompParams
	{
		/// <summary>
		/// Where the compensation is done: 0 off, 1 computer, 2 control, 3 wear, 4 reverse wear
		/// </summary>
		public short CompType;

		/// <summary>
		/// True compensates to the left of the path, false to the right
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		public bool Left;

		/// <summary>
		/// True rolls the tool around sharp corners
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		public bool RollCorners;
	}
}
