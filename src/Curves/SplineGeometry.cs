using Dorriria.Database;

namespace Dorriria.Curves
{
    /// <summary>
    /// Curve geometry that is a parametric spline. Named by the type library only.
    /// </summary>
    public abstract class SplineGeometry : CurveGeometry
    {
    }
}
