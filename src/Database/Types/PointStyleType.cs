namespace Dorriria.Database.Types
{
    /// <summary>
    /// The marker a point geometry object is drawn with.
    /// </summary>
    public enum PointStyleType
    {
        /// <summary>Star.</summary>
        Star = 0,
        /// <summary>Dot.</summary>
        Dot = 1,
        /// <summary>Plus sign.</summary>
        Plus = 2,
        /// <summary>X.</summary>
        X = 3,
        /// <summary>Circle.</summary>
        Circle = 4,
        /// <summary>Square.</summary>
        Square = 5
    }
}
