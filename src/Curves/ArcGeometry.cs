/*
 * Wraps an Arc3D together with the host view that the arc lies in. m_ViewNumber and m_View are
 * kept matching, so StoreData can write the number while PointAt, the end points and XformData use
 * the view matrix rows as the arc's plane axes. When a requested view cannot be validated,
 * committed or found, the constructors and the View setter fall back to the view number the host
 * gives for the TPlane. LoadData and StoreData move the center, radius, angles in degrees and view
 * number between Data and the host entity record.
 */
using Dorriria.Math;
using Dorriria.Database;
using Dorriria.Support;
using Dorriria.IO;

namespace Dorriria.Curves
{
    public partial class ArcGeometry : CurveGeometry
    {
        /// <summary>
        /// A null view means the TPlane view. A view that fails Validate is committed, and the
        /// TPlane view is used only when that also fails.
        /// </summary>
        public unsafe ArcGeometry(MCView View, Point3D CenterPoint, double Radius, double StartAngleDegrees, double EndAngleDegrees)
        {
            Data = new Arc3D(CenterPoint, Radius, StartAngleDegrees, EndAngleDegrees);
            if (View == null)
            {
                m_ViewNumber = (short)Module1.tp_view_del_to_num(Module1.GetSystemPlanes(), PlaneType.TPlane);
            }
            else
            {
                bool valid = View.Validate();
                if (!valid)
                {
                    valid = View.Commit();
                }
                if (valid)
                {
                    m_ViewNumber = View.ViewNumber;
                }
                else
                {
                  m_ViewNumber = (short)Module1.tp_view_del_to_num(Module1.GetSystemPlanes(), PlaneType.TPlane);
                }
            }
            // m_View is rebuilt from the number rather than kept as the passed object, so it
            // matches m_ViewNumber.
            m_View = new MCView(m_ViewNumber);
        }

        public unsafe ArcGeometry(short ViewNumber, Point3D CenterPoint, double Radius, double StartAngleDegrees, double EndAngleDegrees)
        {
            MCView[] viewList = null;
            Data = new Arc3D(CenterPoint, Radius, StartAngleDegrees, EndAngleDegrees);
            // The requested number is kept only when the host search returns at least one view for
            // it.
            viewList = SearchManager.GetViews(ViewNumber);
            if (viewList.Length > 0)
            {
                m_ViewNumber = ViewNumber;
            }
            else
            {
              m_ViewNumber = (short)Module1.tp_view_del_to_num(Module1.GetSystemPlanes(), PlaneType.TPlane);
            }
            m_View = new MCView(m_ViewNumber);
        }

        /// <summary>
        /// Takes the arc as given and places it in the TPlane view.
        /// </summary>
        public unsafe ArcGeometry(Arc3D ArcData)
        {
          Data = ArcData;
          m_ViewNumber = (short)Module1.tp_view_del_to_num(Module1.GetSystemPlanes(), PlaneType.TPlane);
          m_View = new MCView(m_ViewNumber);
        }

        public unsafe ArcGeometry()
        {
          // The default arc is a full circle of radius 1 about the default point, running from 0
          // to 360 degrees, in the TPlane view.
          Data = new Arc3D(new Point3D(), 1, 0, 360);
          m_ViewNumber = (short)Module1.tp_view_del_to_num(Module1.GetSystemPlanes(), PlaneType.TPlane);
          m_View = new MCView(m_ViewNumber);
        }

        /// <summary>
        /// Data is set to the default full circle in the TPlane view only when loading by ID leaves
        /// the geometry invalid.
        /// </summary>
        internal unsafe ArcGeometry(int ID) : base(ID)
        {
          if (!m_Valid)
          {
            Data = new Arc3D(new Point3D(), 1, 0, 360);
            m_ViewNumber = (short)Module1.tp_view_del_to_num(Module1.GetSystemPlanes(), PlaneType.TPlane);
            m_View = new MCView(m_ViewNumber);
          }
        }

        public Arc3D Data;

        public unsafe MCView View
        {
            get { return m_View; }
            set 
            {
                // A null value, or a view that fails both Validate and Commit, is replaced by the
                // TPlane view, so a set never stores null.
                bool valid = value != null && value.Validate();
                if (!valid && value != null) valid = value.Commit();
                if (!valid)
                {
                  value = new MCView((short)Module1.tp_view_del_to_num(Module1.GetSystemPlanes(), PlaneType.TPlane));
                }
                m_View = value; 
                m_ViewNumber = value.ViewNumber;
            }
        }

