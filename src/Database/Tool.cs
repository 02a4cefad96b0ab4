/*
 * Mirrors one entry of the host tool list in managed fields. SettingsFrom copies a tp_tool record
 * into the fields, SettingsTo copies them back, and the slot number ties the object to its entry.
 * Defaults come from tl_defaults for a tool type and pass through the virtual LoadDefaults, which
 * subclasses can extend. Commit adds or updates the entry, Validate and Retrieve read it with
 * tl_read, Delete removes it, and m_Valid marks whether the object refers to a stored entry. Size
 * setters reject negative values by storing 0 and throwing MathException, and text setters cut
 * strings to 120 characters.
 */
using System.Runtime.InteropServices;
using Dorriria.Math;
using Dorriria.IO;
using Dorriria.Database.Types;
using Dorriria.App;
using Dorriria.NETHook.ResourceStrings;
using Dorriria.Support;
using Dorriria.BasicGeometry;
using Dorriria.Curves;
using Dorriria.App.Exceptions;

namespace Dorriria.Database
{
    public abstract partial class Tool : Entity
    {
        private int m_Number;
        private int m_LengthOffset;
        private int m_DiameterOffset;
        private int m_LevelNumber;
        private short m_RadiusType;
        private Types.CoolantMode m_Coolant;
        private short m_Material;
        private short m_Flutes;
        /// <summary>
        /// This is the public copy of the slot. SettingsFrom, the ID constructor and Commit set it
        /// together with m_SlotID, which is the number the host calls use.
        /// </summary>
        private int m_Slot;
        private short m_SpindleRotation;
        /// <summary>
        /// The ToolDisplay setter keeps this in 0 to 3, but SettingsFrom copies the record value
        /// without that check.
        /// </summary>
        private sbyte m_ToolDisplay;
        private double m_HolderDia;
        private double m_HolderLength;
        private double m_ShankDia;
        private double m_ShoulderDia;
        private double m_TaperLength;
        private Types.ToolType m_toolTypeID;
        private double m_Feed;
        private double m_PlungeFeed;
        private double m_RetractFeed;
        private int m_RPM;
        private ToolRadiusType m_RadiusCompType;
        private double m_MatlSFM;
        private double m_MatlFeedPerTooth;
        private double m_PilotDia;
        /// <summary>
        /// Strings read from the record stop at its first NUL. On write they are cut to fit the
        /// buffer sizes that SettingsTo passes to CopyString.
        /// </summary>
        private string m_FileName;
        private string m_Name;
        private string m_MfgToolCode;
        private string m_Chuck;
        private double m_FluteLength;
        private double m_ShoulderLength;
        private double m_Length;
        private double m_CornerRadius;
        private double m_Diameter;
        private double m_TipAngle;
        private double m_Threads;
        /// <summary>
        /// Stored as a byte in the record: any nonzero value reads as true, and true writes 1.
        /// </summary>
        private bool m_Metric;

        #region Interop functions

        /// <summary>
        /// The base version copies the record with SettingsFrom, and an override can add per-type
        /// work. Because it is virtual and is called from Tool's constructors, an override runs
        /// before the derived class's constructor body.
        /// </summary>
        internal virtual unsafe void LoadDefaults(tp_tool* Tl)
        {
            // This function is to be overridden by the specific tool.
            this.SettingsFrom(Tl);
        }

        protected override void LoadDefaults()
        {
            // Loads the host defaults for the Undefined type.
            this.LoadDefaults(ToolType.Undefined);
        }

        /// <summary>
        /// Loads the host's default record for the tool type into every field.
        /// </summary>
        internal unsafe void LoadDefaults(ToolType toolType)
        {
            // tl_defaults fills the stack record for the given type, and the virtual overload then
            // copies that record into the fields.
            tp_tool Tl = new tp_tool();
            Module1.tl_defaults((short)toolType, &Tl);
            this.LoadDefaults(&Tl);
        }

