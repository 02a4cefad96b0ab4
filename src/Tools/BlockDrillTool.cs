using Dorriria.IO;
using Dorriria.Math;
using Dorriria.Database;
using Dorriria.Database.Types;

namespace Dorriria.Tools
    {
    /// <summary>
    ///  This class is used for block drills.
    /// </summary>
    public sealed class BlockDrillTool : Tool
    {
        /// <summary>
        ///  Constructs a block drill tool with the specified properties.
        /// </summary>
        /// <param name="Diameter">
        ///  The diameter of the tool.
        /// </param>
        /// <param name="CornerRadius">
        ///  The corner radius of the tool.
        /// </param>
        /// <param name="Number">
        ///  The number of the tool.
        /// </param>
        /// <param name="LengthOffset">
        ///  The length offset of the tool.
        /// </param>
        /// <param name="DiameterOffset">
        ///  The diameter offset of the tool.
        /// </param>
        /// <param name="Length">
        ///  The length of the body of the tool.
        /// </param>
        /// <param name="FluteLength">
        ///  The length of the flute, or cutting surface, of the tool.
        /// </param>
        /// <param name="ShoulderLength">
        ///  The shoulder length of the tool.
        /// </param>
        /// <param name="Name">
        ///  The name of the tool.
        /// </param>
        public BlockDrillTool(
            double Diameter,
            double CornerRadius,
            int Number,
            int LengthOffset,
            int DiameterOffset,
            double Length,
            double FluteLength,
            double ShoulderLength,
            string Name)
            : base(
                Diameter, CornerRadius, Number, LengthOffset, DiameterOffset,
                Length, FluteLength, ShoulderLength, Name, ToolType.BlockDrill)
        {
        }

        /// <summary>
        ///  Constructs a default block drill tool.
        /// </summary>
        public BlockDrillTool(): base(ToolType.BlockDrill)
        {
        }

        /// <summary>
        ///  Constructs a block drill tool with the specified ID.
        /// </summary>
        /// <param name="ID">
        ///  The ID of the tool.
        /// </param>
        internal BlockDrillTool(int ID)
            : base(ID)
        {
        }
    }
}
