namespace Dorriria.Database.Types
{
    /// <summary>
    /// The coolant a tool runs with.
    /// </summary>
    public enum CoolantMode
    {
        /// <summary>No coolant.</summary>
        Off = 0,
        /// <summary>Flood coolant.</summary>
        Flood = 1,
        /// <summary>Mist coolant.</summary>
        Mist = 2,
        /// <summary>Coolant through the tool.</summary>
        Tool = 3
    }
}
