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
    ///  Defines a Block Drill Operation.
    /// </summary>
    public partial class BlockDrillOperation : DrillBasedOperation
    {
        /// <summary>
        /// The opcode that marks an operation in the database as a block drill.
        /// </summary>
        internal const TP_OPCODE OpTypeID = TP_OPCODE.TP_BLKDRILL_OP;

        /// <summary>
        ///  If the bit is of the turning type, use this to determine how much material to rough remove.
        /// </summary>
        public double RoughAmount;


        /// <summary>
        ///  If the bit is of the turning type, use this to determine how much material to finish remove.
        /// </summary>
        public double FinishAmount;

        /// <summary>
        /// Amount to break through when tapping
        /// </summary>
        public double BreakThrough;

        /// <summary>
        /// Name of the block library.
        /// </summary>
        public string BlockLibraryName;

        /// <summary>
        /// Identification number of the block.
        /// </summary>
        public int BlockIDNumber;

        /// <summary>
        /// Construct a default block drill operation.
        /// </summary>
        public BlockDrillOperation()
            : base()
        {
            // The name is set to an empty string, not left null, so it can always be converted to
            // a native string.
            BlockLibraryName = "";
            BlockIDNumber = 0;
        }

        /// <summary>
        ///  Constructs a block drill operation.
        /// </summary>
        internal BlockDrillOperation(int ID)
            : base(ID)
        {
            // This constructor does not reset BlockIDNumber; it keeps the field default of 0 until
            // loaded.
            BlockLibraryName = "";
        }

        /// <summary>
        ///  Loads the block drill parameters from the operation record.
        /// </summary>
        internal override unsafe void LoadDefaults(operation* Op)
        {
            RoughAmount = Op->blkdrill.rough;
            FinishAmount = Op->blkdrill.finish;
            BreakThrough = Op->blkdrill.brk_thru;
            BlockLibraryName = new string(Op->blkdrill.lib);
            BlockIDNumber = Op->blkdrill.blk_idn;
            base.LoadDefaults(Op);
        }

        /// <summary>
        ///  Writes the block drill parameters into the operation record.
        /// </summary>
        internal override unsafe bool Commit(operation* Op)
        {
            Op->opcode = OpTypeID;
            Op->blkdrill.rough = RoughAmount;
            Op->blkdrill.finish = FinishAmount;
            Op->blkdrill.brk_thru = BreakThrough;
            ConversionUtil.CopyIntoChar(BlockLibraryName, Op->blkdrill.lib, 256);
            Op->blkdrill.blk_idn = BlockIDNumber;
            return base.Commit(Op);
        }

        /// <summary>
        ///  Commits a block drill operation in the Dorriria Operation Manager.
        /// </summary>
        ///
        /// <param name="includePoints">
        /// True if the operation should use the active points in the Dorriria Operation Manager; False
        /// otherwise. Use this if you have passed your point references into the Dorriria point engine.
        /// </param>
        ///
        /// <returns>
        ///  True if the operation was successfully committed in the Dorriria Operation Manager; False
        /// otherwise.
        /// </returns>
        public override bool Commit(bool includePoints)
        {
            // Committing is handled by the drill base class; this class adds no steps of its own.
            return this.CommitOperation(includePoints);
        }
        
        /// <summary>
        ///  Commits a block drill operation in the Dorriria Operation Manager.
        /// </summary>
        ///
        /// <returns>
        ///  True if the operation was successfully committed in the Dorriria Operation Manager; False
        /// otherwise.
        /// </returns>
        public override bool Commit()
        {
            // The parameterless overload always includes the active points.
            return this.CommitOperation(true);
        }
    }
}
