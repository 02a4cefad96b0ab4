namespace Dorriria.Operations
{
    /// <summary>
    /// A helix bore operation. Named by the type library only.
    /// </summary>
    public abstract class HelixBoreOperation : DrillBasedOperation
    {
    }
}
