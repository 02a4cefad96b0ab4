using System;
using System.Runtime.InteropServices;
using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.Support.UI;
using Dorriria.Support.Types;
using Dorriria.Support.Events;
using Dorriria.Support;
using Dorriria.Math;
using Dorriria.IO.Types;
using Dorriria.IO;
using Dorriria.BasicGeometry;
using Dorriria.NETHook;

namespace Dorriria.Support.Types
{
    /// <summary>
    /// Class that represents a Dorriria/CADCAM color
    /// </summary>
    [Obsolete("Please use the Dorriria.Support.Colors class methods.")]
    public partial struct DorririaColor
    {
        /// <summary>
        /// Each channel is kept in the range 0..255 by the property setters.
        /// </summary>
        private int m_red;
        private int m_green;
        private int m_blue;

        /// <summary>
        /// The red color component
        /// </summary>
        public int R
        {
            get { return m_red; }
            set { m_red = ValidRange(value); }
        }

        /// <summary>
        /// The green color component
        /// </summary>
        public int G
        {
            get { return m_green; }
            set { m_green = ValidRange(value); }
        }

        /// <summary>
        /// The blue color component
        /// </summary>
        public int B
        {
            get { return m_blue; }
            set { m_blue = ValidRange(value); }
        }

        /// <summary>
        /// System.Drawing.Color constructor for DorririaColor class.  Use this constructor to convert
        /// a System.Drawing.Color object into a Dorriria color object
        /// </summary>
        /// <param name="color">System.Drawing.Color object</param>
        public DorririaColor(System.Drawing.Color color)
            : this()
        {
            // Assigning through the properties runs the range check, even though System.Drawing
            // channels are already bytes.
            R = color.R;
            G = color.G;
            B = color.B;
        }

        /// <summary>
        /// Return a Dorriria color object from a color number
        /// </summary>
        /// <param name="colorNumber">The color number corresponding to the Dorriria/CADCAM color</param>
        /// <returns>A DorririaColor object corresponding to the specified color number</returns>
        public static DorririaColor GetDorririaColor(int colorNumber)
        {
            // If GetColorRGB fails, its result is ignored and the caller gets whatever is left in
            // the color, starting from 0,0,0.
            DorririaColor color = new DorririaColor();
            GetColorRGB(colorNumber, ref color);
            return color;
        }

        /// <summary>
        /// Return a formatted string of this Dorriria color
        /// </summary>
        /// <returns>A string in the format of DorririaColor: R=..., G=..., B=...</returns>
        public override string ToString()
        {
            return string.Format("DorririaColor: R={0}, G={1}, B={2}", R, G, B);
        }

        /// <summary>
        /// Compare two Dorriria colors and return true if they are equal
        /// </summary>
        /// <param name="color1">First color in comparison</param>
        /// <param name="color2">Second color in comparison</param>
        /// <returns>True if the colors are equal, false if they are not</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Equals(DorririaColor color1, DorririaColor color2)
        {
            // Only the three channels are compared.
            return color1.R == color2.R && color1.G == color2.G && color1.B == color2.B;
        }

        /// <summary>
        /// Compare this Dorriria color and an object and return true if they are equal
        /// </summary>
        /// <param name="obj">Object in comparison</param>
        /// <returns>True if the colors are equal, false if they are not</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Null or an object that is not a DorririaColor is not equal.
            return obj is DorririaColor && DorririaColor.Equals(this, (DorririaColor)obj);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(DorririaColor color1, DorririaColor color2)
        {
            return DorririaColor.Equals(color1, color2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(DorririaColor color1, DorririaColor color2)
        {
            return !DorririaColor.Equals(color1, color2);
        }

        /// <summary>
        /// Fills the color with the red, green and blue of a Dorriria color number.
        /// </summary>
        /// <returns>false when the number is not a Dorriria color.</returns>
        private static unsafe bool GetColorRGB(int colorNumber, ref DorririaColor color)
        {
            int* rgb = stackalloc int[3];
            bool success = Module1.GetPaletteColor(colorNumber, rgb);
            if (success)
            {
                color.R = rgb[0];
                color.G = rgb[1];
                color.B = rgb[2];
            }
            return success;
        }

        /// <summary>
        /// Clamps instead of throwing. For example, -5 becomes 0 and 300 becomes 255.
        /// </summary>
        private int ValidRange(int value)
        {
            if (value < 0)
            {
                value = 0;
            }
            else if (value > 255)
            {
                value = 255;
            }
            return value;
        }
    }
}
