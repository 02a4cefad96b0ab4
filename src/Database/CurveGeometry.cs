/*
 * Abstract base for curves: each subclass must report both end points, and the constructors pass
 * straight to Geometry.
 */
using Dorriria.Math;

namespace Dorriria.Database
{
    public abstract class CurveGeometry : Geometry
    {
        protected CurveGeometry() : base()
        {
        }

        internal CurveGeometry(int ID) : base(ID)
        {
        }

        public abstract Point3D EndPoint1 { get; }
        public abstract Point3D EndPoint2 { get; }
    }
}
