namespace Dorriria.Support.Types
{
    /// <summary>
    /// The axis a cylindrical stock lies along.
    /// </summary>
    public enum CylindricalAxis
    {
        /// <summary>The X axis.</summary>
        X = 0,
        /// <summary>The Y axis.</summary>
        Y = 1,
        /// <summary>The Z axis.</summary>
        Z = 2
    }
}
