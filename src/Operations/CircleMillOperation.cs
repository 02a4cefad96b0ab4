namespace Dorriria.Operations
{
    /// <summary>
    /// A circle mill operation. Named by the type library only.
    /// </summary>
    public abstract class CircleMillOperation : DrillBasedOperation
    {
    }
}
