using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Dorriria.App;
using Dorriria.Curves;
using Dorriria.Math;
using Dorriria.Support;
using Dorriria.IO.Types;
using Dorriria.IO;
using Dorriria.Database.Types;

namespace Dorriria.Database
{
    /// <summary>
    /// In Dorriria, the <b>Analyze</b> function provides information about a selected entity 
    /// in your design.  The objects that you create with the <b>Tangent, Parallel, Connect,</b>
    /// and <b>Area</b> commands are geometry types.  You can conceptualize geometry types as a
    /// foundation for more complex types that are created in the design process.  Generally,
    /// the types that you design with the <b>Surface, Solids,</b> and <b>Machining</b> functions are not
    /// geometry types.
    /// </summary>
    /// <remarks>
    /// In Dorriria, the <b>Analyze</b> function provides information about a selected entity 
    /// in your design.  The objects that you create with the <b>Tangent, Parallel, Connect,</b>
    /// and <b>Area</b> commands are geometry types.  You can conceptualize geometry types as a
    /// foundation for more complex types that are created in the design process.  Generally,
    /// the types that you design with the <b>Surface, Solids,</b> and <b>Machining</b> functions are not
    /// geometry types.
    /// <para />Most geometry types have some common characteristics, including graphics attributes.
    /// You can set the color, level, linewidth, linestyle, penstyle, and pointstyle of the geometry object
    /// regardless of its type.  You can also delete any geometry object using NETHook.
    /// </remarks>
    public abstract partial class Geometry : Entity
    {
        #region Fields

        /// <summary>
        /// Represents the current selection state of the geometry object.
        /// </summary>
        public bool Selected;

        /// <summary>
        /// Represents the current blanked state of the geometry object.
        /// </summary>
        public bool Blanked;

        /// <summary>
        /// Gets or sets the current color of the geometry object.
        /// </summary>
        private Int32 m_Color;

        /// <summary>
        /// Gets or sets the current level of the geometry object.
        /// </summary>
        private Int32 m_Level;

        /// <summary>
        /// Gets or sets the current linewidth of the geometry object.
        /// </summary>
        private Double m_LineWidth;

        /// <summary>
        /// Gets or sets the current linestyle of the geometry object.
        /// </summary>
        private LineStyleType m_LineStyle;

        /// <summary>
        /// Gets or sets the current penstyle of the geometry object.
        /// </summary>
        private Int16 m_PenStyle;

        /// <summary>
        /// Gets or sets the current pointstyle of the geometry object.
        /// </summary>
        private PointStyleType m_PointStyle;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a geometry entity with default settings as defined in Dorriria's <b>Config | Colors</b>
        /// dialog; for example, default color.
        /// </summary>
        protected Geometry()
        {
            // Construction picks up the host's current default attributes.
            LoadDefaults();
        }

