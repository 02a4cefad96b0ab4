using System.IO;
using Dorriria.Nesting.Types;

namespace Dorriria.Nesting
{
    /// <summary>
    /// A sheet section of a nesting file.
    /// </summary>
    public class NestingSheet : NestingSection
    {
        private NestingItem<double> m_Length = new NestingItem<double>(0.0, "Length");
        private NestingItem<double> m_Width = new NestingItem<double>(0.0, "Width");
        private NestingItem<int> m_Quantity = new NestingItem<int>(1, "Quantity");
        private NestingItem<string> m_Material = new NestingItem<string>("", "Material");

        /// <summary>
        /// Constructs a sheet with its default values.
        /// </summary>
        public NestingSheet()
        {
            Members.Add(m_Length);
            Members.Add(m_Width);
            Members.Add(m_Quantity);
            Members.Add(m_Material);
        }

        /// <summary>Gets or sets the length of the sheet.</summary>
        public double Length { get { return m_Length.Data; } set { m_Length.Data = value; } }

        /// <summary>Gets or sets the width of the sheet.</summary>
        public double Width { get { return m_Width.Data; } set { m_Width.Data = value; } }

        /// <summary>Gets or sets the number of sheets.</summary>
        public int Quantity { get { return m_Quantity.Data; } set { m_Quantity.Data = value; } }

        /// <summary>Gets or sets the material of the sheet.</summary>
        public string Material { get { return m_Material.Data; } set { m_Material.Data = value; } }

        /// <summary>
        /// Writes the section header, [SHEET] for the lone sheet (number 0) and [SHEETn] otherwise, and the section.
        /// </summary>
        internal override void Commit(StreamWriter Stream)
        {
            Stream.WriteLine(SectionNumber > 0 ? "[SHEET" + SectionNumber + "]" : "[SHEET]");
            base.Commit(Stream);
        }
    }
}
