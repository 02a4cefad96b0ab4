namespace Dorriria.Database.Types
{
    /// <summary>
    /// The cycle a drill tool runs by default.
    /// </summary>
    public enum DrillCycleType
    {
        /// <summary>Plain drilling.</summary>
        Drill = 0,
        /// <summary>Peck drilling.</summary>
        Peck = 1,
        /// <summary>Chip break drilling.</summary>
        ChipBreak = 2,
        /// <summary>Tapping.</summary>
        Tap = 3,
        /// <summary>Boring.</summary>
        Bore = 4,
        /// <summary>Fine boring with a shift.</summary>
        FineBore = 5
    }
}
