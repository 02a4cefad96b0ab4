/*
 * Records a point picked on a geometry entity: the entity's database ID, a PointEntryCode telling
 * which point of it was taken, and the position. All three are fixed at construction and read
 * through properties.
 */
using Dorriria.Math;
using Dorriria.BasicGeometry;
using Dorriria.Curves;

namespace Dorriria.Database
{
    public class AssociativePoint
    {
        public enum LinkingPointType
        {
            None, 
            Clearance,
            Retract,
            FeedPlane,
            TopOfStock,
            Depth
        }

        public enum PointEntryCode
        {
            None = 32,
            Center = 67,
            EndPoint = 69,
            MidPoint = 77,
            Point = 80,
            QuadrantPoint = 85,
            Entity = 43,
            ArcCenterPoint = 65,
            EndPoint1 = 49,
            EndPoint2 = 50
        }

        /// <summary>
        /// The entity is committed first so that it has an ID. A null entity or a failed commit
        /// stores ID 0, while the code and position are kept as passed.
        /// </summary>
        public AssociativePoint(Geometry entity, PointEntryCode pec, Point3D position)
        {
            if (entity != null && entity.Commit() == true)
                m_AssociativeEntityId = entity.GetGeometryID();
            else
                m_AssociativeEntityId = 0;
            m_PointEntryCode = pec;
            m_Point = position;
        }

        /// <summary>
        /// Follows the same commit rule. The code is Point and the position is the entity's Data,
        /// which stays at the default Point3D when the entity is null.
        /// </summary>
        public AssociativePoint(PointGeometry entity)
        {
            if (entity != null && entity.Commit() == true)
                m_AssociativeEntityId = entity.GetGeometryID();
            else
                m_AssociativeEntityId = 0;
            m_PointEntryCode = PointEntryCode.Point;
            if (entity != null)
                m_Point = entity.Data;
        }

        public PointEntryCode PointEntryCodeType
        {
            get { return m_PointEntryCode; }
        }

        public Point3D PointPosition
        {
            get { return m_Point; }
        }

        public int AssociativeEntityId
        {
            get { return m_AssociativeEntityId; }
        }

        private int m_AssociativeEntityId;
        private PointEntryCode m_PointEntryCode;
        private Point3D m_Point;
    }
}
