namespace Dorriria.Database.Types
{
    /// <summary>
    /// The line style of a geometry object.
    /// </summary>
    public enum LineStyleType
    {
        /// <summary>Solid line.</summary>
        Solid = 0,
        /// <summary>Hidden (dashed) line.</summary>
        Hidden = 1,
        /// <summary>Center line.</summary>
        Center = 2,
        /// <summary>Phantom line.</summary>
        Phantom = 3,
        /// <summary>Zigzag line.</summary>
        Zigzag = 4
    }
}
