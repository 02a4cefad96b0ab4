using System.IO;
using Dorriria.Nesting.Types;

namespace Dorriria.Nesting
{
    /// <summary>
    /// A part section of a nesting file.
    /// </summary>
    public class NestingPart : NestingSection
    {
        private NestingItem<string> m_Name = new NestingItem<string>("", "Name");
        private NestingItem<int> m_Quantity = new NestingItem<int>(1, "Quantity");
        private NestingItem<short> m_Priority = new NestingItem<short>(0, "Priority");
        private NestingItem<bool> m_AllowRotate = new NestingItem<bool>(true, "AllowRotate");

        /// <summary>
        /// Constructs a part with its default values.
        /// </summary>
        public NestingPart()
        {
            Members.Add(m_Name);
            Members.Add(m_Quantity);
            Members.Add(m_Priority);
            Members.Add(m_AllowRotate);
        }

        /// <summary>Gets or sets the name of the part.</summary>
        public string Name { get { return m_Name.Data; } set { m_Name.Data = value; } }

        /// <summary>Gets or sets the number of parts to nest.</summary>
        public int Quantity { get { return m_Quantity.Data; } set { m_Quantity.Data = value; } }

        /// <summary>Gets or sets the priority of the part; higher is nested first.</summary>
        public short Priority { get { return m_Priority.Data; } set { m_Priority.Data = value; } }

        /// <summary>Gets or sets whether the part may be rotated.</summary>
        public bool AllowRotate { get { return m_AllowRotate.Data; } set { m_AllowRotate.Data = value; } }

        /// <summary>
        /// Writes the section header [PARTn] and the section.
        /// </summary>
        internal override void Commit(StreamWriter Stream)
        {
            Stream.WriteLine("[PART" + SectionNumber + "]");
            base.Commit(Stream);
        }
    }
}
