using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Dorriria.App.Exceptions;
using Dorriria.Math;
using Dorriria.Curves;

namespace Dorriria.Database
{
    /// <summary>
    /// <para>
    /// In Dorriria, a view determines the current orientation of the graphics display.   
    /// Some Dorriria views are also used as construction planes when a Dorriria plane 
    /// is set to the same number.  For example, if you set the view and plane to Top, Dorriria 
    /// sets View 1 to the XY coordinates.  If you then set the Front view and plane, 
    /// Dorriria sets View 2 to the XZ coordinates.  Dorriria uses Front view as 
    /// the default.
    /// </para>
    /// <para>Dorriria can save the same view in multiple places.  By doing this, you 
    /// can access a view with one keystroke as well as from the plane and view menus.  
    /// This function also allows you to save a multiview setting without changing your 
    /// active views.
    /// </para>
    /// </summary>
    /// <remarks>
    /// In Dorriria, a view determines the current orientation of the graphics display.   
    /// Some Dorriria views are also used as construction planes when a Dorriria plane 
    /// is set to the same number.  For example, if you set the view and plane to Top, Dorriria 
    /// sets View 1 to the XY coordinates.  If you then set the Front view and plane, 
    /// Dorriria sets View 2 to the XZ coordinates.  Dorriria uses Front view as 
    /// the default.  A user can save the same view in multiple places.  By doing this, you 
    /// can access a view with one keystroke as well as from the plane and view menus.  
    /// This function also allows a user to save a multiview setting without changing the active views.
    /// </remarks>
    public partial class MCView : Entity
    {
        #region Fields

        private Dorriria.Math.Matrix3D m_ViewMatrix;
        private Dorriria.Math.Point3D m_ViewOrigin;
        private Int16 m_ViewNumber;
        private Int16 m_WorkOffsetNumber;
        private String m_ViewName;
        private String m_ViewComment;
        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new view.
        /// </summary>
        public MCView()
        {
            // Defaults are loaded at construction so the name and the other fields are set before
            // the object is used.
            LoadDefaults();
        }

        /// <summary>
        /// Loads the view with the given number; the view is invalid and holds the defaults if there is none.
        /// </summary>
        /// <param name="ViewNumber">View number (the view ID).</param>
        internal unsafe MCView(Int16 ViewNumber)
        {
            view_ent ViewEnt;
            m_ViewID = ViewNumber;
            m_Valid = true;
            if (GetView(&ViewEnt))
                LoadDefaults(&ViewEnt);
            else
            {
                m_Valid = false;
                LoadDefaults();
            }
        }

        /// <summary>
        /// Loads the view from a host view record.
        /// </summary>
        /// <param name="ViewEnt">Pointer to a view_ent.</param>
        internal unsafe MCView(IntPtr ViewEnt)
        {
            m_Valid = true;
            LoadDefaults((view_ent*)ViewEnt);
        }

        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// Stores the view in the database: a new view is added, an existing one is updated.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Commit()
        {
            view_ent ViewEnt = new view_ent();
            if (m_Valid && !GetView(&ViewEnt))
                return false;
            m_ViewMatrix.ConvertDorriria(&ViewEnt.matrix);
            m_ViewOrigin.ConvertDorriria(&ViewEnt.origin);
            ViewEnt.work_offset = m_WorkOffsetNumber;
            fixed (char* name = m_ViewName)
                Module1.wcscpy_s(ViewEnt.name, 41, name);
            fixed (char* comment = m_ViewComment)
                Module1.wcscpy_s(ViewEnt.comment, 256, comment);
            if (m_Valid)
                return Module1.update_view(Module1.getDorririaPlanes(), &ViewEnt);
            m_ViewID = Module1.add_view(Module1.getDorririaPlanes(), &ViewEnt);
            m_ViewNumber = m_ViewID;
            m_Valid = true;
            return true;
        }

        /// <summary>
        /// Returns true while the view exists in the database.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Validate()
        {
            view_ent ViewEnt;
            return Validate(&ViewEnt);
        }

