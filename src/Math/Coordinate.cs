namespace Dorriria.Math
{
    /// <summary>
    /// Indexes of the coordinates of a point and of the points of a line.
    /// </summary>
    public enum Coordinate
    {
        /// <summary>X coordinate of a point.</summary>
        X = 0,
        /// <summary>Y coordinate of a point.</summary>
        Y = 1,
        /// <summary>Z coordinate of a point.</summary>
        Z = 2,
        /// <summary>First point of a line.</summary>
        First = 0,
        /// <summary>Second point of a line.</summary>
        Second = 1
    }
}
