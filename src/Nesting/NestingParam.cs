using System.IO;
using Dorriria.Nesting.Types;

namespace Dorriria.Nesting
{
    /// <summary>
    /// The parameter section of a nesting file.
    /// </summary>
    public class NestingParam : NestingSection
    {
        private NestingItem<double> m_PartSpacing = new NestingItem<double>(0.0, "PartSpacing");
        private NestingItem<double> m_SheetMargin = new NestingItem<double>(0.0, "SheetMargin");
        private NestingItem<short> m_RotationSteps = new NestingItem<short>(4, "RotationSteps");
        private NestingItem<bool> m_AllowMirror = new NestingItem<bool>(false, "AllowMirror");
        private NestingItem<string> m_Units = new NestingItem<string>("inch", "Units");

        /// <summary>
        /// Constructs the parameter section with its default values.
        /// </summary>
        public NestingParam()
        {
            Members.Add(m_PartSpacing);
            Members.Add(m_SheetMargin);
            Members.Add(m_RotationSteps);
            Members.Add(m_AllowMirror);
            Members.Add(m_Units);
        }

        /// <summary>Gets or sets the distance kept between parts.</summary>
        public double PartSpacing { get { return m_PartSpacing.Data; } set { m_PartSpacing.Data = value; } }

        /// <summary>Gets or sets the distance kept from the sheet edges.</summary>
        public double SheetMargin { get { return m_SheetMargin.Data; } set { m_SheetMargin.Data = value; } }

        /// <summary>Gets or sets the number of rotation steps tried for each part.</summary>
        public short RotationSteps { get { return m_RotationSteps.Data; } set { m_RotationSteps.Data = value; } }

        /// <summary>Gets or sets whether parts may be mirrored.</summary>
        public bool AllowMirror { get { return m_AllowMirror.Data; } set { m_AllowMirror.Data = value; } }

        /// <summary>Gets or sets the units of the file.</summary>
        public string Units { get { return m_Units.Data; } set { m_Units.Data = value; } }

        /// <summary>
        /// Writes the section header and the section.
        /// </summary>
        internal override void Commit(StreamWriter Stream)
        {
            Stream.WriteLine("[PARAMETERS]");
            base.Commit(Stream);
        }
    }
}
