namespace Dorriria.Operations
{
    /// <summary>
    /// A facing operation. Named by the type library only.
    /// </summary>
    public abstract class FacingOperation : ChainBasedOperation
    {
    }
}
