namespace Dorriria.Math
{
    /// <summary>
    /// A three-dimensional Dorriria math value type.
    /// </summary>
    public interface IMathObject3D : IMathObjectBase
    {
    }
}