        /// <summary>
        /// Loads the geometry entity with the given ID from the database; the object is invalid and
        /// holds the default attributes if there is no such entity.
        /// </summary>
        /// <param name="ID">Entity ID.</param>
        internal unsafe Geometry(int ID)
        {
            ent Ent;
            m_ID = ID;
            m_EntityType = EntityIDType.GeometryID;
            m_Valid = true;
            if (GetEntity(&Ent))
                LoadDefaults(&Ent);
            else
            {
                m_Valid = false;
                LoadDefaults();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Stores the geometry object in the database: a new entity is added, an existing one is updated.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Commit()
        {
            ent Ent = new ent();
            if (m_Valid && !GetEntity(&Ent))
                return false;
            Ent.color = m_Color;
            Ent.level = m_Level;
            Ent.width = m_LineWidth;
            Ent.style = (Int32)m_LineStyle;
            Ent.pen = m_PenStyle;
            Ent.pt_style = (Int32)m_PointStyle;
            Ent.sel = (Ent.sel & ~(Module1.SEL_SELECTED | Module1.SEL_BLANKED)) | Module1.SEL_ALIVE |
                (Selected ? Module1.SEL_SELECTED : 0) | (Blanked ? Module1.SEL_BLANKED : 0);
            if (!StoreData(&Ent))
                return false;
            if (m_Valid)
                return Module1.update_ent(&Ent);
            m_ID = Module1.add_ent(&Ent);
            m_EntityType = EntityIDType.GeometryID;
            m_Valid = true;
            return true;
        }

        /// <summary>
        /// Returns true while the geometry object's entity exists in the database.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Validate()
        {
            ent Ent;
            return Validate(&Ent);
        }

        /// <summary>
        /// Reloads the geometry object's data and attributes from the database.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Retrieve()
        {
            ent Ent;
            return Retrieve(&Ent);
        }

        /// <summary>
        /// Deletes a Dorriria geometric object by entity ID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Delete()
        {
            // The false flag is passed to the overload that takes a flag.
            return Delete(false);
        }

        /// <summary>
        /// Deletes the geometry object's entity from the database; with Redraw, the graphics are repainted.
        /// </summary>
        /// <param name="Redraw">Repaint the graphics after the delete.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool Delete(bool Redraw)
        {
            if (!m_Valid || !Module1.delete_ent(m_ID))
                return false;
            m_Valid = false;
            if (Redraw)
                Module1.repaint_graphics();
            return true;
        }

        /// <summary>
        /// Fetches the geometry object's entity from the database.
        /// </summary>
        /// <param name="Ent">Geometric entity struct.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe bool GetEntity(ent* Ent)
        {
            return Module1.get_ent(m_ID, Ent);
        }

        /// <summary>
        /// Sets the attributes to the host's current defaults.
        /// </summary>
        protected override void LoadDefaults()
        {
            m_Color = SettingsManager.MainColor;
            m_Level = SettingsManager.MainLevel;
            m_LineWidth = Module1.main_line_width;
            m_LineStyle = (LineStyleType)Module1.main_line_style;
            m_PenStyle = Module1.main_pen_style;
            m_PointStyle = (PointStyleType)Module1.main_point_style;
        }

        /// <summary>
        /// Loads the attributes, the selection state and the data from an entity.
        /// </summary>
        /// <param name="Ent">Geometric entity struct.</param>
        internal unsafe void LoadDefaults(ent* Ent)
        {
            m_Color = Ent->color;
            m_Level = Ent->level;
            m_LineWidth = Ent->width;
            m_LineStyle = (LineStyleType)Ent->style;
            m_PenStyle = Ent->pen;
            m_PointStyle = (PointStyleType)Ent->pt_style;
            Selected = (Ent->sel & Module1.SEL_SELECTED) != 0;
            Blanked = (Ent->sel & Module1.SEL_BLANKED) != 0;
            LoadData(Ent);
        }

        /// <summary>
        /// Loads the data of the geometry type from an entity.
        /// </summary>
        /// <param name="Ent">Geometric entity struct.</param>
        internal abstract unsafe void LoadData(ent* Ent);

        /// <summary>
        /// Writes the kind and the data of the geometry type into an entity. Types the API only reads
        /// keep the data the entity holds, and cannot be added.
        /// </summary>
        /// <param name="Ent">Geometric entity struct.</param>
        /// <returns>False if the entity cannot be written.</returns>
        internal virtual unsafe bool StoreData(ent* Ent)
        {
            return m_Valid;
        }

        /// <summary>
        /// Maps the data of the geometry type by w' = Fixed + Linear (w - Fixed) + Shift.
        /// </summary>
        /// <returns>False if the geometry type cannot be mapped so.</returns>
        internal virtual bool XformData(Point3D Fixed, Matrix3D Linear, Point3D Shift)
        {
            return false;
        }

        /// <summary>
        /// Applies the rows of a matrix to a vector.
        /// </summary>
        internal static Point3D Apply(Matrix3D Linear, Point3D Vector)
        {
            return new Point3D(Linear.Row1 * Vector, Linear.Row2 * Vector, Linear.Row3 * Vector);
        }

        /// <summary>
        /// Maps w to Fixed + Linear (w - Fixed) + Shift.
        /// </summary>
        internal static Point3D Apply(Point3D Fixed, Matrix3D Linear, Point3D Shift, Point3D Point)
        {
            return Fixed + Apply(Linear, Point - Fixed) + Shift;
        }

        /// <summary>
        /// Maps the stored geometry object, or a new stored copy of it, and returns the one mapped.
        /// </summary>
        /// <returns>The mapped geometry object, or null on failure.</returns>
        private unsafe Geometry Xform(Point3D Fixed, Matrix3D Linear, Point3D Shift, bool Copy)
        {
            ent Ent;
            if (!Validate(&Ent))
                return null;
            Geometry target = Copy ? (Geometry)MemberwiseClone() : this;
            if (!target.XformData(Fixed, Linear, Shift))
                return null;
            // A copy is added to the database as a new entity.
            if (Copy)
                target.m_Valid = false;
            return target.Commit() ? target : null;
        }

        /// <summary>
        /// Moves the geometry (or a copy) by To - From, each point taken in its view.
        /// </summary>
        internal Geometry XformTranslate(Point3D From, Point3D To, MCView FromView, MCView ToView, bool Copy)
        {
            Matrix3D identity = new Matrix3D(new Point3D(1, 0, 0), new Point3D(0, 1, 0), new Point3D(0, 0, 1));
            return Xform(new Point3D(), identity, ToView.ToWorld(To) - FromView.ToWorld(From), Copy);
        }

        /// <summary>
        /// Reflects the geometry (or a copy) in the plane through the axis (in view coordinates) along the view's Z axis.
        /// </summary>
        internal Geometry XformMirror(Line3D Axis, MCView View, bool Copy, out bool Success)
        {
            Point3D start = View.ToWorld(Axis.Point1);
            Point3D n = VectorManager.Normalize(View.ViewMatrix.Row3 / (View.ToWorld(Axis.Point2) - start));
            // Householder reflection I - 2 n n^T.
            Matrix3D reflection = new Matrix3D(
                new Point3D(1 - 2 * n.X * n.X, -2 * n.X * n.Y, -2 * n.X * n.Z),
                new Point3D(-2 * n.Y * n.X, 1 - 2 * n.Y * n.Y, -2 * n.Y * n.Z),
                new Point3D(-2 * n.Z * n.X, -2 * n.Z * n.Y, 1 - 2 * n.Z * n.Z));
            Geometry result = Xform(start, reflection, new Point3D(), Copy);
            Success = (result != null);
            return result;
        }

        /// <summary>
        /// Turns the geometry (or a copy) by an angle in degrees about the view's Z axis through the origin (in view coordinates).
        /// </summary>
        internal Geometry XformRotate(Point3D Origin, Double AngleDegrees, MCView View, bool Copy)
        {
            double angle = VectorManager.DegreesToRadians(AngleDegrees);
            Point3D axis = View.ViewMatrix.Row3;
            // The columns are the turned unit vectors.
            Point3D x = VectorManager.Rotate(new Point3D(1, 0, 0), axis, angle);
            Point3D y = VectorManager.Rotate(new Point3D(0, 1, 0), axis, angle);
            Point3D z = VectorManager.Rotate(new Point3D(0, 0, 1), axis, angle);
            Matrix3D rotation = new Matrix3D(new Point3D(x.X, y.X, z.X), new Point3D(x.Y, y.Y, z.Y), new Point3D(x.Z, y.Z, z.Z));
            return Xform(View.ToWorld(Origin), rotation, new Point3D(), Copy);
        }

        /// <summary>
        /// Scales the geometry (or a copy) uniformly about the origin.
        /// </summary>
        internal Geometry XformScale(Point3D Origin, Double Factor, bool Copy)
        {
            Matrix3D scaling = new Matrix3D(new Point3D(Factor, 0, 0), new Point3D(0, Factor, 0), new Point3D(0, 0, Factor));
            return Xform(Origin, scaling, new Point3D(), Copy);
        }

        /// <summary>
        /// Validates the presence of a geometric entity.
        /// </summary>
        /// <param name="Ent">Geometric entity struct.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        internal virtual unsafe bool Validate(ent* Ent)
        {
            // This returns false if the object is invalid or if the entity cannot be fetched into
            // Ent.
            return (!m_Valid || !GetEntity(Ent)) ? false : true;
        }

        /// <summary>
        /// Retrieves an active entity's settings; i.e., the Dorriria settings active during creation of the entity.
        /// </summary>
        /// <param name="Ent">Geometric entity struct.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        internal virtual unsafe bool Retrieve(ent* Ent)
        {
            // Only an entity the database really gave is loaded; the object is left as it was
            // when the fetch fails.
            if (m_Valid && GetEntity(Ent))
            {
                LoadDefaults(Ent);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Translates an existing geometry object from one point to another.
        /// </summary>
        /// <param name="From">Point to move from.</param>
        /// <param name="To">Point to move to.</param>
        /// <param name="FromView">View that the start point of the existing object is in.</param>
        /// <param name="ToView">View that the end point of the moved object is in.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Translate(Point3D From, Point3D To, MCView FromView, MCView ToView)
        {
            Geometry TransformedEntity = null;

            // The false flag moves the entity itself; a null result means failure.
            TransformedEntity = XformTranslate(From, To, FromView, ToView, false);

            return (TransformedEntity == null) ? false : true;
        }

        /// <summary>
        /// Create a Copy of an existing geometry object, translated geometry by a certain distance equal to the movement between the point in the 'From'.
        /// </summary>
        /// <param name="From">Point to move from.</param>
        /// <param name="To">Point to move to.</param>
        /// <param name="FromView">View that the start point of the existing object is in.</param>
        /// <param name="ToView">View that the end point of the moved object is in.</param>
        public Geometry CopyAndTranslate(Point3D From, Point3D To, MCView FromView, MCView ToView)
        {
            Geometry TransformedEntity = null;

            // The true flag makes a copy and leaves the original in place. The copy, or null on
            // failure, is returned to the caller.
            TransformedEntity = XformTranslate(From, To, FromView, ToView, true);

            return TransformedEntity;
        }

        /// <summary>
        /// Mirrors an existing geometry object along a Dorriria.Math.Line3D about a given view.  The view will determine
        /// the orientation of the mirror.
        /// </summary>
        /// <param name="Axis">The axis to mirror the text object about.</param>
        /// <param name="View">Current Dorriria view.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Mirror(Line3D Axis, MCView View)
        {
            bool RetVal = false;
            // For mirror, success is reported through the out flag rather than by a null check,
            // unlike the other operations.
            XformMirror(Axis, View, false, out RetVal);
            return RetVal;
        }

        /// <summary>
        /// Mirrors a copy of an existing geometry object along a Dorriria.Math.Line3D about a given view.  The view will determine
        /// the orientation of the mirror.
        /// </summary>
        /// <param name="Axis">The axis to mirror the text object about.</param>
        /// <param name="View">Current Dorriria view.</param>
        public Geometry CopyAndMirror(Line3D Axis, MCView View)
        {
            Geometry TransformedEntity = null;
            bool RetVal = false;

            // Only the returned entity is passed back; RetVal is discarded, so callers must test
            // for null.
            TransformedEntity = XformMirror(Axis, View, true, out RetVal);

            return TransformedEntity;
        }

        /// <summary>
        /// Rotates an existing geometry object about a given view on a particular plane.  
        /// </summary>
        /// <param name="RotationOrigin">Dorriria.Math.Point3D pointer.</param>
        /// <param name="RotationAngle">The statistical value, in degrees, that determines how much rotation to apply.</param>
        /// <param name="View">Current Dorriria view.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Rotate(Point3D RotationOrigin, Double RotationAngle, MCView View)
        {
            Geometry RotatedGeometry = null;

            // The angle is in degrees and the rotation is about the origin in the given view's
            // plane; a null result means failure.
            RotatedGeometry = XformRotate(RotationOrigin, RotationAngle, View, false);


            return (RotatedGeometry == null) ? false : true;
        }

        /// <summary>
        /// Rotates a copy of an existing geometry object about a given view on a particular plane.  
        /// </summary>
        /// <param name="RotationOrigin">Dorriria.Math.Point3D pointer.</param>
        /// <param name="RotationAngle">The statistical value, in degrees, that determines how much rotation to apply.</param>
        /// <param name="View">Current Dorriria view.</param>
        public Geometry CopyAndRotate(Point3D RotationOrigin, Double RotationAngle, MCView View)
        {
            Geometry RotatedGeometry = null;

            RotatedGeometry = XformRotate(RotationOrigin, RotationAngle, View, true);

            return RotatedGeometry;
        }

        /// <summary>
        /// Scales the size of an existing geometry object based on a given origin point and a scale factor (which is 
        /// multiplied against the actual size of the object).
        /// </summary>
        /// <param name="ScalingOrigin">The Dorriria point around which to scale the geometry object.</param>
        /// <param name="ScaleFactor">The amount to scale the geometry object.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Scale(Point3D ScalingOrigin, Double ScaleFactor)
        {
            Geometry ScaledGeometry = null;

            // Scaling is uniform about ScalingOrigin. For example, a factor of 2 about (0,0,0)
            // moves the point (1,1,0) to (2,2,0).
            ScaledGeometry = XformScale(ScalingOrigin, ScaleFactor, false);


            return (ScaledGeometry == null) ? false : true;
        }

        /// <summary>
        /// Scales the size of a copy of an existing geometry object based on a given origin point and a scale factor (which is 
        /// multiplied against the actual size of the object).
        /// </summary>
        /// <param name="ScalingOrigin">The Dorriria point around which to scale the geometry object.</param>
        /// <param name="ScaleFactor">The amount to scale the geometry object.</param>
        public Geometry ScaleAndCopy(Point3D ScalingOrigin, Double ScaleFactor)
        {
            Geometry ScaledGeometry = null;

            ScaledGeometry = XformScale(ScalingOrigin, ScaleFactor, true);

            return ScaledGeometry;
        }

        /// <summary>
        /// Determines the ID of a geometric entity.
        /// </summary>
        public Int32 GetEntityID()
        {
            // Returns -1 for an invalid object, so -1 means no entity.
            if (m_Valid)
                return m_ID;
            return -1;
        }

        /// <summary>
        /// Gets or sets the color of the geometry object.
        /// </summary>
        public Int32 Color
        {
            // This setter and the ones below change only the managed copy of the attribute, with
            // no host write shown here.
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// Gets or sets the level of the geometry object.
        /// </summary>
        public Int32 Level
        {
            get { return m_Level; }
            set { m_Level = value; }
        }

        /// <summary>
        /// Gets or sets the linewidth of the geometry object.
        /// </summary>
        public Double LineWidth
        {
            get { return m_LineWidth; }
            set { m_LineWidth = value; }
        }

        /// <summary>
        /// Gets or sets the linestyle of the geometry object.
        /// </summary>
        public LineStyleType LineStyle
        {
            get { return m_LineStyle; }
            set { m_LineStyle = value; }
        }

        /// <summary>
        /// Gets or sets the penstyle of the geometry object.
        /// </summary>
        public Int16 PenStyle
        {
            get { return m_PenStyle; }
            set { m_PenStyle = value; }
        }

        /// <summary>
        /// Gets or sets the pointstyle of the geometry object.
        /// </summary>
        public PointStyleType PointStyle
        {
            get { return m_PointStyle; }
            set { m_PointStyle = value; }
        }

        #endregion
    }
}
