using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.Support.UI;
using Dorriria.IO.Types;
using Dorriria.Support;
using Dorriria.Math;
using Dorriria.IO;
using Dorriria.BasicGeometry;
using Dorriria.NETHook;
using Dorriria.Tools;

namespace Dorriria.Tools
{
    /// <summary>
    /// The ReamerTool copy and constructors
    /// </summary>
    public sealed class ReamerTool : Tool
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Diameter">Tool diameter</param>
        /// <param name="CornerRadius">Tool corner radius</param>
        /// <param name="Number">Tool number</param>
        /// <param name="LengthOffset">Tool length offset</param>
        /// <param name="DiameterOffset">Tool diameter offset</param>
        /// <param name="Length">Tool length, overall</param>
        /// <param name="FluteLength">Tool flute length, overall</param>
        /// <param name="ShoulderLength">Tool shoulder length, overall</param>
        /// <param name="Name">Tool name</param>
        /// <returns>A ReamerTool object</returns>
        public ReamerTool(double Diameter, double CornerRadius, int Number, int LengthOffset, int DiameterOffset, double Length, double FluteLength, double ShoulderLength, string Name)
            :base(Diameter, CornerRadius, Number, LengthOffset, DiameterOffset, Length, FluteLength, ShoulderLength, Name, ToolType.Reamer)
        { }
        
        /// <summary>
        /// Constructor for a default ReamerTool
        /// </summary>
        /// <returns>A default ReamerTool</returns>
        public ReamerTool() 
            : base(ToolType.Reamer)
        { }
        
        /// <summary>
        /// Internal constructor that wraps an existing tool by its ID, unlike the public ones,
        /// which define a new tool of this type.
        /// </summary>
        internal ReamerTool(int ID) 
            : base(ID)
        { }
    }
}
