namespace Dorriria.Database.Types
{
    /// <summary>
    /// The shape of a tool's corner.
    /// </summary>
    public enum ToolRadiusType
    {
        /// <summary>Sharp corner.</summary>
        None = 0,
        /// <summary>Corner radius.</summary>
        Corner = 1,
        /// <summary>Full radius (ball).</summary>
        Full = 2
    }
}
