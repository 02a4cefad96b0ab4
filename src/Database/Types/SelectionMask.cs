using System;
using System.Runtime.InteropServices;

namespace Dorriria.Database.Types
{
    /// <summary>
    /// A set of filters used in various searches.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SelectionMask
    {
        /// <summary>
        /// The three fields back All, Selected and Blanked in that order. Because the layout is
        /// Sequential, their order fixes the memory layout.
        /// </summary>
        private bool m_All;
        private bool m_Selected;
        private bool m_Blanked;

        /// <summary>
        /// This builds the short flag word for selection state. All maps to 0x01, Selected to 0x04
        /// and Blanked to 0x100, so Selected plus Blanked gives 0x104.
        /// </summary>
        internal short BitValue()
        {
            short siBitValue = 0x00;

            // Each OR is computed as an int, so it has to be cast back to short. Every value used
            // fits in 16 bits.
            if (All)
                siBitValue = (short)(siBitValue | Module1.SEL_ALIVE);
            if (Selected)
                siBitValue = (short)(siBitValue | Module1.SEL_SELECTED);
            if (Blanked)
                siBitValue = (short)(siBitValue | Module1.SEL_BLANKED);

            // When no filter is set the result is 0.
            return siBitValue;
        }

        /// <summary>
        /// Create a SelectionMask object with the specified filters.
        /// </summary>
        /// <param name="All">Include geometry with a GraphicsItemDisplayStatus of SmSelect_All?</param>
        /// <param name="Selected">Include geometry with a GraphicsItemDisplayStatus of SmSelect_SELECT?</param>
        /// <param name="Blanked">Include geometry with a GraphicsItemDisplayStatus of SmSelect_BLANK?</param>
        public SelectionMask
        (
            [MarshalAs(UnmanagedType.U1)]bool All,
            [MarshalAs(UnmanagedType.U1)]bool Selected,
            [MarshalAs(UnmanagedType.U1)]bool Blanked
        )
            : this()
        {
            // The : this() call zeroes the fields before the properties are assigned, which C#
            // requires in struct constructors that use properties.
            this.All = All;
            this.Selected = Selected;
            this.Blanked = Blanked;
        }

        /// <summary>
        /// Create a SelectionMask object with the same filter settings in all cases.
        /// </summary>
        /// <param name="AllTypes"></param>
        public SelectionMask([MarshalAs(UnmanagedType.U1)]bool AllTypes)
            : this()
        {
            // Despite the parameter name, only All takes the argument; Selected and Blanked are
            // always false. SelectionMask(true).BitValue() is therefore 0x01.
            this.All = AllTypes;
            this.Selected = false;
            this.Blanked = false;
        }

        /// <summary>
        /// Include geometry with a GraphicsItemDisplayStatus of SmSelect_All?
        /// </summary>
        public bool All
        {
            // U1 marshals the bool as one byte, and the same applies to every accessor in this
            // struct.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_All; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_All = value; }
        }

        /// <summary>
        /// Include geometry with a GraphicsItemDisplayStatus of SmSelect_SELECT?
        /// </summary>
        public bool Selected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_Selected; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_Selected = value; }
        }

        /// <summary>
        /// Include geometry with a GraphicsItemDisplayStatus of SmSelect_BLANK?
        /// </summary>
        public bool Blanked
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_Blanked; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_Blanked = value; }
        }

        /// <summary>
        /// Compare this object against another SelectionMask for field equivalence.
        /// </summary>
        /// <param name="obj">An object to compare with this object.</param>
        /// <returns>True if all fields of each object are equal.  False if any field of each object is not equal.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Null or an object that is not a SelectionMask is not equal.
            return (obj is SelectionMask && Equals(this,(SelectionMask)obj));
        }

        /// <summary>
        /// Compare two SelectionMasks for field equivalence.
        /// </summary>
        /// <param name="Mask1">A SelectionMask to compare.</param>
        /// <param name="Mask2">A SelectionMask to compare.</param>
        /// <returns>True if all fields of each object are equal.  False if any field of each object is not equal.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Equals(SelectionMask Mask1, SelectionMask Mask2)
        {
            // Two masks are equal when all three flags match, which is the same condition as
            // having the same BitValue.
            return ((Mask1.All == Mask2.All) && (Mask1.Selected == Mask2.Selected) && (Mask1.Blanked == Mask2.Blanked));
        }

        /// <summary>
        /// Compare two SelectionMasks for field equivalence.
        /// </summary>
        /// <param name="Mask1">A SelectionMask to compare.</param>
        /// <param name="Mask2">A SelectionMask to compare.</param>
        /// <returns>True if all fields of each object are equal.  False if any field of each object is not equal.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(SelectionMask Mask1, SelectionMask Mask2)
        {
            return SelectionMask.Equals(Mask1,Mask2);
        }

        /// <summary>
        /// Compare two SelectionMasks for field equivalence.
        /// </summary>
        /// <param name="Mask1">A SelectionMask to compare.</param>
        /// <param name="Mask2">A SelectionMask to compare.</param>
        /// <returns>False if all fields of each object are equal.  True if any field of each object is not equal.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(SelectionMask Mask1, SelectionMask Mask2)
        {
            return !(SelectionMask.Equals(Mask1,Mask2));
        }
    }
}
