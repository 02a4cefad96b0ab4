namespace Dorriria.Support.Types
{
    /// <summary>
    /// Where the stock origin sits on the stock (the corners are those of the stock's top face).
    /// </summary>
    public enum StockOriginPosition
    {
        /// <summary>The centre.</summary>
        OriginCenter = 0,
        /// <summary>The lower left corner.</summary>
        OriginLowerLeft = 1,
        /// <summary>The upper left corner.</summary>
        OriginUpperLeft = 2,
        /// <summary>The lower right corner.</summary>
        OriginLowerRight = 3,
        /// <summary>The upper right corner.</summary>
        OriginUpperRight = 4
    }
}