        /// <summary>
        /// Deletes the view from the database; locked views, views in use and views of a plane are kept.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Delete()
        {
            view_ent ViewEnt;
            return Delete(&ViewEnt);
        }

        /// <summary>
        /// Reloads the view from the database.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Retrieve()
        {
            view_ent ViewEnt;
            return Retrieve(&ViewEnt);
        }

        /// <summary>
        /// Fetches the view from the database.
        /// </summary>
        /// <param name="ViewEnt">View entity struct</param>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe bool GetView(view_ent* ViewEnt)
        {
            return Module1.get_view(Module1.getDorririaPlanes(), m_ViewID, ViewEnt);
        }

        /// <summary>
        /// Sets a new view: the Top orientation at the world origin, no comment, and an unused name.
        /// </summary>
        protected override void LoadDefaults()
        {
            m_ViewMatrix = new Matrix3D(new Point3D(1, 0, 0), new Point3D(0, 1, 0), new Point3D(0, 0, 1));
            m_ViewOrigin = new Point3D();
            m_WorkOffsetNumber = -1;
            m_ViewComment = "";
            m_ViewName = "";
            EnsureNameValid();
        }

        /// <summary>
        /// Loads the view from a view entity.
        /// </summary>
        /// <param name="ViewEnt">View entity struct</param>
        internal unsafe void LoadDefaults(view_ent* ViewEnt)
        {
            m_ViewID = ViewEnt->format_important_attributes;
            m_ViewNumber = m_ViewID;
            m_ViewMatrix = new Matrix3D(&ViewEnt->matrix);
            m_ViewOrigin = new Point3D(&ViewEnt->origin);
            m_WorkOffsetNumber = ViewEnt->work_offset;
            m_ViewName = new String(ViewEnt->name);
            m_ViewComment = new String(ViewEnt->comment);
        }

        /// <summary>
        /// A name is okay if it is not empty and no other view has it.
        /// </summary>
        private unsafe bool IsViewNameOkay(String Name)
        {
            if (String.IsNullOrEmpty(Name))
                return false;
            fixed (char* name = Name)
            {
                Int16 owner = Module1.view_num_by_name(Module1.getDorririaPlanes(), name);
                return owner == 0 || (m_Valid && owner == m_ViewID);
            }
        }

        /// <summary>
        /// Converts a point from this view's coordinates to world coordinates.
        /// </summary>
        internal Point3D ToWorld(Point3D ViewPoint)
        {
            return m_ViewOrigin + VectorManager.Scale(m_ViewMatrix.Row1, ViewPoint.X) +
                VectorManager.Scale(m_ViewMatrix.Row2, ViewPoint.Y) + VectorManager.Scale(m_ViewMatrix.Row3, ViewPoint.Z);
        }

        /// <summary>
        /// Reinitializes a view.
        /// </summary>
        public override void DatabaseReinitialize()
        {
            base.DatabaseReinitialize();
            // After the base reinitialisation, the name is checked again because the loaded data
            // may hold an unusable name.
            EnsureNameValid();
        }

        /// <summary>
        /// Validates a view.
        /// </summary>
        /// <param name="ViewEnt">View entity struct</param>
        [return: MarshalAs(UnmanagedType.U1)]
        internal virtual unsafe bool Validate(view_ent* ViewEnt)
        {
            // Returns false both for an object marked invalid and for a view that cannot be found;
            // the two cases are not told apart.
            return (!m_Valid || !GetView(ViewEnt)) ? false : true;
        }

        /// <summary>
        /// Deletes a view.
        /// </summary>
        /// <param name="ViewEnt">View entity struct</param>
        [return: MarshalAs(UnmanagedType.U1)]
        internal virtual unsafe bool Delete(view_ent* ViewEnt)
        {
            // Requests on an invalid object fail quietly, while a valid object whose view is
            // missing throws.
            if (!m_Valid)
                return false;

            if (!GetView(ViewEnt))
                throw new IDNotFoundException();

            // Locked views and views in use are refused without raising an error.
            if (IsLockedView || IsInUseView)
                return false;


            // A nonzero result from the plane search makes the delete refuse and return false.
            if (0 != Module1.SeekPlane(Module1.getDorririaPlanes(), ViewEnt->format_important_attributes, 0, 0, 0L, 1L))
                return false;


            // m_Valid is cleared only after the host delete succeeds; a failed delete throws and
            // leaves the object valid.
            if (0 != Module1.DeleteView(Module1.getDorririaPlanes(), ViewEnt->format_important_attributes, true))
                m_Valid = false;
            else
                throw new EntityWriteFailedException();

            return true;
        }

