using Dorriria.App;
using Dorriria.Database;
using Dorriria.IO;
using Dorriria.Operations.Types;
using Dorriria.Support;
using System;
using System.Runtime.InteropServices;

namespace Dorriria.Operations
{
	#region SlotMillCutParams

	/// <summary>
	/// This structure contains the Cut parameters for a Slot Milling <see cref="Operation"/>
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SlotMillCutParams
	{
		/// <summary>
		/// Arc sweep angle of arc to arc tangent entry/exit in degrees
		/// </summary>
		private double ArcSweep;

		/// <summary>
		/// Perpendicular entry
		/// </summary>
		/// <remarks>
		/// True = Perpendicular, False = Smooth
		/// </remarks>
		[MarshalAs(UnmanagedType.U1)]
		private bool PerpendicularEntryExit;

		/// <summary>
		///Size of Overlay distance in inches or millimetres
		/// </summary>
		private double OverlapDistance;

		/// <summary>
		/// Leave stock parameters
		/// </summary>
		public LeaveStockParams LeaveStock;

		#region Public Interface

		/// <summary>
		/// Overrides the equality operator
		/// </summary>
		/// <param name="obj">The object to be compared</param>
		/// <returns>Returns true if the two objects are equal, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			// Null or an object that is not a SlotMillCutParams is not equal.
			return obj is SlotMillCutParams && (SlotMillCutParams)obj == this;
		}

		/// <summary>
		/// Method to test to determine if two <see cref="SlotMillCutParams"/> objects are equal
		/// </summary>
		/// <param name="item1">The first object to be compared</param>
		/// <param name="item2">The second object to be compared</param>
		/// <returns>True if both objects are the same, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Equals(SlotMillCutParams item1, SlotMillCutParams item2)
		{
			// Doubles are compared within SettingsManager.SystemTolerance rather than exactly, so
			// two values that differ by less than the tolerance count as equal. This makes
			// equality non-transitive: a~b and b~c do not imply a~c.
			bool result = false;

			// The arc sweep and the overlap use the tolerance. The entry flag and LeaveStock are
			// compared exactly; LeaveStock goes through its own == operator.
			if (System.Math.Abs(item1.EntryExitArcSweep - item2.EntryExitArcSweep) < SettingsManager.SystemTolerance &&
				item1.PerpindicularEntry == item2.PerpindicularEntry &&
				System.Math.Abs(item1.Overlap - item2.Overlap) < SettingsManager.SystemTolerance &&
				item1.LeaveStock == item2.LeaveStock)
			{
				result = true;
			};

			return result;
		}

		/// <summary>
		/// Overloads the equality operator that test two <see cref="SlotMillCutParams"/> for equality
		/// </summary>
		/// <param name="item1">The first object to be compared</param>
		/// <param name="item2">The second object to be compared</param>
		/// <returns>True if both objects are the same, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(SlotMillCutParams item1, SlotMillCutParams item2)
		{
			// Both operators route through the static Equals, so changing the field list there
			// updates ==, != and Equals(object) together.
			return Equals(item1, item2);
		}

		/// <summary>
		/// Overloads the inequality operator that test two <see cref="SlotMillCutParams"/> for inequality
		/// </summary>
		/// <param name="item1">The first object to be compared</param>
		/// <param name="item2">The second object to be compared</param>
		/// <returns>True if both objects are not the same, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(SlotMillCutParams item1, SlotMillCutParams item2)
		{
			// Defined as the exact negation of Equals, so the pair never disagrees.
			return !Equals(item1, item2);
		}

		/// <summary>
		/// Gets and sets the arc sweep angle of arc to arc tangent entry/exit in degrees
		/// </summary>
		public double EntryExitArcSweep
		{
			get
			{
				// The backing field is private and sequentially laid out so the struct marshals
				// field-for-field. The public property only renames it.
				return this.ArcSweep;
			}

			set
			{
				this.ArcSweep = value;
			}
		}