        /// <summary>
        /// Copies every field of the host record into this tool, the type and slot included.
        /// </summary>
        internal unsafe void SettingsFrom(tp_tool* Tl)
        {
            // Both slot fields take the record's slot, so loading defaults also overwrites any
            // slot the object held.
            m_SlotID = m_Slot = Tl->slot;
            m_toolTypeID = (ToolType)Tl->type;
            m_Number = Tl->number;
            m_LengthOffset = Tl->length_offset;
            m_DiameterOffset = Tl->dia_offset;
            m_LevelNumber = Tl->level;
            m_RadiusCompType = (ToolRadiusType)Tl->rad_type;
            m_Coolant = (CoolantMode)Tl->coolant;
            m_Material = Tl->material;
            m_Flutes = Tl->flutes;
            m_SpindleRotation = Tl->spindle_rot;
            m_ToolDisplay = Tl->display;
            m_HolderDia = Tl->holder_dia;
            m_HolderLength = Tl->holder_length;
            m_ShankDia = Tl->shank_dia;
            m_ShoulderDia = Tl->shoulder_dia;
            m_TaperLength = Tl->taper_length;
            m_Feed = Tl->feed;
            m_PlungeFeed = Tl->plunge;
            m_RetractFeed = Tl->retract;
            m_RPM = Tl->rpm;
            m_MatlSFM = Tl->matl_sfm;
            m_MatlFeedPerTooth = Tl->matl_fpt;
            m_PilotDia = Tl->pilot_dia;
            // new string(char*) reads up to the first NUL in the fixed buffer.
            m_FileName = new string(Tl->file_name);
            m_Name = new string(Tl->name);
            m_MfgToolCode = new string(Tl->mfg_code);
            m_Chuck = new string(Tl->chuck);
            m_FluteLength = Tl->flute_length;
            m_ShoulderLength = Tl->shoulder_length;
            m_Length = Tl->length;
            m_CornerRadius = Tl->corner_rad;
            m_Diameter = Tl->dia;
            m_TipAngle = Tl->tip_angle;
            m_Threads = Tl->threads;
            m_Metric = Tl->metric != 0;
            // Every load replaces the attribute objects with new ones. A reference taken earlier
            // from MillToolAttributes or DrillToolAttributes no longer tracks this tool.
            m_MillToolAttribs = new MillToolSpecificAttribs();
            m_MillToolAttribs.CapableOf = (MillCutterCapableOf)Tl->mill_capable;
            m_MillToolAttribs.RoughXY = Tl->rough_xy;
            m_MillToolAttribs.RoughZ = Tl->rough_z;
            m_MillToolAttribs.FinishXY = Tl->finish_xy;
            m_MillToolAttribs.FinishZ = Tl->finish_z;
            m_MillToolAttribs.TipDia = Tl->tip_dia;
            m_MillToolAttribs.ThrdMillRootDia = Tl->thrd_mill_root_dia;
            m_MillToolAttribs.ThrdMillFaceAngle = Tl->thrd_mill_face_angle;
            m_DrillToolAttribs = new DrillToolSpecificAttribs();
            m_DrillToolAttribs.DrillCycle = (DrillCycleType)Tl->drill_cycle;
            m_DrillToolAttribs.Peck1 = Tl->peck1;
            m_DrillToolAttribs.Peck2 = Tl->peck2;
            m_DrillToolAttribs.PeckClear = Tl->peck_clear;
            m_DrillToolAttribs.ChipBreak = Tl->chip_break;
            m_DrillToolAttribs.Dwell = Tl->dwell;
            m_DrillToolAttribs.SpotShldrAngle = Tl->spot_shldr_angle;
            m_DrillToolAttribs.TapRootDia = Tl->tap_root_dia;
            m_DrillToolAttribs.FineBoreShift = Tl->fine_bore_shift;
        }

