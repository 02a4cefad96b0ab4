using Dorriria.Database; 
using Dorriria.Database.Types;
using Dorriria.Math;


namespace Dorriria.Operations
{
    /// <summary>
    /// Defines a Nesting Operation to permit Nesting SetUp to interact.
    /// </summary>
    public class NestingOperation : Operation
    {
        /// <summary>
        /// The operation is looked up by its existing database ID.
        /// </summary>
        internal NestingOperation(int ID)
            : base(ID)
        {
        }
        /// <summary>
        /// Constructs a default nest operation.
        /// </summary>
        internal NestingOperation()
            : base()
        {
        }
        /// <summary>
        /// Adds nothing to the base commit.
        /// </summary>
        internal override unsafe bool Commit(operation* Op)
        {
            return base.Commit(Op);
        }
        internal override unsafe void LoadDefaults(operation* Op)
        {
            base.LoadDefaults(Op);
        }

    }
}
