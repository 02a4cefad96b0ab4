namespace Dorriria.Operations
{
    /// <summary>
    /// A engrave operation. Named by the type library only.
    /// </summary>
    public class EngraveOperation
    {
    }
}
