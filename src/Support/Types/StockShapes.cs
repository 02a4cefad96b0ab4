namespace Dorriria.Support.Types
{
    /// <summary>
    /// The shape of a machine group's stock. The value is the host's stock shape code.
    /// </summary>
    public enum StockShapes
    {
        /// <summary>A box from two diagonal points.</summary>
        Rectangle = 0,
        /// <summary>A cylinder.</summary>
        Cylinder = 1,
        /// <summary>A solid or mesh entity.</summary>
        Solid = 2,
        /// <summary>An external STL file.</summary>
        StlFile = 3,
        /// <summary>A 2D profile of lines.</summary>
        Line = 4,
        /// <summary>A 2D profile of arcs.</summary>
        Arc = 5,
        /// <summary>A 2D profile of splines.</summary>
        Spline = 6,
        /// <summary>An envelope generated around the parts.</summary>
        Hull = 7,
        /// <summary>Centered on the stock origin.</summary>
        Centered = 8,
        /// <summary>Containing the parts, placed from its upper left corner.</summary>
        ContainPartsUpLeft = 9
    }
}
