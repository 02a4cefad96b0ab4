using Dorriria.IO.Types;
using Dorriria.Math;

namespace Dorriria.Support.Events
{
    #region Public Structures

    /// <summary>
    /// Holds an integer 2D or screen space position.
    /// </summary>
    public struct sPoint
    {
        /// <summary>
        /// The values are 16-bit, so coordinates outside -32768..32767 cannot be stored. Callers
        /// must narrow to short themselves.
        /// </summary>
        private short m_x;
        private short m_y;

        /// <summary>
        /// Accesses and replaces the X value.
        /// </summary>
        public short x
        {
            get
            {
                return m_x;
            }
            set
            {
                m_x = value;
            }
        }

        /// <summary>
        /// Accesses and replaces the Y value.
        /// </summary>
        public short y
        {
            get
            {
                return m_y;
            }
            set
            {
                m_y = value;
            }
        }

        /// <summary>
        /// Initializes an sPoint with the specified point.
        /// </summary>
        /// <param name="x">X position.</param>
        /// <param name="y">Y position.</param>
        public sPoint(short x, short y)
            : this()
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Holds the data of a point on curve.
    /// </summary>
    public struct entData
    {
        /// <summary>
        /// A default-constructed entData, including the value in a new aPointData, has Values ==
        /// null; only this constructor allocates the two-element array.
        /// </summary>
        private double[] m_t;

        private System.IntPtr m_eptr;

        /// <summary>
        /// Accesses the entity database pointer and t.
        /// </summary>
        public System.IntPtr eptr
        {
            get
            {
                return m_eptr;
            }
        }

        /// <summary>
        /// Accesses and replaces the t of the entity.
        /// </summary>
        public double[] Values
        {
            get
            {
                return m_t;
            }
            set
            {
                m_t = value;
            }
        }

        /// <summary>
        /// Initializes an entData structure with the specified entity database pointer and t.
        /// </summary>
        /// <param name="eptr">Entity database pointer.</param>
        /// <param name="t1">T 1 of the entity.</param>
        /// <param name="t2">T 2 of the entity.</param>
        public entData(System.IntPtr eptr, double t1, double t2)
            : this()
        {
            // The array is allocated before the two t values are stored, and the property returns
            // this same array. Copies of the struct therefore share it, and writing through Values
            // on one copy is seen by all of them.
            Values = new double[2];
            m_eptr = eptr;
            Values[0] = t1;
            Values[1] = t2;
        }
    }

    /// <summary>
    /// Post processing point data.
    /// </summary>
    public struct aPointData
    {
        /// <summary>
        /// All fields are read-only after construction. Values can be set only through the
        /// constructor, so a default instance has zeroed points and entData with null Values.
        /// </summary>
        private char m_id;

        private Point3D m_pt;

        private entData m_ent1;

        private entData m_ent2;

        private bool m_relative;

        private Point3D m_refPt;

        private Point3D m_xyz;

        /// <summary>
        /// Accesses the char type point ID.
        /// </summary>
        public char id
        {
            // The MarshalAs attributes fix the native layout of these fields for interop: char as
            // a 2-byte unsigned value and bool as one byte. They have to match the native side.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            get
            {
                return m_id;
            }
        }

        /// <summary>
        /// Accesses the point's position.
        /// </summary>
        public Point3D pt
        {
            get
            {
                return m_pt;
            }
        }

        /// <summary>
        /// Accesses the EntData of the first entity.
        /// </summary>
        public entData ent1
        {
            get
            {
                return m_ent1;
            }
        }

        /// <summary>
        /// Accesses the EntData of the second entity.
        /// </summary>
        public entData ent2
        {
            get
            {
                return m_ent2;
            }
        }

        /// <summary>
        /// Accesses true if the point is relative.
        /// </summary>
        public bool relative
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return m_relative;
            }
        }

        /// <summary>
        /// Accesses the point's reference position.
        /// </summary>
        public Point3D refPt
        {
            get
            {
                return m_refPt;
            }
        }