        /// <summary>
        /// Copies every field of this tool into the host record for Commit. The slot and the
        /// machine group stay as the record holds them; a null attribute block leaves its part of
        /// the record as it is.
        /// </summary>
        internal unsafe void SettingsTo(tp_tool* Tl)
        {
            Tl->type = (short)m_toolTypeID;
            Tl->number = m_Number;
            Tl->length_offset = m_LengthOffset;
            Tl->dia_offset = m_DiameterOffset;
            Tl->level = m_LevelNumber;
            Tl->rad_type = (short)m_RadiusCompType;
            Tl->coolant = (int)m_Coolant;
            Tl->material = m_Material;
            Tl->flutes = m_Flutes;
            Tl->spindle_rot = m_SpindleRotation;
            Tl->display = m_ToolDisplay;
            Tl->holder_dia = m_HolderDia;
            Tl->holder_length = m_HolderLength;
            Tl->shank_dia = m_ShankDia;
            Tl->shoulder_dia = m_ShoulderDia;
            Tl->taper_length = m_TaperLength;
            Tl->feed = m_Feed;
            Tl->plunge = m_PlungeFeed;
            Tl->retract = m_RetractFeed;
            Tl->rpm = m_RPM;
            Tl->matl_sfm = m_MatlSFM;
            Tl->matl_fpt = m_MatlFeedPerTooth;
            Tl->pilot_dia = m_PilotDia;
            // Buffer sizes 260 and 121 leave room for the NUL that CopyString adds, so at most 259
            // and 120 characters are kept.
            CopyString(Tl->file_name, m_FileName, 260);
            CopyString(Tl->name, m_Name, 121);
            CopyString(Tl->mfg_code, m_MfgToolCode, 121);
            CopyString(Tl->chuck, m_Chuck, 121);
            Tl->flute_length = m_FluteLength;
            Tl->shoulder_length = m_ShoulderLength;
            Tl->length = m_Length;
            Tl->corner_rad = m_CornerRadius;
            Tl->dia = m_Diameter;
            Tl->tip_angle = m_TipAngle;
            Tl->threads = m_Threads;
            Tl->metric = (byte)(m_Metric ? 1 : 0);
            if (m_MillToolAttribs != null)
            {
                Tl->mill_capable = (int)m_MillToolAttribs.CapableOf;
                Tl->rough_xy = m_MillToolAttribs.RoughXY;
                Tl->rough_z = m_MillToolAttribs.RoughZ;
                Tl->finish_xy = m_MillToolAttribs.FinishXY;
                Tl->finish_z = m_MillToolAttribs.FinishZ;
                Tl->tip_dia = m_MillToolAttribs.TipDia;
                Tl->thrd_mill_root_dia = m_MillToolAttribs.ThrdMillRootDia;
                Tl->thrd_mill_face_angle = m_MillToolAttribs.ThrdMillFaceAngle;
            }
            if (m_DrillToolAttribs != null)
            {
                Tl->drill_cycle = (int)m_DrillToolAttribs.DrillCycle;
                Tl->peck1 = m_DrillToolAttribs.Peck1;
                Tl->peck2 = m_DrillToolAttribs.Peck2;
                Tl->peck_clear = m_DrillToolAttribs.PeckClear;
                Tl->chip_break = m_DrillToolAttribs.ChipBreak;
                Tl->dwell = m_DrillToolAttribs.Dwell;
                Tl->spot_shldr_angle = m_DrillToolAttribs.SpotShldrAngle;
                Tl->tap_root_dia = m_DrillToolAttribs.TapRootDia;
                Tl->fine_bore_shift = m_DrillToolAttribs.FineBoreShift;
            }
        }

        /// <summary>
        /// Writes a string into a NUL-terminated record buffer of Size characters, cut to fit; null
        /// writes an empty string.
        /// </summary>
        private static unsafe void CopyString(char* Dest, string Source, int Size)
        {
            // Example: with Size 121, a 200-character string copies 120 characters and puts the
            // NUL at index 120. Size must be at least 1 for the terminator to fit.
            int length = (Source == null) ? 0 : System.Math.Min(Source.Length, Size - 1);
            for (int i = 0; i < length; i++)
                Dest[i] = Source[i];
            Dest[length] = '\0';
        }

        /// <summary>
        /// Fills the record from the host tool list by this tool's slot. False when the host holds
        /// no such tool; the record is then left as it was.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe bool GetTool(tp_tool* Tl)
        {
            return Module1.tl_read(m_SlotID, Tl);
        }

        #endregion Interop functions

        #region General functions

