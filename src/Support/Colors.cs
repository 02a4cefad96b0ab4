namespace Dorriria.Support
{
    /// <summary>
    /// A class with color methods and color IDs.
    /// </summary>
    public sealed class Colors
    {
        /// <summary>
        /// A class cannot be instantiated.
        /// </summary>
        private Colors() { }

        /// <summary>
        /// Gets the host's color index for a color ID.
        /// </summary>
        internal static int GetColorIndex(ColorId id)
        {
            return Module1.get_color_index((int)id);
        }

        /// <summary>
        /// Sets the host's color index for a color ID.
        /// </summary>
        internal static void SetColorIndex(ColorId id, byte index)
        {
            Module1.set_color_index((int)id, index);
        }

        /// <summary>
        /// Enumerated type representing general Dorriria colors.
        /// </summary>
        public enum ColorId
        {
            /// <summary>
            /// Color used to denote wireframe entities.
            /// </summary>
            Wireframe,
            /// <summary>
            /// Color used to denote the front of surface entities.
            /// </summary>
            SurfaceFront,
            /// <summary>
            /// Color used to denote the edge of surface entities.
            /// </summary>
            SurfaceEdge,
            /// <summary>
            /// Color used to denote solid entities.
            /// </summary>
            Solid,
            /// <summary>
            /// Background display color.
            /// </summary>
            Background,
            /// <summary>
            /// The secondary background color for gradient backgrounds.
            /// </summary>
            BackgroundGradientEnd,
            /// <summary>
            /// Color used to denote group fields.
            /// </summary>
            Group,
            /// <summary>
            /// Color used to denote result fields.
            /// </summary>
            Result,
            /// <summary>
            /// Color to display items as selected.
            /// </summary>
            Select,
            /// <summary>
            /// Color to display live entities.
            /// </summary>
            LiveEntity,
            /// <summary>
            /// Color to display coordinate axis.
            /// </summary>
            Axis
        }
    }
}
