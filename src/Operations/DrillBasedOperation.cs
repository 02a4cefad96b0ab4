using System.Runtime.InteropServices;

namespace Dorriria.Operations
{
    /// <summary>
    /// Abstract base class of the operations that machine points.
    /// </summary>
    public abstract class DrillBasedOperation : Operation
    {
        /// <summary>
        /// Constructs a new operation.
        /// </summary>
        protected internal DrillBasedOperation()
            : base()
        {
        }

        /// <summary>
        /// Binds to the operation with this ID in the Operations Manager.
        /// </summary>
        internal DrillBasedOperation(int ID)
            : base(ID)
        {
        }

        /// <summary>
        /// Commits the operation, and with includePoints gives it the active points of the Dorriria point engine.
        /// </summary>
        /// <returns>True if the Operations Manager was updated.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        protected internal bool CommitOperation([MarshalAs(UnmanagedType.U1)] bool includePoints)
        {
            if (!this.CommitOperation())
                return false;
            return !includePoints || Module1.op_set_active_points(this.m_OpID);
        }

        /// <summary>
        /// Commits the operation to the Operations Manager.
        /// </summary>
        /// <param name="includePoints">True if the operation should use the active points in the Dorriria point engine.</param>
        /// <returns>True if the Operations Manager was updated.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Commit([MarshalAs(UnmanagedType.U1)] bool includePoints)
        {
            return this.CommitOperation(includePoints);
        }

        /// <summary>
        /// Commits the operation with the active points.
        /// </summary>
        /// <returns>True if the Operations Manager was updated.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Commit()
        {
            return this.CommitOperation(true);
        }
    }
}