        /// <summary>
        /// Seeds every field from the type's defaults, then applies the arguments through the
        /// checked setters. A negative size therefore throws MathException after the defaults are
        /// already loaded. ToolTypeID is set last, so the object keeps the requested type even if
        /// the defaults record reported another.
        /// </summary>
        protected Tool(double Diameter, double CornerRadius, int Number, int LengthOffset, int DiameterOffset,
            double Length, double FluteLength, double ShoulderLength, string Name, ToolType ToolTypeID)
        {
            this.LoadDefaults(ToolTypeID);
            this.Diameter = Diameter;
            this.CornerRadius = CornerRadius;
            this.Number = Number;
            this.LengthOffset = LengthOffset;
            this.DiameterOffset = DiameterOffset;
            this.Length = Length;
            this.FluteLength = FluteLength;
            this.ShoulderLength = ShoulderLength;
            this.Name = Name;
            this.ToolTypeID = ToolTypeID;
        }

        /// <summary>
        /// Wraps the host tool in slot ID: the type and every field come from its record. The
        /// object stays invalid, with the Undefined defaults, when the host holds no such tool.
        /// </summary>
        internal unsafe Tool(int ID)
        {
            // The Undefined defaults are loaded first. They also set both slot fields from the
            // defaults record, which is why the slot is assigned after them.
            this.LoadDefaults();
            tp_tool Tl = new tp_tool();
            m_EntityType = EntityIDType.ToolID;
            m_SlotID = m_Slot = ID;
            // m_Valid must be true before Validate runs, because Validate returns false for an
            // invalid object without reading the host.
            m_Valid = true;
            // Validate fills Tl from the host as it checks. The virtual LoadDefaults then copies
            // that record, type included, into the fields.
            if (Validate(&Tl))
                LoadDefaults(&Tl);
            else
                m_Valid = false;
        }

        /// <summary>
        /// Works like the full constructor but uses only the type's defaults. ToolTypeID is applied
        /// again after loading.
        /// </summary>
        protected Tool(ToolType toolTypeID)
        {
            this.LoadDefaults(toolTypeID);
            this.ToolTypeID = toolTypeID;
        }

        #endregion General functions

        #region Attributes specific classes

        /// <summary>
        /// Holds mill-only values. SettingsTo writes them to the record only while this object is
        /// not null.
        /// </summary>
        public class MillToolSpecificAttribs
        {
            public MillCutterCapableOf CapableOf;
            public double RoughXY;
            public double RoughZ;
            public double FinishXY;
            public double FinishZ;
            public double TipDia;
            public double ThrdMillRootDia;
            public double ThrdMillFaceAngle;
        }

        /// <summary>
        /// Holds drill-cycle values and follows the same null rule as the mill block.
        /// </summary>
        public class DrillToolSpecificAttribs
        {
            public DrillCycleType DrillCycle;
            public double Peck1;
            public double Peck2;
            public double PeckClear;
            public double ChipBreak;
            public double Dwell;
            public double SpotShldrAngle;
            public double TapRootDia;
            public double FineBoreShift;
        }

        #endregion Attributes specific classes

