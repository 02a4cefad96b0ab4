using Dorriria.Database;
using Dorriria.Support;
using Dorriria.Math;
using Dorriria.IO;
using Dorriria.Tools;
using Dorriria.Nesting.Types;
using Dorriria.Database.Types;
using Dorriria.NETHook.ResourceStrings;

namespace Dorriria.Operations
{
    /// <summary>
    ///  Defines a Drill Operation.
    /// </summary>
    public partial class DrillOperation : DrillBasedOperation
    {
        /// <summary>
        /// The opcode that marks an operation in the database as a standard drill.
        /// </summary>
        internal const TP_OPCODE OpTypeID = TP_OPCODE.TP_DRILL_OP;

        /// <summary>
        ///  Defines a Drill Operation.
        /// </summary>
        public DrillOperation()
            : base()
        {
        }

        /// <summary>
        ///  Constructs a drill operation.
        /// </summary>
        internal DrillOperation(int ID)
            : base(ID)
        {
        }

        /// <summary>
        ///  Loads the drilling parameters from the operation record.
        /// </summary>
        internal override unsafe void LoadDefaults(operation* Op)
        {
            m_Peck1 = Op->drill.peck1;
            m_Peck2 = Op->drill.peck2;
            m_PeckClearance = Op->drill.peck_clr;
            m_ChipBreak = Op->drill.chip_brk;
            m_Dwell = Op->drill.dwell;
            m_ShiftDistance = Op->drill.shift;
            m_BreakThrough = Op->drill.brk_thru;
            CustomParameters = new DrillCustomParameters();
            for (int i = 0; i < 10; ++i)
                CustomParameters[i] = Op->drill.custom[i];
            m_UseCustomParameters = Op->drill.use_custom != 0;
            m_DrillTipAdjustment = Op->drill.tip_adjust != 0;
            base.LoadDefaults(Op);
        }

        /// <summary>
        ///  Writes the drilling parameters into the operation record.
        /// </summary>
        internal override unsafe bool Commit(operation* Op)
        {
            Op->opcode = OpTypeID;
            Op->drill.peck1 = m_Peck1;
            Op->drill.peck2 = m_Peck2;
            Op->drill.peck_clr = m_PeckClearance;
            Op->drill.chip_brk = m_ChipBreak;
            Op->drill.dwell = m_Dwell;
            Op->drill.shift = m_ShiftDistance;
            Op->drill.brk_thru = m_BreakThrough;
            for (int i = 0; i < 10; ++i)
                Op->drill.custom[i] = CustomParameters[i];
            Op->drill.use_custom = (byte)(m_UseCustomParameters ? 1 : 0);
            Op->drill.tip_adjust = (byte)(m_DrillTipAdjustment ? 1 : 0);
            return base.Commit(Op);
        }

        /// <summary>
        ///  Takes the tool's feeds, speeds and drill cycle values.
        /// </summary>
        internal override unsafe void ToolSettingsFrom(tp_tool* Tl, operation* Op)
        {
            m_Peck1 = Tl->peck1;
            m_Peck2 = Tl->peck2;
            m_PeckClearance = Tl->peck_clear;
            m_ChipBreak = Tl->chip_break;
            m_Dwell = Tl->dwell;
            m_ShiftDistance = Tl->fine_bore_shift;
            base.ToolSettingsFrom(Tl, Op);
        }
        
        /// <summary>
        ///  Commits a drill operation in the Dorriria Operation Manager. If
        /// Drill Tip Adjustment is on in the library file, use the Z of the points
        /// in the manager, otherwise calculate the drill tip and adjust the z downwards.
        /// </summary>
        ///
        /// <param name="includePoints">
        /// True if the operation should use the active points in the Dorriria Operation Manager; False
        /// otherwise. Use this if you have passed your point references into the Dorriria point engine.
        /// </param>
        ///
        /// <returns>
        ///  True if the operation was successfully committed in the Dorriria Operation Manager; False
        /// otherwise. If Drill Tip Adjust is off need a tool defined for calc.
        /// </returns>
        public override bool Commit(bool includePoints)
        {
            // Any tip-adjustment handling described in the summary is done by the shared
            // CommitOperation, not here.
            return this.CommitOperation(includePoints);
        }
        
        /// <summary>
        ///  Commits a drill operation in the Dorriria Operation Manager. If
        /// Drill Tip Adjustment on in the library file, use the Z of the points
        /// in the manager, otherwise calculate the drill tip and adjust the z downwards
        /// </summary>
        ///
        /// <returns>
        ///  True if the operation was successfully committed in the Dorriria Operation Manager; False
        /// otherwise. If Drill Tip Adjust is off need a tool defined for calc.
        /// </returns>
        public override bool Commit()
        {
            // Always commits with the active points included.
            return this.CommitOperation(true);
        }

        /// <summary>
        /// Gets and sets the first peck location.
        /// </summary>
        public double Peck1
        {
            get
            {
                return m_Peck1;
            }

            set
            {
                m_Peck1 = value;
            }
        }

        /// <summary>
        /// Gets and sets the second peck location.
        /// </summary>
        public double Peck2
        {
            get
            {
                return m_Peck2;
            }

            set
            {
                m_Peck2 = value;
            }
        }

        /// <summary>
        /// Gets and sets the second peck clearance.
        /// </summary>
        public double PeckClearance
        {
            get
            {
                return m_PeckClearance;
            }

            set
            {
                m_PeckClearance = value;
            }
        }

        /// <summary>
        /// Gets and sets the chip break location.
        /// </summary>
        public double ChipBreak
        {
            get
            {
                return m_ChipBreak;
            }

            set
            {
                m_ChipBreak = value;
            }
        }

        /// <summary>
        /// Gets and sets the dwell parameter.
        /// </summary>
        public double Dwell
        {
            get
            {
                return m_Dwell;
            }

            set
            {
                m_Dwell = value;
            }
        }

        /// <summary>
        /// Gets and sets the shift distance parameter.
        /// </summary>
        public double ShiftDistance
        {
            get
            {
                return m_ShiftDistance;
            }

            set
            {
                m_ShiftDistance = value;
            }
        }

        /// <summary>
        /// Gets and sets the break through parameter.
        /// </summary>
        public double BreakThrough
        {
            get
            {
                return m_BreakThrough;
            }

            set
            {
                m_BreakThrough = value;
            }
        }

        /// <summary>
        /// Custom parameters for drilling cycles.
        /// </summary>
        public DrillCustomParameters CustomParameters;

        /// <summary>
        /// Turns on using the drilling custom parameters.
        /// </summary>
        public bool UseCustomParameters
        {
            get
            {
                    return m_UseCustomParameters;
            }

            set
            {
                    m_UseCustomParameters = value;
            }
        }

        /// <summary>
        /// These plain fields back the drilling properties above; none of the setters checks the
        /// range of the value.
        /// </summary>
        private double m_Peck1, m_Peck2, m_PeckClearance,
         m_ChipBreak, m_Dwell, m_ShiftDistance, m_BreakThrough;
        private bool m_DrillTipAdjustment, m_UseCustomParameters;
    }
}
