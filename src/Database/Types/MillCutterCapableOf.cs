namespace Dorriria.Database.Types
{
    /// <summary>
    /// The cuts a mill tool is fit for.
    /// </summary>
    public enum MillCutterCapableOf
    {
        /// <summary>Roughing cuts.</summary>
        Rough = 0,
        /// <summary>Finishing cuts.</summary>
        Finish = 1,
        /// <summary>Roughing and finishing cuts.</summary>
        Both = 2
    }
}
