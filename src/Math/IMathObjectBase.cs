namespace Dorriria.Math
{
    /// <summary>
    /// Common base of the Dorriria math value types.
    /// </summary>
    public interface IMathObjectBase
    {
    }
}
