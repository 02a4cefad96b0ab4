using Dorriria.App;
using Dorriria.Database;
using Dorriria.IO;
using Dorriria.Math;
using Dorriria.Operations.Types;
using Dorriria.Support;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Dorriria.Operations
{
	#region ThreadMillCutParams

	/// <summary>
	/// This structure contains the Cut paramters for a thread milling <see cref="Operation"/>
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct ThreadMillCutParams
	{
		/// <summary>
		/// Number of active teeth
		/// </summary>
		private int ToothCount;

		/// <summary>
		/// Thread pitch
		/// </summary>
		private double ThrdPitch;

		/// <summary>
		/// Thread diameter
		/// </summary>
		private double ThrdDiam;

		/// <summary>
		/// Overlap distance as a fraction of tool diameter
		/// </summary>
		private double OverlapFraction;

		/// <summary>
		/// Thread start angle in degrees
		/// </summary>
		private double ThrdStrAng;

		/// <summary>
		/// Taper angle
		/// </summary>
		private double ThreadTaperAngle;

		/// <summary>
		/// Linearize helixes
		/// </summary>
		/// <remarks>
		/// True = Linearize helixes, False = create helical tool path
		/// </remarks>
		[MarshalAs(UnmanagedType.U1)]
		private bool LineariseHelixes;

		/// <summary>
		/// Helix tolerance
		/// </summary>
		private double HelixTolerance;

		/// <summary>
		/// Direction of the thread relative to the top or bottom of the cutting tool
		/// </summary>
		private ThreadDirectionTopOrBottom TopOrBottomOfTool;

		/// <summary>
		/// Direction of the thread relative to the left or right hand of the cutting tool
		/// </summary>
		private ThreadDirectionLeftOrRight LeftOrRight;

		/// <summary>
		/// Thread type
		/// </summary>
		private ThreadType TypeOfThread;

		#region Public Interface

		/// <summary>
		/// Overrides the equality operator
		/// </summary>
		/// <param name="obj">The object to be compared with this instance</param>
		/// <returns>True if the two objects are the same, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			// Null or an object that is not a ThreadMillCutParams is not equal.
			return obj is ThreadMillCutParams && (ThreadMillCutParams)obj == this;
		}

		/// <summary>
		/// Method to test to determine if two <see cref="ThreadMillCutParams"/> objects are equal
		/// </summary>
		/// <param name="item1">The first object to be compared</param>
		/// <param name="item2">The second object to be compared</param>
		/// <returns>True if both objects are equal, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Equals(ThreadMillCutParams item1, ThreadMillCutParams item2)
		{
			// Doubles are compared within SettingsManager.SystemTolerance. The enums and the
			// linearize flag must match exactly.
			bool result = false;

			// The clauses are joined with &&, so evaluation stops at the first field that differs.
			// Order does not change the result.
			if (System.Math.Abs(item1.ThreadStartAngle - item2.ThreadStartAngle) < SettingsManager.SystemTolerance &&
				System.Math.Abs(item1.ThreadDiameter - item2.ThreadDiameter) < SettingsManager.SystemTolerance &&
				System.Math.Abs(item1.TaperAngle - item2.TaperAngle) < SettingsManager.SystemTolerance &&
				item1.LinearizeHelixes == item2.LinearizeHelixes &&
				item1.LeftOrRightHand == item2.LeftOrRightHand &&
				item1.TopOrBottom == item2.TopOrBottom &&
				System.Math.Abs(item1.NumberOfActiveTeeth - item2.NumberOfActiveTeeth) < SettingsManager.SystemTolerance &&
				System.Math.Abs(item1.OverCutAllowance - item2.OverCutAllowance) < SettingsManager.SystemTolerance &&
				System.Math.Abs(item1.ThreadPitch - item2.ThreadPitch) < SettingsManager.SystemTolerance &&
				item1.ThreadType == item2.ThreadType &&
				System.Math.Abs(item1.Tolerance - item2.Tolerance) < SettingsManager.SystemTolerance)
			{
				// result starts false and is set only when every clause holds. Any mismatch leaves
				// false.
				result = true;
			};

			return result;
		}

		/// <summary>
		/// Overloads the equality operator that tests if two <see cref="ThreadMillCutParams"/> are equal
		/// </summary>
		/// <param name="item1">The first object to be compared</param>
		/// <param name="item2">The second object to be compared</param>
		/// <returns>True if both objects are the same, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(ThreadMillCutParams item1, ThreadMillCutParams item2)
		{
			// Both operators share the static Equals, so ==, != and Equals(object) always agree.
			return Equals(item1, item2);
		}

		/// <summary>
		/// Overloads the inqeduality operator that tests if two <see cref="ThreadMillCutParams"/> are not equal
		/// </summary>
		/// <param name="item1">The first object to be compared</param>
		/// <param name="item2">The second object to be compared</param>
		/// <returns>True if both objects are not the same, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(ThreadMillCutParams item1, ThreadMillCutParams item2)
		{
			return !Equals(item1, item2);
		}

		/// <summary>
		/// Gets and sets a number for the active teeth
		/// </summary>
		public int NumberOfActiveTeeth
		{
			get
			{
				// The public properties wrap private fields whose declaration order fixes the
				// sequential layout. Reordering the fields changes the marshalled structure, while
				// the properties can be reordered freely.
				return this.ToothCount;
			}

			set
			{
				this.ToothCount = value;
			}
		}

		/// <summary>
		/// Gets and sets a value for the thread pitch
		/// </summary>
		public double ThreadPitch
		{
			get
			{
				return this.ThrdPitch;
			}

			set
			{
				this.ThrdPitch = value;
			}
		}

		/// <summary>
		/// Gets and sets a value for the thread diameter
		/// </summary>
		public double ThreadDiameter
		{
			get
			{
				return this.ThrdDiam;
			}

			set
			{
				this.ThrdDiam = value;
			}
		}

		/// <summary>
		/// Gets and sets a value for the overlap distance
		/// </summary>
		public double OverCutAllowance
		{
			get
			{
				// OverCutAllowance reads the OverlapFraction field. The field comment calls it a fraction
				// of tool diameter, so a value like 0.1 on a 10 mm tool means 1 mm.
				return this.OverlapFraction;
			}

			set
			{
				this.OverlapFraction = value;
			}
		}

		/// <summary>
		/// Gets and sets a value for the thread start angle
		/// </summary>
		public double ThreadStartAngle
		{
			get
			{
				// The field comment gives this angle in degrees.
				return this.ThrdStrAng;
			}

			set
			{
				this.ThrdStrAng = value;
			}
		}

		/// <summary>
		/// Gets and sets a value for the taper angle
		/// </summary>
		public double TaperAngle
		{
			get
			{
				return this.ThreadTaperAngle;
			}

			set
			{
				this.ThreadTaperAngle = value;
			}
		}

		/// <summary>
		/// Gets and sets a boolean value to indicate whther to 
		/// linearise helixes of the tool path
		/// </summary>
		public bool LinearizeHelixes
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// True linearizes helixes; false keeps a helical toolpath, per the field remarks.
				return this.LineariseHelixes;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.LineariseHelixes = value;
			}
		}

		/// <summary>
		/// Gets and sets a value for the Tolerance
		/// </summary>
		public double Tolerance
		{
			get
			{
				// This is the helix tolerance used by the operation. It is separate from
				// SystemTolerance, which only governs the equality tests.
				return this.HelixTolerance;
			}

			set
			{
				this.HelixTolerance = value;
			}
		}

		/// <summary>
		/// Gets and sets a value to determine the direction of the thread to the 
		/// top or bottom of the cutting tool
		/// </summary>
		public ThreadDirectionTopOrBottom TopOrBottom
		{
			get
			{
				// The enum values are stored and compared as they are, with no range check, so any
				// value of the enum type is accepted.
				return this.TopOrBottomOfTool;
			}

			set
			{
				this.TopOrBottomOfTool = value;
			}
		}

		/// <summary>
		/// Gets and sets a value to determine the direction of the thread to the
		/// left or right of the cutting tool
		/// </summary>
		public ThreadDirectionLeftOrRight LeftOrRightHand
		{
			get
			{
				return this.LeftOrRight;
			}

			set
			{
				this.LeftOrRight = value;
			}
		}

		/// <summary>
		/// Gets and sets a value to determine the thread type
		/// </summary>
		public ThreadType ThreadType
		{
			get
			{
				return this.TypeOfThread;
			}

			set
			{
				this.TypeOfThread = value;
			}
		}

		#endregion
	}

	#endregion

	#region ThreadMillLeadInLeadOut

	/// <summary>
	/// The ThreadMillLeadInLeadOut structure contains follow-on parameters for a Thread Milling <see cref="Operation"/>
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct ThreadMillLeadInLeadOut
	{
		/// <summary>
		/// Arc clearance
		/// </summary>
		private double ClearanceOfEntryExitArc;

		/// <summary>
		/// Length of the line for entry or exit
		/// </summary>
		private double LengthOfEntryExitLine;

		/// <summary>
		/// Start the tool path at radial center false or true
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		private bool StartAtRadialCenter;

		/// <summary>
		/// Perpendicular or tangent entry false or true
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		private bool PerpendicularEntryExit;

		/// <summary>
		/// Do the entry and exit motions occur at top of the thread
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		private bool OccurOnTopOfThread;

		/// <summary>
		/// Do the entry and exit motions occur at the bottom of the thread
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		private bool OccursAtBottomThread;

		#region Public Interface

		/// <summary>
		/// Overrides the equality operator
		/// </summary>
		/// <param name="obj">The object to be compared</param>
		/// <returns>True if both objects are the same, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			// Null or an object that is not a ThreadMillLeadInLeadOut is not equal.
			return obj is ThreadMillLeadInLeadOut && (ThreadMillLeadInLeadOut)obj == this;
		}

		/// <summary>
		/// A method to test to determine if two <see cref="ThreadMillLeadInLeadOut"/> objects are equal
		/// </summary>
		/// <param name="item1">The first object to be compared</param>
		/// <param name="item2">The second object to be compared</param>
		/// <returns>True if both objects are equal, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Equals(ThreadMillLeadInLeadOut item1, ThreadMillLeadInLeadOut item2)
		{
			// The two lengths use the system tolerance. The four bools are compared exactly.
			bool result = false;

			// The top and bottom flags are independent fields, so both or neither may be set.
			// Equality only requires each to match.
			if (System.Math.Abs(item1.EntryExitArcClearance - item2.EntryExitArcClearance) < SettingsManager.SystemTolerance &&
				System.Math.Abs(item1.EntryExitLineLength - item2.EntryExitLineLength) < SettingsManager.SystemTolerance &&
				item1.StartAtCenter == item2.StartAtCenter &&
				item1.PerpendicularEntry == item2.PerpendicularEntry &&
				item1.HelicalEntryExitAtTopOfThread == item2.HelicalEntryExitAtTopOfThread &&
				item1.HelicalEntryExitAtBottomOfThread == item2.HelicalEntryExitAtBottomOfThread)
			{
				result = true;
			};

			return result;
		}

		/// <summary>
		/// Overloads the equality operator that tests if two <see cref="ThreadMillLeadInLeadOut"/> are equal
		/// </summary>
		/// <param name="item1">The first object to be compared</param>
		/// <param name="item2">The second object to be compared</param>
		/// <returns>True if both objects are the same, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(ThreadMillLeadInLeadOut item1, ThreadMillLeadInLeadOut item2)
		{
			return Equals(item1, item2);
		}

		/// <summary>
		/// Overloads the inequality operator that tests if two <see cref="ThreadMillLeadInLeadOut"/> are not equqal
		/// </summary>
		/// <param name="item1">The first object to be compared</param>
		/// <param name="item2">The second object to be compared</param>
		/// <returns>True if both objects are not the same, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(ThreadMillLeadInLeadOut item1, ThreadMillLeadInLeadOut item2)
		{
			return !Equals(item1, item2);
		}

		/// <summary>
		/// Gets and sets a value for the radial length between circles
		/// </summary>
		public double EntryExitArcClearance
		{
			get
			{
				return this.ClearanceOfEntryExitArc;
			}

			set
			{
				this.ClearanceOfEntryExitArc = value;
			}
		}

		/// <summary>
		/// Gets and sets the length of the line for entry or exit
		/// </summary>
		public double EntryExitLineLength
		{
			get
			{
				return this.LengthOfEntryExitLine;
			}

			set
			{
				this.LengthOfEntryExitLine = value;
			}
		}

		/// <summary>
		/// Gets and sets a boolean value to determine if the thread path orginates 
		/// (or terminiates) at the radial center of the thread 
		/// </summary>
		public bool StartAtCenter
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.StartAtRadialCenter;
			}

			// One-byte marshalling matches the U1 field so the native struct keeps its size.
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.StartAtRadialCenter = value;
			}
		}

		/// <summary>
		/// Gets and sets a boolean value to determine if the thread path originates or (terminates)
		/// perpendicular to the thread rather than in a tangent fashion
		/// </summary>
		public bool PerpendicularEntry
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.PerpendicularEntryExit;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.PerpendicularEntryExit = value;
			}
		}

		/// <summary>
		/// Gets and sets a value to determine if the entry and exit (helical) motions 
		/// occur at the top of the thread
		/// </summary>
		public bool HelicalEntryExitAtTopOfThread
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.OccurOnTopOfThread;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.OccurOnTopOfThread = value;
			}
		}

		/// <summary>
		/// Gets and sets a boolean value to determine if the entry and exit motions occur at the 
		/// bottom of the thread
		/// </summary>
		public bool HelicalEntryExitAtBottomOfThread
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.OccursAtBottomThread;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.OccursAtBottomThread = value;
			}
		}

		#endregion
	}

	#endregion

	#region ThreadMillOperation

	/// <summary>
	/// A thread milling <see cref="Operation"/> used to produce helical Tool Path.
	/// </summary>
	public partial class ThreadMillOperation : DrillBasedOperation
	{
		/// <summary>
		/// Operation type identifier
		/// </summary>
		internal const TP_OPCODE OpTypeID = TP_OPCODE.TP_THREAD_MILL;

		#region Public Fields

		/// <summary>
		/// Thread Mill Cut Parameters
		/// </summary>
		public ThreadMillCutParams CutParams;

		/// <summary>
		/// Thread Mill Lead In Lead Out Parameters
		/// </summary>
		public ThreadMillLeadInLeadOut LeadInLeadOutParams;

		/// <summary>
		/// Multi passes parameters
		/// </summary>
		public MultiPassesParams MultiPasses;

		/// <summary>
		/// Cutter Comp Params
		/// </summary>
		public CutterCompParams CutterComp;

		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ThreadMillOperation"/> class.
		/// </summary>
		public ThreadMillOperation() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ThreadMillOperation"/> class.
		/// </summary>
		/// <param name="ID">The ID of the operation in the Operation Manager</param>
		internal ThreadMillOperation(int ID) : base(ID)
		{
		}

		#endregion

		#region Internal Methods/Subroutines

		/// <summary>
		/// Loads the defaults for the <see cref="Operation"/>
		/// </summary>
		/// <param name="Op">The operation description of the object</param>
		unsafe internal override void LoadDefaults(operation* Op)
		{
			// Load Cut Params
			this.LoadCutParams(Op);

			// Load Lead In/Lead Out Parameters
			this.LoadLeadInLeadOutParams(Op);

			// Load Multi Passes Parameters
			this.LoadMultiPassesParams(Op);

			// Load Cutter Comp Params
			this.LoadCutterCompParams(Op);

			// The base defaults load after the thread-mill groups, so the base runs last and its
			// writes take effect for any shared data.
			base.LoadDefaults(Op);
		}

		unsafe void LoadCutParams(operation* Op)
		{
			this.CutParams = Op->tm_cut;
		}

		unsafe void LoadLeadInLeadOutParams(operation* Op)
		{
			this.LeadInLeadOutParams = Op->tm_lead;
		}

		unsafe void LoadMultiPassesParams(operation* Op)
		{
			this.MultiPasses = Op->multi_passes;
		}

		unsafe void LoadCutterCompParams(operation* Op)
		{
			this.CutterComp = Op->comp;
		}

		/// <summary>
		/// Writes the thread mill parameters into the operation description
		/// </summary>
		/// <param name="Op">The operation description of the object</param>
		unsafe internal override bool Commit(operation* Op)
		{
			Op->opcode = OpTypeID;
			Op->tm_cut = this.CutParams;
			Op->tm_lead = this.LeadInLeadOutParams;
			Op->multi_passes = this.MultiPasses;
			Op->comp = this.CutterComp;
			return base.Commit(Op);
		}

		#endregion

		#region Public Methods/Functions

		/// <summary>
		/// A method to save the <see cref="Operation"/>.
		/// </summary>
		/// <param name="includePoints">A value that indicates whether drill points should be committed.</param>
		/// <returns>True if operation committed, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Commit([MarshalAs(UnmanagedType.U1)] bool includePoints)
		{
			// includePoints is passed straight to CommitOperation. False saves the operation
			// without its drill points.
			return this.CommitOperation(includePoints);
		}

		/// <summary>
		/// A method to save the <see cref="Operation"/>.
		/// </summary>
		/// <returns>True if the operation was committed, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Commit()
		{
			// Always commit the points with the operation
			return this.CommitOperation(true);
		}

		#endregion
	}

	#endregion
}
