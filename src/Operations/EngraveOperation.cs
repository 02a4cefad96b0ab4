namespace Dorriria.Operations
{
    /// <summary>
    /// A engrave operation. Named by the type library only.
    /// </summary>
    public abstract class EngraveOperation : ChainBasedOperation
    {
    }
}
