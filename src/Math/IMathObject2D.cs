namespace Dorriria.Math
{
    /// <summary>
    /// A two-dimensional Dorriria math value type.
    /// </summary>
    public interface IMathObject2D : IMathObjectBase
    {
    }
}