		/// <summary>
		/// Gets and sets a value wether the the Entry and Exit values are perpendicular or Smooth
		/// </summary>
		public bool PerpindicularEntry
		{
			// U1 marshals the bool as one byte, matching the one-byte field in the native layout.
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
		/// Gets and sets the Size of Overlay distance in inches or millimetres
		/// </summary>
		public double Overlap
		{
			get
			{
				return this.OverlapDistance;
			}

			set
			{
				this.OverlapDistance = value;
			}
		}

		#endregion
	}

	#endregion

	#region SlotMillRoughFinishParams

	/// <summary>
	/// This structure contains the Rough and Finish parameters for a slot milling <see cref="Operation"/>
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SlotMillRoughFinishParams
	{
		/// <summary>
		/// Indicates if ramping inside the pocket is allowed
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		private bool RampEntry;

		/// <summary>
		/// Output helix entry moves
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		private bool OutputHelixes;

		/// <summary>
		/// Plunge angle of the tool
		/// </summary>
		private double ToolPlungeAngle;

		/// <summary>
		/// Helix tolerance setting
		/// </summary>
		private double HelixTol;

		/// <summary>
		/// Step over distance
		/// </summary>
		private double StepOverDistance;

		/// <summary>
		/// Number of Finish passes
		/// </summary>
		private short NumberOfPass;

		/// <summary>
		/// Finish pass spacing
		/// </summary>
		private double SpacingOfFinishPass;

		/// <summary>
		/// Keep tool down
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		private bool KeepTheToolDown;

		#region Public Interface

		/// <summary>
		/// Overrides the equality operator
		/// </summary>
		/// <param name="obj">The object to be compared</param>
		/// <returns>Return true if the two objects are equal, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			// Null or an object of any other type is not equal.
			return obj is SlotMillRoughFinishParams && (SlotMillRoughFinishParams)obj == this;
		}

		/// <summary>
		/// Method to test to determine if two <see cref="SlotMillRoughFinishParams"/> objects are equal
		/// </summary>
		/// <param name="item1">The first object to be compared</param>
		/// <param name="item2">The second object to be compared</param>
		/// <returns>True if both objects are the same, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Equals(SlotMillRoughFinishParams item1, SlotMillRoughFinishParams item2)
		{
			// All five doubles use the system tolerance. The three bools and the short pass count
			// must match exactly.
			bool result = false;

			// Every field of the struct takes part, so any new field needs a matching clause here
			// or two differing values will compare equal.
			if (item1.RampEntryEnabled == item2.RampEntryEnabled &&
				item1.OutputHelixesAsArcs == item2.OutputHelixesAsArcs &&
				System.Math.Abs(item1.PlungeAngle - item2.PlungeAngle) < SettingsManager.SystemTolerance &&
				System.Math.Abs(item1.HelixTolerance - item2.HelixTolerance) < SettingsManager.SystemTolerance &&
				System.Math.Abs(item1.StepOver - item2.StepOver) < SettingsManager.SystemTolerance &&
				item1.FinishPassesNumber == item2.FinishPassesNumber &&
				System.Math.Abs(item1.FinishPassSpacing - item2.FinishPassSpacing) < SettingsManager.SystemTolerance &&
				item1.KeepToolDown == item2.KeepToolDown)
			{
				result = true;
			};

			return result;
		}

		/// <summary>
		/// Overloads the equality operator that tests if two <see cref="SlotMillRoughFinishParams"/> are equal
		/// </summary>
		/// <param name="item1">The first object to be compared</param>
		/// <param name="item2">The second object to be compared</param>
		/// <returns>True if both objects are the same, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(SlotMillRoughFinishParams item1, SlotMillRoughFinishParams item2)
		{
			return Equals(item1, item2);
		}

		/// <summary>
		/// Overloads the inequality operator that tests if two <see cref="SlotMillRoughFinishParams"/> are equal   
		/// </summary>
		/// <param name="item1">The first object to be compared</param>
		/// <param name="item2">The second object to be compared</param>
		/// <returns>True if both objects are not the same, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(SlotMillRoughFinishParams item1, SlotMillRoughFinishParams item2)
		{
			return !Equals(item1, item2);
		}

