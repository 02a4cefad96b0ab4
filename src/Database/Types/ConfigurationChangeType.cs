namespace Dorriria.Database.Types
{
    /// <summary>
    /// How the host changes to the other units' configuration. The value is the host's change code.
    /// </summary>
    public enum ConfigurationChangeType : short
    {
        /// <summary>Values keep their numbers in the new units.</summary>
        KeepValues = 0,
        /// <summary>Values are converted to the new units.</summary>
        ConvertValues = 1
    }
}
