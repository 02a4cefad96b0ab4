using System;
using System.Runtime.InteropServices;

namespace Dorriria.Database.Types
{
    /// <summary>
    /// A set of filters used in various searches.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct GroupSelectionMask
    {
        /// <summary>
        /// The three fields back All, Group and Result in that order. Because the layout is
        /// Sequential, this order fixes the memory layout.
        /// </summary>
        private bool m_All;
        private bool m_Group;
        private bool m_Result;

        /// <summary>
        /// All sets 0x0A, which is the union of the Group bit 0x02 and the Result bit 0x08. As a
        /// result, All alone already yields the same value as Group plus Result.
        /// </summary>
        internal short BitValue()
        {
            short siBitValue = 0x00;

            // Because 0x0A already covers 0x02 and 0x08, once All is set the Group and Result
            // flags no longer change the result.
            if (All)
                siBitValue = (short)(siBitValue | Module1.SEL_GROUP | Module1.SEL_RESULT);
            if (Group)
                siBitValue = (short)(siBitValue | Module1.SEL_GROUP);
            if (Result)
                siBitValue = (short)(siBitValue | Module1.SEL_RESULT);

            // When nothing is set the result is 0. The possible values are 0, 0x02, 0x08 and 0x0A.
            return siBitValue;
        }

        /// <summary>
        /// Create a GroupSelectionMask object with the specified filters.
        /// </summary>
        /// <param name="Group">Include groups in search?</param>
        /// <param name="Result">Include results in search?</param>
        public GroupSelectionMask([MarshalAs(UnmanagedType.U1)]bool Group, [MarshalAs(UnmanagedType.U1)]bool Result)
            : this()
        {
            // All is derived from the other two flags: it is set only when both are, so Group
            // alone gives 0x02, Result alone 0x08 and both 0x0A.
            this.All = Group & Result;
            this.Group = Group;
            this.Result = Result;
        }

        /// <summary>
        /// Create a GroupSelectionMask object with the same filter settings in all cases.
        /// </summary>
        /// <param name="AllTypes"></param>
        public GroupSelectionMask([MarshalAs(UnmanagedType.U1)]bool AllTypes)
            : this()
        {
            // Only All takes the argument; Group and Result are always false.
            // GroupSelectionMask(true).BitValue() is 0x0A.
            this.All = AllTypes;
            this.Group = false;
            this.Result = false;
        }

        /// <summary>
        /// Include geometry with an EntityType of GroupEntityType or ResultEntityType?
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
        /// Include geometry with an EntityType of GroupEntityType?
        /// </summary>
        public bool Group
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_Group; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_Group = value; }
        }

        /// <summary>
        /// Include geometry with an EntityType of ResultEntityType?
        /// </summary>
        public bool Result
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_Result; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_Result = value; }
        }

        /// <summary>
        /// Compare this object against another GroupSelectionMask for field equivalence.
        /// </summary>
        /// <param name="obj">An object to compare with this object.</param>
        /// <returns>True if all fields of each object are equal.  False if any field of each object is not equal.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Null or an object that is not a GroupSelectionMask is not equal.
            return (obj is GroupSelectionMask && Equals(this,(GroupSelectionMask)obj));
        }

        /// <summary>
        /// Compare two GroupSelectionMasks for field equivalence.
        /// </summary>
        /// <param name="Mask1">A GroupSelectionMask to compare.</param>
        /// <param name="Mask2">A GroupSelectionMask to compare.</param>
        /// <returns>True if all fields of each object are equal.  False if any field of each object is not equal.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Equals(GroupSelectionMask Mask1, GroupSelectionMask Mask2)
        {
            // The flags are compared one by one, so two masks can differ here even when they
            // produce the same BitValue. For example, All alone and All with Group both produce
            // 0x0A.
            return ((Mask1.All == Mask2.All) && (Mask1.Group == Mask2.Group) && (Mask1.Result == Mask2.Result));
        }

        /// <summary>
        /// Compare two GroupSelectionMasks for field equivalence.
        /// </summary>
        /// <param name="Mask1">A GroupSelectionMask to compare.</param>
        /// <param name="Mask2">A GroupSelectionMask to compare.</param>
        /// <returns>True if all fields of each object are equal.  False if any field of each object is not equal.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(GroupSelectionMask Mask1, GroupSelectionMask Mask2)
        {
            return GroupSelectionMask.Equals(Mask1,Mask2);
        }

        /// <summary>
        /// Compare two GroupSelectionMasks for field equivalence.
        /// </summary>
        /// <param name="Mask1">A GroupSelectionMask to compare.</param>
        /// <param name="Mask2">A GroupSelectionMask to compare.</param>
        /// <returns>False if all fields of each object are equal.  True if any field of each object is not equal.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(GroupSelectionMask Mask1, GroupSelectionMask Mask2)
        {
            return !(GroupSelectionMask.Equals(Mask1,Mask2));
        }
    }
}