		/// <summary>
		/// Gets and sets a value indicating weather ramping is allowed in the slot
		/// </summary>
		public bool RampEntryEnabled
		{
			// One-byte marshalling here matches the U1 fields.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.RampEntry;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.RampEntry = value;
			}
		}

		/// <summary>
		/// Gets and sets a value indicating whether helixes are output as arcs
		/// </summary>
		public bool OutputHelixesAsArcs
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.OutputHelixes;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.OutputHelixes = value;
			}
		}

		/// <summary>
		/// Gets and sets the plunge angle of the tool
		/// </summary>
		public double PlungeAngle
		{
			get
			{
				return this.ToolPlungeAngle;
			}

			set
			{
				this.ToolPlungeAngle = value;
			}
		}

		/// <summary>
		/// Gets and sets a value for helix tolerance setting
		/// </summary>
		public double HelixTolerance
		{
			get
			{
				return this.HelixTol;
			}

			set
			{
				this.HelixTol = value;
			}
		}

		/// <summary>
		/// Gets and sets a value for the overlap distance as a fraction of the tool diameter
		/// </summary>
		public double StepOver
		{
			get
			{
				return this.StepOverDistance;
			}

			set
			{
				this.StepOverDistance = value;
			}
		}

		/// <summary>
		/// Gets and sets the number of finish passes
		/// </summary>
		public short FinishPassesNumber
		{
			get
			{
				// A short, so the count is limited to 32767. It is compared exactly, not by
				// tolerance.
				return this.NumberOfPass;
			}

			set
			{
				this.NumberOfPass = value;
			}
		}

		/// <summary>
		/// Gets and sets the spacing of the finish pass
		/// </summary>
		public double FinishPassSpacing
		{
			get
			{
				return this.SpacingOfFinishPass;
			}

			set
			{
				this.SpacingOfFinishPass = value;
			}
		}

		/// <summary>
		/// Keep the tool down
		/// </summary>
		public bool KeepToolDown
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.KeepTheToolDown;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.KeepTheToolDown = value;
			}
		}

		#endregion
	}

	#endregion

	#region SlotMillOperation

	/// <summary>
	/// A Slot Milling <see cref="Operation"/> that is used to describe how geometry is machined.
	/// </summary>
	public partial class SlotMillOperation : ChainBasedOperation
	{
		/// <summary>
		/// Operation type identifier
		/// </summary>
		internal const TP_OPCODE OpTypeID = TP_OPCODE.TP_SLOT_MILL;

		#region Public Fields

		/// <summary>
		/// Slot Mill Cut Parameters
		/// </summary>
		public SlotMillCutParams CutParams;

		/// <summary>
		/// Slot Mill Rough or Finish Parameters
		/// </summary>
		public SlotMillRoughFinishParams RoughFinish;

		/// <summary>
		/// CutterCompParams Structure
		/// </summary>
		public CutterCompParams CutterComp;

		/// <summary>
		/// DepthCutsParams Structure
		/// </summary>
		public DepthCutsParams DepthCuts;

		/// <summary>
		/// BreakThroughParams structure
		/// </summary>
		public BreakThroughParams BreakThrough;

		/// <summary>
		/// ToleranceParams Structure which contains distribution parameters
		/// </summary>
		public ToleranceParams ToleranceDistribution;

		/// <summary>
		/// ArcFilterParams structure
		/// </summary>
		public ArcFilterParams ArcFilter;

        /// <summary>
        /// SmoothingParams structure
        /// </summary>
        public SmoothingParams Smoothing;

		#endregion

		#region Internal Methods/Subrtoutines

		/// <summary>
		/// Loads the defaults for the object
		/// </summary>
		/// <param name="Op">The operation description of the object</param>
		unsafe internal override void LoadDefaults(operation* Op)
		{
			// Load Cut Params
			this.LoadCutParams(Op);

			// Load Cutter Comp Params
			this.LoadCutterCompParams(Op);

			// Load Rough or Finish
			this.LoadRoughFinishParams(Op);

			// Load Depth Cuts settings
			this.LoadDepthCutSettings(Op);

			// Load Break through Settings
			this.LoadBreakThroughSettings(Op);

			// Load Tolerance Distribution Settings
			this.LoadToleranceDistributionParams(Op);

			// Load Arc Filter params
			this.LoadArcFilterParams(Op);

            // Load Smoothing params
            this.LoadSmoothingParams(Op);

			// The base defaults load after every slot-specific group. Moving this call changes
			// which values are written last when both touch the same data.
			base.LoadDefaults(Op);
		}

		unsafe void LoadCutParams(operation* Op)
		{
			this.CutParams = Op->sm_cut;
		}

		unsafe void LoadCutterCompParams(operation* Op)
		{
			this.CutterComp = Op->comp;
		}

		unsafe void LoadRoughFinishParams(operation* Op)
		{
			this.RoughFinish = Op->sm_rough_finish;
		}

		unsafe void LoadDepthCutSettings(operation* Op)
		{
			this.DepthCuts = Op->depth_cuts;
		}

		unsafe void LoadBreakThroughSettings(operation* Op)
		{
			this.BreakThrough = Op->brk_thru;
		}

		unsafe void LoadToleranceDistributionParams(operation* Op)
		{
			this.ToleranceDistribution = Op->tolerance;
		}

		unsafe void LoadArcFilterParams(operation* Op)
		{
			this.ArcFilter = Op->arc_filter;
		}

		unsafe void LoadSmoothingParams(operation* Op)
		{
			this.Smoothing = Op->smoothing;
		}

		/// <summary>
		/// Writes the slot mill parameters into the operation description
		/// </summary>
		/// <param name="Op">The operation description of the object</param>
		unsafe internal override bool Commit(operation* Op)
		{
			Op->opcode = OpTypeID;
			Op->sm_cut = this.CutParams;
			Op->comp = this.CutterComp;
			Op->sm_rough_finish = this.RoughFinish;
			Op->depth_cuts = this.DepthCuts;
			Op->brk_thru = this.BreakThrough;
			Op->tolerance = this.ToleranceDistribution;
			Op->arc_filter = this.ArcFilter;
			Op->smoothing = this.Smoothing;
			return base.Commit(Op);
		}

		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="SlotMillOperation"/> class.
		/// </summary>
		public SlotMillOperation() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SlotMillOperation"/> class.
		/// </summary>
		/// <param name="ID">The ID of the operation in the Operation Manager</param>
		internal SlotMillOperation(int ID) : base(ID)
		{
		}

		#endregion

		#region Public Methods/Functions

		/// <summary>
		/// A method to save the <see cref="Operation"/>.
		/// </summary>
		/// <param name="includeChains">A value that indicates whether chain data should be committed.</param>
		/// <returns>True if the operation were to commit, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Commit([MarshalAs(UnmanagedType.U1)] bool includeChains)
		{
			// Both overloads delegate to CommitOperation. Only this one lets the caller skip
			// committing chain data.
			return this.CommitOperation(includeChains);
		}

		/// <summary>
		/// A method to save the <see cref="Operation"/> with the chains.
		/// </summary>
		/// <returns>True if the operation were to commit, false otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Commit()
		{
			// The parameterless form always includes chains.
			return this.CommitOperation(true);
		}

		/// <summary>
		/// Replaces the existing chain data with a new set of chain data
		/// </summary>
		/// <param name="NewChainArray">A valid Dorriria chain array</param>
		public override void SetChainArray(Chain[] NewChainArray)
		{
			// A null array clears the stored chains directly and skips the base call and the 2D
			// check.
			if (NewChainArray == null)
			{
				this.m_Chains = null;
			}
			else
			{
				// The array is passed to ChainManager.IsChainArray2D before the base stores it, so
				// the check sees the array as the caller gave it. Chains that are not 2D are not
				// stored, and the operation keeps the chains it had.
				if (ChainManager.IsChainArray2D(NewChainArray))
				{
					// Set the chain data
					base.SetChainArray(NewChainArray);
				}
			}
		}

		#endregion
    }

	#endregion

}
