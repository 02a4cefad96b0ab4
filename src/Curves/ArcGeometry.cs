using Dorriria.Math;
using Dorriria.Database;
using Dorriria.Support;

namespace Dorriria.Curves
{
    public partial class ArcGeometry : CurveGeometry
    {
        /// <summary>
        /// A null view, or one that is neither valid nor committable, falls back to the TPlane view
        /// number.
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
                    // A view that fails validation gets one Commit attempt before the fallback.
                    valid = View.Commit();
                }
                if (valid)
                {
                    m_ViewNumber = (short)View.ViewNumber;
                }
                else
                {
                  m_ViewNumber = (short)Module1.tp_view_del_to_num(Module1.GetSystemPlanes(), PlaneType.TPlane);
                }
            }
            // m_View is rebuilt from the number, so it is never the caller's instance.
            m_View = new MCView(m_ViewNumber);
        }

        public unsafe ArcGeometry(short ViewNumber, Point3D CenterPoint, double Radius, double StartAngleDegrees, double EndAngleDegrees)
        {
            MCView[] viewList = null;
            Data = new Arc3D(CenterPoint, Radius, StartAngleDegrees, EndAngleDegrees);
            // A number with no matching view falls back to the TPlane view.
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

        public unsafe ArcGeometry(Arc3D ArcData)
        {
          Data = ArcData;
          m_ViewNumber = (short)Module1.tp_view_del_to_num(Module1.GetSystemPlanes(), PlaneType.TPlane);
        }

        /// <summary>
        /// The default arc has radius 1 and runs from 0 to 360 degrees around new Point3D().
        /// </summary>
        public unsafe ArcGeometry()
        {
          Point3D center = new Point3D();
          Arc3D tempArc = new Arc3D(center, 1, 0, 360);
          Data = tempArc;
          m_ViewNumber = (short)Module1.tp_view_del_to_num(Module1.GetSystemPlanes(), PlaneType.TPlane);
        }

        /// <summary>
        /// Data is set to the default full circle only when loading by ID leaves the geometry
        /// invalid.
        /// </summary>
        internal ArcGeometry(int ID) : base(ID)
        {
          if (!m_Valid)
          {
            Point3D center = new Point3D();
            Arc3D tempArc = new Arc3D(center, 1, 0, 360);
            Data = tempArc;
          }
        }

        public Arc3D Data;

        public unsafe MCView View
        {
            get { return m_View; }
            set 
            {
                // Same order as the constructor: validate, then try Commit, then fall back to the
                // TPlane view.
                bool valid = value.Validate();
                if (!valid) valid = value.Commit();
                if (!valid)
                {
                  value = new MCView((short)Module1.tp_view_del_to_num(Module1.GetSystemPlanes(), PlaneType.TPlane));
                }
                m_View = value; 
            }
        }

        public short ViewNumber
        {
            get { return m_ViewNumber; }
            set { m_ViewNumber = value; }
        }

        private short m_ViewNumber;
        private MCView m_View;

        #region Operator methods

        public override string ToString()
        {
            string arcString = string.Format("{0}", Data);
            return arcString;
        }

        #endregion Operator methods
    }
}
