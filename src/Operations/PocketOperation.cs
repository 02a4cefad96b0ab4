namespace Dorriria.Operations
{
    /// <summary>
    /// A pocket operation. Named by the type library only.
    /// </summary>
    public abstract class PocketOperation : ChainBasedOperation
    {
    }
}