        /// <summary>
        /// Retrieves an active entity's information.
        /// </summary>
        /// <param name="ViewEnt">View entity struct.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        internal virtual unsafe bool Retrieve(view_ent* ViewEnt)
        {
            // Only a view the host really gave is loaded; the object is left as it was when the
            // view is gone.
            if (m_Valid && GetView(ViewEnt))
            {
                LoadDefaults(ViewEnt);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets or sets the coordinates of the current view.
        /// </summary>
        public Dorriria.Math.Matrix3D ViewMatrix
        {
            get { return m_ViewMatrix; }
            set { m_ViewMatrix = value; }
        }

        /// <summary>
        /// Gets or sets view origin.
        /// </summary>
        public Dorriria.Math.Point3D ViewOrigin
        {
            get { return m_ViewOrigin; }
            set { m_ViewOrigin = value; }
        }

        /// <summary>
        /// Gets or sets view work offset number.
        /// </summary>
        public Int16 WorkOffsetNumber
        {
            get { return m_WorkOffsetNumber; }
            set { m_WorkOffsetNumber = value; }
        }

        /// <summary>
        /// Gets or sets view name.
        /// </summary>
        public String ViewName
        {
            get { return m_ViewName; }
            set
            {
                // Names longer than 40 characters are cut to 40, the most the host's name field
                // holds beside its terminator.
                if (value.Length > 40)
                    m_ViewName = value.Substring(0, 40);
                else
                    m_ViewName = value;
                // An unacceptable name is then replaced with a generated one, so the stored name
                // can differ from the value that was assigned.
                EnsureNameValid();
            }
        }

        /// <summary>
        /// Gets or sets view comment.
        /// </summary>
        public String ViewComment
        {
            get { return m_ViewComment; }
            set
            {
                // Comments longer than 255 characters are cut to 255; a null value throws on
                // Length.
                if (value.Length > 255)
                    m_ViewComment = value.Substring(0, 255);
                else
                    m_ViewComment = value;
            }
        }

        /// <summary>
        /// Gets view number.
        /// </summary>
        public Int16 ViewNumber { get { return m_ViewNumber; } }

        /// <summary>
        /// Gets view ID.
        /// </summary>
        public Int16 ViewID { get { return m_ViewID; } }

        /// <summary>
        /// Returns true if the current view is locked.
        /// </summary>
        public unsafe bool IsLockedView
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                Plane* plane = Module1.GetPlane(Module1.getDorririaPlanes(), m_ViewID);
                // A view counts as locked if the host marks its plane locked, or if its ID falls
                // in the 1 to 7 range.
                if (null != plane && Module1.IsLocked(plane, true))
                    return true;

                return (m_ViewID >= 1 && m_ViewID <= 7) ? true : false;
            }
        }

        /// <summary>
        /// Returns true of the current view is in use.
        /// </summary>
        public unsafe bool IsInUseView
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return (0 != Module1.IsViewInUse(Module1.getDorririaPlanes(), m_ViewID)) ? true : false; }
        }

        /// <summary>
        /// This loops until IsViewNameOkay accepts the name, trying "NETHOOK VIEW [1]", then [2],
        /// and so on. It does not end if no candidate is ever accepted.
        /// </summary>
        private void EnsureNameValid()
        {
            Int32 unnamedSuffixNumber = 1;
            Boolean exitLoop = false;

            while (!exitLoop)
            {
                if (IsViewNameOkay(m_ViewName))
                    exitLoop = true;
                else
                {
                    m_ViewName = "NETHOOK VIEW [" + unnamedSuffixNumber.ToString() + "]";
                    unnamedSuffixNumber++;
                }
            }
        }
        #endregion
    }
}