        public short ViewNumber
        {
            get { return m_ViewNumber; }
            // No check is made here: any number is stored and a new MCView is built for it.
            set { m_ViewNumber = value; m_View = new MCView(value); }
        }

        /// <summary>
        /// The point at the start angle, on the circle in the plane of the arc's view.
        /// </summary>
        public override Point3D EndPoint1
        {
            get { return PointAt(Data.StartAngleDegrees); }
        }

        /// <summary>
        /// The point at the end angle, on the circle in the plane of the arc's view.
        /// </summary>
        public override Point3D EndPoint2
        {
            get { return PointAt(Data.EndAngleDegrees); }
        }

        /// <summary>
        /// The angle is measured from the view matrix's first row toward its second: point = center
        /// + r·cos(a)·Row1 + r·sin(a)·Row2. With r = 2 at 90 degrees, cos is about zero and sin is
        /// one, so the point is center + 2·Row2.
        /// </summary>
        private Point3D PointAt(double AngleDegrees)
        {
            double angle = VectorManager.DegreesToRadians(AngleDegrees);
            return Data.CenterPoint + VectorManager.Scale(m_View.ViewMatrix.Row1, Data.Radius * System.Math.Cos(angle)) +
                VectorManager.Scale(m_View.ViewMatrix.Row2, Data.Radius * System.Math.Sin(angle));
        }

        internal override unsafe void LoadData(ent* Ent)
        {
            // Reads the center, radius, both angles in degrees and the view number from the
            // record's arc part, then builds the view for that number.
            Data = new Arc3D(new Point3D(&Ent->u.arc.c), Ent->u.arc.r, Ent->u.arc.sa, Ent->u.arc.ea);
            m_ViewNumber = Ent->u.arc.view;
            m_View = new MCView(m_ViewNumber);
        }

        internal override unsafe bool StoreData(ent* Ent)
        {
            // Tags the record as an arc before the arc fields are filled.
            Ent->id_type = Module1.A_ID;
            Data.CenterPoint.ConvertDorriria(&Ent->u.arc.c);
            Ent->u.arc.r = Data.Radius;
            Ent->u.arc.sa = Data.StartAngleDegrees;
            Ent->u.arc.ea = Data.EndAngleDegrees;
            Ent->u.arc.view = m_ViewNumber;
            return true;
        }

        /// <summary>
        /// The arc must stay in a plane of its view; a reflection reverses its direction.
        /// </summary>
        internal override bool XformData(Point3D Fixed, Matrix3D Linear, Point3D Shift)
        {
            // x and y are the view's first two axes after the linear part. If either gains a
            // component of at least SystemTolerance along the view normal Row3, the arc would
            // leave its view's plane, so false is returned and Data is left unchanged.
            Matrix3D frame = m_View.ViewMatrix;
            Point3D x = Apply(Linear, frame.Row1);
            Point3D y = Apply(Linear, frame.Row2);
            if (System.Math.Abs(x * frame.Row3) >= SettingsManager.SystemTolerance || System.Math.Abs(y * frame.Row3) >= SettingsManager.SystemTolerance)
                return false;
            // The angle, in the arc's plane, that the view's X axis is turned to.
            double turn = VectorManager.AngleDegrees(new Point2D(x * frame.Row1, x * frame.Row2));
            // The sweep is kept as it is, so only the start angle has to be recomputed.
            double sweep = Data.EndAngleDegrees - Data.StartAngleDegrees;
            // When the sign test of x and y against the normal is negative, each angle θ lands at
            // turn − θ, so the old end gives the new start. Otherwise the angles simply shift by
            // turn. With turn 90, start 10 and end 40, the positive case gives 100 to 130 and the
            // negative case gives 50 to 80.
            double start = ((x / y) * frame.Row3 < 0) ? turn - Data.EndAngleDegrees : turn + Data.StartAngleDegrees;
            // Wraps the start into [0, 360). For example, -30 gives -30 − 360·floor(-0.083) = 330,
            // and 370 gives 10. The end is start plus sweep, so it can pass 360.
            start = start - 360.0 * System.Math.Floor(start / 360.0);
            // The center goes through the full transform, but the radius is scaled only by the
            // length of the transformed X axis.
            Data = new Arc3D(Apply(Fixed, Linear, Shift, Data.CenterPoint), Data.Radius * VectorManager.Length(x), start, start + sweep);
            return true;
        }

        private short m_ViewNumber;
        private MCView m_View;

        #region Operator methods

        public override string ToString()
        {
            return string.Format("{0}", Data);
        }

        #endregion Operator methods
    }
}
