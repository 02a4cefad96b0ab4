namespace Dorriria.Operations
{
    /// <summary>
    /// An engrave operation. Named by the type library only.
    /// </summary>
    public abstract class EngraveOperation : ChainBasedOperation
    {
    }
}
