using Dorriria.Database;

namespace Dorriria.Curves
{
    /// <summary>
    /// Curve geometry that is a NURBS curve. Named by the type library only.
    /// </summary>
    public abstract class NURBSCurveGeometry : CurveGeometry
    {
    }
}
