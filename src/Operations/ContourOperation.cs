namespace Dorriria.Operations
{
    /// <summary>
    /// A contour operation. Named by the type library only.
    /// </summary>
    public abstract class ContourOperation : ChainBasedOperation
    {
    }
}