        /// <summary>
        /// Accesses the point's position.
        /// </summary>
        public Point3D xyz
        {
            get
            {
                return m_xyz;
            }
        }

        /// <summary>
        /// Initializes an aPointData structure with the specified id, point, entDatas, relative, reference point, and xyz point.
        /// </summary>
        /// <param name="id">The point ID.</param>
        /// <param name="pt">The point's position.</param>
        /// <param name="ent1">The EntData of the first entity.</param>
        /// <param name="ent2">The EntData of the second entity.</param>
        /// <param name="relative">True if the point is relative.</param>
        /// <param name="refPt">The point's reference position.</param>
        /// <param name="xyz">The point's position.</param>
        public aPointData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
char id, Point3D pt, entData ent1, entData ent2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
bool relative, Point3D refPt, Point3D xyz)
        {
            m_id = id;
            m_pt = pt;
            m_ent1 = ent1;
            m_ent2 = ent2;
            m_relative = relative;
            m_refPt = refPt;
            m_xyz = xyz;
        }
    }

    /// <summary>
    /// Solids-related data including the pick tag and body ids.
    /// </summary>
    public struct psHitData
    {
        /// <summary>
        /// Like aPointData, this struct is filled in only by its constructor and exposes only
        /// getters.
        /// </summary>
        private short m_type;

        private int m_pId;

        private int m_body_pId;

        private Point3D m_point;

        private double m_selDist;

        private double m_selDepth;

        private System.IntPtr m_eptr;

        /// <summary>
        /// Accesses the picked entity type.
        /// </summary>
        public short type
        {
            get
            {
                return m_type;
            }
        }

        /// <summary>
        /// Accesses the solid face pick tag ID.
        /// </summary>
        public int pId
        {
            get
            {
                return m_pId;
            }
        }

        /// <summary>
        /// Accesses the solid body pick tag ID.
        /// </summary>
        public int body_pId
        {
            get
            {
                return m_body_pId;
            }
        }

        /// <summary>
        /// Accesses the coordinates where the face was selected.
        /// </summary>
        public Point3D point
        {
            get
            {
                return m_point;
            }
        }

        /// <summary>
        /// Accesses estimated distance from selected edge.
        /// </summary>
        public double selDist
        {
            get
            {
                return m_selDist;
            }
        }


        /// <summary>
        /// Accesses distance between placed point and solid face.
        /// </summary>
        public double selDepth
        {
            get
            {
                return m_selDepth;
            }
        }

        /// <summary>
        /// Accesses the entity database pointer for the selected face.
        /// </summary>
        public System.IntPtr eptr
        {
            get
            {
                return m_eptr;
            }
        }

        /// <summary>
        /// Initializes a psHitData structure with the specified type, psTagID, psBodyID, point, selDist, selDepth, and eptr.
        /// </summary>
        /// <param name="type">The picked entity type.</param>
        /// <param name="psTagID">The solid face pick tag ID.</param>
        /// <param name="psBodyID">The solid body pick tag ID.</param>
        /// <param name="point">The coordinates where the face was selected.</param>
        /// <param name="selDist">Estimated distance from selected edge.</param>
        /// <param name="selDepth">Distance between placed point and solid face.</param>
        /// <param name="eptr">The entity database pointer for the selected face.</param>
        public psHitData(short type, int psTagID, int psBodyID, Point3D point, double selDist, double selDepth, System.IntPtr eptr)
        {
            m_type = type;
            m_pId = psTagID;
            m_body_pId = psBodyID;
            m_point = point;
            m_selDist = selDist;
            m_selDepth = selDepth;
            m_eptr = eptr;
        }
    }


    /// <summary>
    /// Contains information about a mouse event in Dorriria as well as providing
    /// information used to set up additional stages of a user-defined operation.
    /// </summary>
    public class UIEventData : System.IDisposable
    {
        #region Private Members

        private UIEventType m_type;

        private double[] m_selPointT;

        private System.IntPtr m_selEntDbPtr;

        private bool m_selected_b4;

        private Point2D m_selPos;

        private sPoint m_cursorPos;

        private aPointData m_aPtData;

        private char m_selOption;

        private Point3D m_ptWorld;

        private Point3D m_ptView;

        private Point3D m_ptProjWorld;

        private Point3D m_ptProjView;

        private short m_key;

        private int m_state;

        private bool m_leftBtnDown;

        private bool m_rightBtnDown;

        private bool m_ctrlball;

        private bool m_shftball;

        private uint m_commandID;

        private System.IntPtr m_wparam;

        private System.IntPtr m_lparam;

        private short m_solidPickMask;

        private psHitData m_psHitData;

        /// <summary>
        /// Each list is exposed directly by its getter, so callers share it and changes are seen by
        /// every holder of this event.
        /// </summary>
        private System.Collections.Generic.List<Dorriria.Database.Chain> m_chains;

        private System.Collections.Generic.List<System.IntPtr> m_SelectedEntsDbPtrs;

        private System.Drawing.Rectangle m_WindowsRect;

        private System.Collections.Generic.List<Dorriria.Math.Point2D> m_WindowsCorners;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a UIEventData object.
        /// </summary>
        public UIEventData()
        {
            // The two-element t array and the lists are created up front, so a new instance never
            // returns null from these properties. The setters, however, accept null and replace
            // the objects.
            m_selPointT = new double[2];
            m_SelectedEntsDbPtrs = new System.Collections.Generic.List<System.IntPtr>();
            m_WindowsCorners = new System.Collections.Generic.List<Dorriria.Math.Point2D>();
            m_chains = new System.Collections.Generic.List<Dorriria.Database.Chain>();
        }

        /// <summary>
        /// Cleanup is empty, so Dispose releases nothing. The IntPtr fields are only held here and
        /// are never freed by this class.
        /// </summary>
        private void Cleanup()
        {
        }

        #endregion

        #region Public Accessible Members
        /// <value>Global mouse event type.</value>
        public UIEventType Type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }

        /// <value>Entity t of the point.</value>
        public double[] SelectPointT
        {
            // The getter returns the stored array itself, so callers who change its elements
            // change this event's data.
            get
            {
                return m_selPointT;
            }
            set
            {
                m_selPointT = value;
            }
        }

        /// <value>Entity database pointer of the point.</value>
        public System.IntPtr SelectedEntDbPointer
        {
            get
            {
                return m_selEntDbPtr;
            }
            set
            {
                m_selEntDbPtr = value;
            }
        }

        /// <value>Specifies whether or not the selected entity was selected before the current selection event.</value>
        public bool Selected_b4
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return m_selected_b4;
            }
            // The one-byte bool marshalling here and on the other flag properties must match the
            // native side that fills this object.
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                m_selected_b4 = value;
            }
        }

        /// <summary>
        /// Position of selected point in it's current workplane (View) coordinate system.
        /// </summary>
        public Point2D SelectedPointPosition
        {
            get
            {
                return m_selPos;
            }
            set
            {
                m_selPos = value;
            }
        }

        /// <value>The position of the cursor.</value>
        public sPoint CursorPosition
        {
            get
            {
                return m_cursorPos;
            }
            set
            {
                m_cursorPos = value;
            }
        }

        /// <value>Post processing points data.</value>
        public aPointData aPointData
        {
            get
            {
                return m_aPtData;
            }
            set
            {
                m_aPtData = value;
            }
        }

        /// <value>Selection Option character. (Reference: User Manual).</value>
        public char SelectionOption
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            get
            {
                return m_selOption;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
            set
            {
                m_selOption = value;
            }
        }

        /// <value>Coordinates of mouse in the world co-ordinates space.</value>
        public Point3D PointWorld
        {
            get
            {
                return m_ptWorld;
            }
            set
            {
                m_ptWorld = value;
            }
        }

        /// <value>Coordinates of mouse in the view co-ordinates space.</value>
        public Point3D PointView
        {
            get
            {
                return m_ptView;
            }
            set
            {
                m_ptView = value;
            }
        }

        /// <value>Coordinates of mouse in the projected world co-ordinates space (0->1).</value>
        public Point3D PointProjectedWorld
        {
            get
            {
                return m_ptProjWorld;
            }
            set
            {
                m_ptProjWorld = value;
            }
        }

        /// <value>Coordinates of mouse in the projected screen co-ordinates space (Pixels).</value>
        public Point3D PointProjectedView
        {
            get
            {
                return m_ptProjView;
            }
            set
            {
                m_ptProjView = value;
            }
        }

        /// <value>Virtual key code of any key pressed during PointUp/Down message.</value>
        public short Key
        {
            get
            {
                return m_key;
            }
            set
            {
                m_key = value;
            }
        }

        /// <value>State of Mouse Buttons and keys. (A combination of MK_(Virtual Key Constant) flags. See in Win32.)</value>
        public int State
        {
            get
            {
                return m_state;
            }
            set
            {
                m_state = value;
            }
        }

        /// <value>Specifies whether or not the left mouse button is down.</value>
        public bool LeftButtonDown
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return m_leftBtnDown;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                m_leftBtnDown = value;
            }
        }

        /// <value>Specifies whether or not the right mouse button is down.</value>
        public bool RightButtonDown
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return m_rightBtnDown;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                m_rightBtnDown = value;
            }
        }

        /// <value>Specifies whether or not the Control key is down.</value>
        public bool CtrlKeyDown
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return m_ctrlball;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                m_ctrlball = value;
            }
        }

        /// <value>Specifies whether or not the Shift key is down.</value>
        public bool ShiftKeyDown
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return m_shftball;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                m_shftball = value;
            }
        }

        /// <value>Command ID.</value>
        public uint CommandID
        {
            get
            {
                return m_commandID;
            }
            set
            {
                m_commandID = value;
            }
        }

        /// <value>wParam field of the caught Windows event.</value>
        public System.IntPtr wparam
        {
            get
            {
                return m_wparam;
            }
            set
            {
                m_wparam = value;
            }
        }

        /// <value>lParam field of the caught Windows event.</value>
        public System.IntPtr lparam
        {
            get
            {
                return m_lparam;
            }
            set
            {
                m_lparam = value;
            }
        }

        /// <value>Solid pick mask.</value>
        public short SolidPickMask
        {
            get
            {
                return m_solidPickMask;
            }
            set
            {
                m_solidPickMask = value;
            }
        }

        /// <value>Solids related hit data. This includes Pick Tag ID, position information and distance information.</value>
        public psHitData psHitData
        {
            get
            {
                return m_psHitData;
            }
            set
            {
                m_psHitData = value;
            }
        }

        public System.Collections.Generic.List<Dorriria.Database.Chain> Chains
        {
            get
            {
                return m_chains;
            }
            set
            {
                m_chains = value;
            }
        }

        public System.Collections.Generic.List<System.IntPtr> SelectedEntsDbPointers
        {
            get
            {
                return m_SelectedEntsDbPtrs;
            }
            set
            {
                m_SelectedEntsDbPtrs = value;
            }
        }

        public System.Drawing.Rectangle WindowsRect
        {
            get
            {
                return m_WindowsRect;
            }
            set
            {
                m_WindowsRect = value;
            }
        }

        public System.Collections.Generic.List<Dorriria.Math.Point2D> WindowsCorners
        {
            get
            {
                return m_WindowsCorners;
            }
            set
            {
                m_WindowsCorners = value;
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion


        /// <summary>
        /// Calling this with false does nothing, since there is no unmanaged state to release on
        /// the finalizer path.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Cleanup();
            }
        }
    }
    #endregion
}
