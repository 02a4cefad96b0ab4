using Dorriria.Database;

namespace Dorriria.Curves
{
    /// <summary>
    /// Curve geometry that is a line. Named by the type library only.
    /// </summary>
    public abstract class LineGeometry : CurveGeometry
    {
    }
}