        #region Common interface functions

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe bool Validate(tp_tool* Tl)
        {
            // Short-circuits: an invalid object never reads the host. A valid one leaves the
            // record filled by tl_read for the caller.
            if (!m_Valid || !GetTool(Tl))
            {
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe bool Retrieve(tp_tool* Tl)
        {
            // GetTool fills the record before LoadDefaults reads it back. A tool the host no longer
            // holds is left as it was, and false is returned.
            if (m_Valid && GetTool(Tl))
            {
                LoadDefaults(Tl);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a new tool to the host tool list, where it gets a slot, or updates the stored one.
        /// The host refuses an Undefined tool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Commit()
        {
            tp_tool Tl = new tp_tool();
            // A stored tool starts from its own record, a new one from its type's defaults, so the
            // host-only fields (machine group) are kept.
            if (!(m_Valid ? GetTool(&Tl) : Module1.tl_defaults((short)m_toolTypeID, &Tl)))
                return false;
            SettingsTo(&Tl);
            // A stored tool is updated in place under m_SlotID, and the object's own state does
            // not change whatever tl_update returns.
            if (m_Valid)
                return Module1.tl_update(m_SlotID, &Tl);
            int slot = Module1.tl_add(&Tl);
            // tl_add returns 0 on failure, and the object then stays invalid with its slot
            // unchanged. Otherwise it adopts the new slot and becomes valid, so a second Commit
            // updates the entry instead of adding another.
            if (slot == 0)
                return false;
            m_EntityType = EntityIDType.ToolID;
            m_SlotID = m_Slot = slot;
            m_Valid = true;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Validate()
        {
            // Uses a scratch record; only whether the host read succeeds matters here.
            tp_tool Tl = new tp_tool();
            return Validate(&Tl);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Retrieve()
        {
            // This scratch record is filled by Retrieve and then loaded into the fields.
            tp_tool Tl = new tp_tool();
            return Retrieve(&Tl);
        }

        /// <summary>
        /// Removes the tool from the host tool list; the object is then invalid.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Delete()
        {
            // When the host refuses the delete, the object stays valid and keeps its slot.
            if (!m_Valid || !Module1.tl_delete(m_SlotID))
                return false;
            m_Valid = false;
            return true;
        }

        #endregion Common interface functions

        #region Private helper functions

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool ToolIsMill()
        {
            // Asks the host whether this tool type is a mill type, so the answer depends only on
            // ToolTypeID.
            bool isMill = (Module1.tl_ismill((short)ToolTypeID) == true) ? true : false;
            return isMill;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool ToolIsDrill()
        {
            bool isDrill = Module1.tl_isdrill((short)ToolTypeID) == true ? true : false;
            return isDrill;
        }

        #endregion Private helper functions

        /// <summary>
        /// Both flags are computed on each read by asking the host about ToolTypeID.
        /// </summary>
        public bool IsDrillTool { [return: MarshalAs(UnmanagedType.U1)]get { return this.ToolIsDrill(); } }
        public bool IsMillTool { [return: MarshalAs(UnmanagedType.U1)]get { return this.ToolIsMill(); } }

        public double Diameter
        {
            get { return m_Diameter; }
            set 
            { 
                // Every size property follows this pattern. Zero is accepted, while a negative
                // value sets the field to 0 and then throws MathException with the ToolDataError1
                // resource text formatted with the value. For example, setting Diameter to -2
                // leaves 0, not the old diameter.
                if (value < 0)
                {
                    m_Diameter = 0;
                    string message = null;
                    message = string.Format(ApplicationStrings.GetString("ToolDataError1"), value);
                    throw new MathException(message);
                }
                else
                {
                    m_Diameter = value;
                }
            }
        }

        public double CornerRadius
        {
            get { return m_CornerRadius; }
            set 
            { 
                if (value < 0)
                {
                    m_CornerRadius = 0;
                    string message = null;
                    message = string.Format(ApplicationStrings.GetString("ToolDataError2"), value);
                    throw new MathException(message);
                }
                else
                {
                    m_CornerRadius = value;
                }
            }
        }

        /// <summary>
        /// Number and both offsets are stored without any range check.
        /// </summary>
        public int Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }

        public int LengthOffset
        {
            get { return m_LengthOffset; }
            set { m_LengthOffset = value; }
        }

        public int DiameterOffset
        {
            get { return m_DiameterOffset; }
            set { m_DiameterOffset = value; }
        }

        public double Length
        {
            get { return m_Length; }
            set 
            { 
                if (value < 0)
                {
                    m_Length = 0;
                    string message = null;
                    message = string.Format(ApplicationStrings.GetString("ToolDataError3"), value);
                    throw new MathException(message);
                }
                else
                {
                    m_Length = value;
                }
            }
        }

        public double FluteLength
        {
            get { return m_FluteLength; }
            set 
            { 
                if (value < 0)
                {
                    m_FluteLength = 0;
                    string message = null;
                    message = string.Format(ApplicationStrings.GetString("ToolDataError4"), value);
                    throw new MathException(message);
                }
                else
                {
                    m_FluteLength = value;
                }
            }
        }

        public double ShoulderLength
        {
            get { return m_ShoulderLength; }
            set 
            { 
                if (value < 0)
                {
                    m_ShoulderLength = 0;
                    string message = null;
                    message = string.Format(ApplicationStrings.GetString("ToolDataError5"), value);
                    throw new MathException(message);
                }
                else
                {
                    m_ShoulderLength = value;
                }
            }
        }

        public string Name
        {
            get { return m_Name; }
            set
            { 
                // 120 characters plus the NUL that CopyString adds fill the 121-character record
                // buffer. A 150-character name keeps its first 120 characters.
                if (value.Length > 120)
                {
                    this.m_Name = value.Substring(0, 120);
                }
                else
                {
                    this.m_Name = value;
                }
            }
        }

        public CoolantMode Coolant
        {
            get { return m_Coolant; }
            set { m_Coolant = value; }
        }

        public short Material
        {
            get { return m_Material; }
            set { m_Material = value; }
        }

        public int Slot
        {
            get { return m_Slot; }
            // Callers cannot set the slot. It comes from records, the ID constructor and Commit.
            private set { m_Slot = value; }
        }    

        public short SpindleRotation
        {
            get { return m_SpindleRotation; }
            set { m_SpindleRotation = value; }
        }

        public double MatlSFM
        {
            get { return m_MatlSFM; }
            set { m_MatlSFM = value; }
        }

        public double MatlFeedPerTooth
        {
            get { return m_MatlFeedPerTooth; }
            set { m_MatlFeedPerTooth = value; }
        }

        public double PilotDia
        {
            get { return m_PilotDia; }
            set
            {
                if (value < 0)
                {
                    m_PilotDia = 0;
                    string message = null;
                    message = string.Format(ApplicationStrings.GetString("ToolDataError6"), value);
                    throw new MathException(message);
                }
                else
                {
                    m_PilotDia = value;
                }
            }
        }

        public sbyte ToolDisplay
        {
            get { return m_ToolDisplay; }
            set
            {
                // Values 0 to 3 are kept, and any other value, such as -1 or 7, becomes 3.
                switch (value)
                {
                    case 0:
                        m_ToolDisplay = 0;
                        break;

                    case 1:
                        m_ToolDisplay = 1;
                        break;

                    case 2:
                        m_ToolDisplay = 2;
                        break;

                    case 3:
                        m_ToolDisplay = 3;
                        break;

                    default:
                        //--- Use the default display for invalid values ---
                        m_ToolDisplay = 3;
                        break;
                }
            }
        }

        public string FileName
        {
            get { return m_FileName; }
            // There is no length check here; CopyString cuts the file name to 259 characters on
            // write.
            set { m_FileName = value; }

        }

        public string MfgToolCode
        {
            get { return m_MfgToolCode; }
            set
            { 
                if (value.Length > 120)
                {
                    this.m_MfgToolCode = value.Substring(0, 120);
                }
                else
                {
                    this.m_MfgToolCode = value;
                }
            }
        }

        public string Chuck
        {
            get { return m_Chuck; }
            set
            {
                if (value.Length > 120)
                {
                    this.m_Chuck = value.Substring(0, 120);
                }
                else
                {
                    this.m_Chuck = value;
                }
            }
        }

        public ToolType ToolTypeID
        {
            get { return m_toolTypeID; }
            // Only the constructors go through this setter; loads set the field directly from the
            // record.
            private set { m_toolTypeID = value; }
        }

        public double Feed
        {
            get { return m_Feed; }
            set { m_Feed = value; }
        }

        public double PlungeFeed
        {
            get { return m_PlungeFeed; }
            set { m_PlungeFeed = value; }
        }

        public double RetractFeed
        {
            get { return m_RetractFeed; }
            set { m_RetractFeed = value; }
        }

        public int RPM
        {
            get { return m_RPM; }
            set { m_RPM = value; }
        }

        public ToolRadiusType RadiusType
        {
            get { return m_RadiusCompType; }
            set { m_RadiusCompType = value; }
        }

        public short Flutes
        {
            get { return m_Flutes; }
            set
            {
                // Zero flutes is accepted; only negative counts throw.
                if (value < 0)
                {
                    m_Flutes = 0;
                    throw new MathException(string.Format(ApplicationStrings.GetString("ToolDataError7"), value));
                }
                else
                {
                    m_Flutes = value;
                }
            }
        }

        public double TipAngle
        {
            get { return m_TipAngle; }
            set 
            {
                if (value < 0)
                {
                    m_TipAngle = 0;
                    throw new MathException(string.Format(ApplicationStrings.GetString("ToolDataError8"), value));
                }
                else
                {
                    m_TipAngle = value;
                }
            }
        }

        public int LevelNumber
        {
            get { return m_LevelNumber; }
            set 
            { 
                // 2e9 is below int.MaxValue, so values from 2,000,000,001 to 2,147,483,647 are
                // rejected along with negatives. A rejected value sets the field to 0 before the
                // throw.
                if (value < 0 || value > 2e9)
                {
                    m_LevelNumber = 0;
                    string message = null;
                    message = string.Format(ApplicationStrings.GetString("ToolDataError9"), value);
                    throw new MathException(message);
                }
                else
                {
                    m_LevelNumber = value;
                }
            }
        }

        public double ShoulderDia
        {
            get { return m_ShoulderDia; }
            set
            {
                if (value < 0)
                {
                    m_ShoulderDia = 0;
                    string message = null;
                    message = string.Format(ApplicationStrings.GetString("ToolDataError10"), value);
                    throw new MathException(message);
                }
                else
                {
                    m_ShoulderDia = value;
                }
            }
        }

        public double TaperLength
        {
            get { return m_TaperLength; }
            set 
            {
                if (value < 0)
                {
                    m_TaperLength = 0;
                    string message = null;
                    message = string.Format(ApplicationStrings.GetString("ToolDataError11"), value);
                    throw new MathException(message);
                }
                else
                {
                    m_TaperLength = value;
                }
            }
        }

        public double ShankDia
        {
            get { return m_ShankDia; }
            set 
            {
                if (value < 0)
                {
                    m_ShankDia = 0;
                    string message = null;
                    message = string.Format(ApplicationStrings.GetString("ToolDataError12"), value);
                    throw new MathException(message);
                }
                else
                {
                    m_ShankDia = value;
                }
            }
        }

        public double HolderDia
        {
            get { return m_HolderDia; }
            set
            {
                if (value < 0)
                {
                    m_HolderDia = 0;
                    string message = null;
                    message = string.Format(ApplicationStrings.GetString("ToolDataError13"), value);
                    throw new MathException(message);
                }
                else
                {
                    m_HolderDia = value;
                }
            }
        }

        public double HolderLength
        {
            get { return m_HolderLength; }
            set 
            {
                if (value < 0)
                {
                    m_HolderLength = 0;
                    string message = null;
                    message = string.Format(ApplicationStrings.GetString("ToolDataError14"), value);
                    throw new MathException(message);
                }
                else
                {
                    m_HolderLength = value;
                }
            }
        }

        public double Threads
        {
            get { return m_Threads; }
            set { m_Threads = value; }
        }

        public bool IsMetric
        {
            [return: MarshalAs(UnmanagedType.U1)]get { return m_Metric; }
            [param: MarshalAs(UnmanagedType.U1)]set { m_Metric = value; }
        }

        public MillToolSpecificAttribs MillToolAttributes
        {
            get { return m_MillToolAttribs; }
            // No copy is made: the caller's object is stored, so later edits to it reach
            // SettingsTo.
            set { m_MillToolAttribs = value; }
        }

        public DrillToolSpecificAttribs DrillToolAttributes
        {
            get { return m_DrillToolAttribs; }
            set { m_DrillToolAttribs = value; }
        }

        /// <summary>
        /// The base LoadDefaults replaces these objects during construction through SettingsFrom.
        /// </summary>
        private MillToolSpecificAttribs m_MillToolAttribs = new MillToolSpecificAttribs();
        private DrillToolSpecificAttribs m_DrillToolAttribs = new DrillToolSpecificAttribs();
    }
}
