using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.Support;

namespace Dorriria.Tools
{
  /// <summary>
  /// The UndefinedTool class is simply a Tool Class who's <see cref="Dorriria.Database.Tool.ToolTypeID">ToolTypeID</see> does not
  /// match up with any of the ToolType enumerators and would be equal to  ToolType.Undefined. Such a tool cannot be an actual tool that 
  /// exists in Dorriria. 
  /// An object of type UndefinedTool should only be used for a Stock on a machine database. Attaching a stock to a Machine DB object is not currently permitted, and will not 
  /// have any effet when posting, or solver use.
  /// Attempts to add UndefinedTools to the tool library will fail.
  /// </summary>
  public sealed class UndefinedTool : Tool
  {
    ///<summary>
    /// Override Tool Constructor will set the ToolType member to Undefined and the Group to 1 Custom.
    /// </summary>
    public UndefinedTool(double Diameter, double CornerRadius, int Number, int LengthOffset, int DiameterOffset, double Length, double FluteLength, double ShoulderLength, string Name) :
      base(Diameter, CornerRadius, Number, LengthOffset, DiameterOffset, Length, FluteLength, ShoulderLength, Name, ToolType.Undefined) { }

    ///<summary>
    /// Override Tool Constructor will set the ToolType member to Undefined and the Group to 1 Custom.
    /// </summary>
    public UndefinedTool() : base(ToolType.Undefined) { }

    ///<summary>
    /// Override Tool Constructor will set the ToolType member to Undefined and the Group to 1 Custom.
    /// </summary>
    internal UndefinedTool(int ID) : base(ID) { }
  }
}
