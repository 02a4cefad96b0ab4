using System;
using System.Runtime.InteropServices;

namespace Dorriria.Database.Types
{
    /// <summary>
    /// A set of filters used in various searches.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct GeometryMask
    {
        /// <summary>
        /// The eight bool fields are stored in this order and back the properties Points through
        /// PMeshes in turn. Because the layout is Sequential, reordering the fields changes the
        /// struct's memory layout.
        /// </summary>
        private bool m_Points;
        private bool m_Lines;
        private bool m_Arcs;
        private bool m_PSplines;
        private bool m_NBSplines;
        private bool m_Surfs;
        private bool m_Solids;
        private bool m_PMeshes;

        /// <summary>
        /// This packs the filters into the flag word passed to the native search. The bits are not
        /// contiguous: there is a gap between 0x08 and 0x80, and others up to 0x100000. For
        /// example, Lines and Surfs together give 0x02 | 0x100 = 0x102.
        /// </summary>
        internal int BitValue()
        {
            // When every filter is off the result is 0, meaning no geometry type is selected.
            int iBitValue = 0x00;

            if (Points)
                iBitValue = iBitValue | 0x01;
            if (Lines)
                iBitValue = iBitValue | 0x02;
            if (Arcs)
                iBitValue = iBitValue | 0x04;
            if (PSplines)
                iBitValue = iBitValue | 0x08;
            // NURBS splines map to 0x80, not to the next bit after 0x08. Changing this value
            // alters what the native search matches.
            if (NBSplines)
                iBitValue = iBitValue | 0x80;
            if (Surfs)
                iBitValue = iBitValue | 0x100;
            // Solids and meshes sit at 0x10000 and 0x100000. With all eight filters on, the value
            // is 0x11018F.
            if (Solids)
                iBitValue = iBitValue | 0x10000;
            if (PMeshes)
                iBitValue = iBitValue | 0x100000;

            return iBitValue;
        }

        /// <summary>
        /// Create a GeometryMask object with the specified filters.
        /// </summary>
        /// <param name="Points">Include Points in filter?</param>
        /// <param name="Lines">Include Lines in filter?</param>
        /// <param name="Arcs">Include Arcs in filter?</param>
        /// <param name="PSplines">Include Parameteric Splines in filter?</param>
        /// <param name="NBSplines">Include NURBS Splines in filter?</param>
        /// <param name="Surfs">Include Surfaces in filter?</param>
        /// <param name="Solids">Include Solids in filter?</param>
        /// <param name="PMeshes">Include Parameteric Meshes in filter?</param>
        public GeometryMask
        (
            [MarshalAs(UnmanagedType.U1)]bool Points,
            [MarshalAs(UnmanagedType.U1)]bool Lines,
            [MarshalAs(UnmanagedType.U1)]bool Arcs,
            [MarshalAs(UnmanagedType.U1)]bool PSplines,
            [MarshalAs(UnmanagedType.U1)]bool NBSplines,
            [MarshalAs(UnmanagedType.U1)]bool Surfs,
            [MarshalAs(UnmanagedType.U1)]bool Solids,
            [MarshalAs(UnmanagedType.U1)]bool PMeshes
        )
            : this()
        {
            // Assigning through the properties writes the private fields. The : this() call zeroes
            // the struct first, which is required before the properties can be used in a struct
            // constructor.
            this.Points = Points;
            this.Lines = Lines;
            this.Arcs = Arcs;
            this.PSplines = PSplines;
            this.NBSplines = NBSplines;
            this.Surfs = Surfs;
            this.Solids = Solids;
            this.PMeshes = PMeshes;
        }

        /// <summary>
        /// Create a GeometryMask object with the same filter settings in all cases.
        /// </summary>
        /// <param name="AllOn">Turn all filters on?</param>
        public GeometryMask([MarshalAs(UnmanagedType.U1)]bool AllOn)
            : this()
        {
            // Every one of the eight filters receives the same value, so
            // GeometryMask(true).BitValue() is 0x11018F and GeometryMask(false).BitValue() is 0.
            this.Points = AllOn;
            this.Lines = AllOn;
            this.Arcs = AllOn;
            this.PSplines = AllOn;
            this.NBSplines = AllOn;
            this.Surfs = AllOn;
            this.Solids = AllOn;
            this.PMeshes = AllOn;
        }

        /// <summary>
        /// Filter points.
        /// </summary>
        public bool Points
        {
            // U1 marshals the bool as a single byte rather than as the default four-byte BOOL. The
            // same applies to every accessor in this struct.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_Points; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_Points = value; }
        }

        /// <summary>
        /// Filter lines.
        /// </summary>
        public bool Lines
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_Lines; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_Lines = value; }
        }

        /// <summary>
        /// Filter arcs.
        /// </summary>
        public bool Arcs
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_Arcs; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_Arcs = value; }
        }

        /// <summary>
        /// Filter parameteric splines.
        /// </summary>
        public bool PSplines
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_PSplines; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_PSplines = value; }
        }

        /// <summary>
        /// Filter NURBS Splines.
        /// </summary>
        public bool NBSplines
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_NBSplines; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_NBSplines = value; }
        }

        /// <summary>
        /// Filter surfaces.
        /// </summary>
        public bool Surfs
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_Surfs; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_Surfs = value; }
        }

        /// <summary>
        /// Filter solids.
        /// </summary>
        public bool Solids
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_Solids; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_Solids = value; }
        }

        /// <summary>
        /// Filter parameteric meshes.
        /// </summary>
        public bool PMeshes
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_PMeshes; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_PMeshes = value; }
        }

        /// <summary>
        /// Compare this object against another GeometryMask for field equivalence.
        /// </summary>
        /// <param name="obj">An object to compare with this object.</param>
        /// <returns>True if all fields of each object are equal.  False if any field of each object is not equal.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Null or an object that is not a GeometryMask is not equal.
            return (obj is GeometryMask && Equals(this,(GeometryMask)obj));
        }

        /// <summary>
        /// Compare two GeometryMasks for field equivalence.
        /// </summary>
        /// <param name="Mask1">A GeometryMask to compare.</param>
        /// <param name="Mask2">A GeometryMask to compare.</param>
        /// <returns>True if all fields of each object are equal.  False if any field of each object is not equal.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Equals(GeometryMask Mask1, GeometryMask Mask2)
        {
            // All eight filters are compared one by one, so two masks are equal exactly when they
            // would produce the same BitValue. GetHashCode is not overridden here, so it comes
            // from ValueType.
            return ((Mask1.Points == Mask2.Points) &&
                    (Mask1.Lines == Mask2.Lines) &&
                    (Mask1.Arcs == Mask2.Arcs) &&
                    (Mask1.PSplines == Mask2.PSplines) &&
                    (Mask1.NBSplines == Mask2.NBSplines) &&
                    (Mask1.Surfs == Mask2.Surfs) &&
                    (Mask1.Solids == Mask2.Solids) &&
                    (Mask1.PMeshes == Mask2.PMeshes));
        }

        /// <summary>
        /// Compare two GeometryMasks for field equivalence.
        /// </summary>
        /// <param name="Mask1">A GeometryMask to compare.</param>
        /// <param name="Mask2">A GeometryMask to compare.</param>
        /// <returns>True if all fields of each object are equal.  False if any field of each object is not equal.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(GeometryMask Mask1, GeometryMask Mask2)
        {
            return GeometryMask.Equals(Mask1,Mask2);
        }

        /// <summary>
        /// Compare two GeometryMasks for field equivalence.
        /// </summary>
        /// <param name="Mask1">A GeometryMask to compare.</param>
        /// <param name="Mask2">A GeometryMask to compare.</param>
        /// <returns>False if all fields of each object are equal.  True if any field of each object is not equal.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(GeometryMask Mask1, GeometryMask Mask2)
        {
            return !(GeometryMask.Equals(Mask1,Mask2));
        }
    }
}
