using System.Runtime.InteropServices;
using Dorriria.Database;

namespace Dorriria.Operations
{
    /// <summary>
    /// Abstract base class of the operations that machine chains.
    /// </summary>
    public abstract class ChainBasedOperation : Operation
    {
        /// <summary>
        /// The chains of the operation.
        /// </summary>
        protected internal Chain[] m_Chains;

        /// <summary>
        /// Constructs a new operation.
        /// </summary>
        protected internal ChainBasedOperation()
            : base()
        {
        }

        /// <summary>
        /// Binds to the operation with this ID in the Operations Manager.
        /// </summary>
        internal ChainBasedOperation(int ID)
            : base(ID)
        {
        }

        /// <summary>
        /// Replaces the chains of the operation.
        /// </summary>
        /// <param name="NewChainArray">The chains.</param>
        public virtual void SetChainArray(Chain[] NewChainArray)
        {
            this.m_Chains = NewChainArray;
        }

        /// <summary>
        /// Commits the operation, and with includeChains gives it its chains.
        /// </summary>
        /// <returns>True if the Operations Manager was updated.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        protected internal unsafe bool CommitOperation([MarshalAs(UnmanagedType.U1)] bool includeChains)
        {
            if (!this.CommitOperation())
                return false;
            if (!includeChains)
                return true;
            Chain[] chains = this.m_Chains ?? new Chain[0];
            int[] counts = new int[chains.Length];
            System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
            for (int i = 0; i < chains.Length; i++)
            {
                int[] chainIDs = chains[i].GetEntityIDs();
                counts[i] = chainIDs.Length;
                ids.AddRange(chainIDs);
            }
            fixed (int* pIDs = ids.ToArray(), pCounts = counts)
            {
                return Module1.op_set_chains(this.m_OpID, pIDs, pCounts, chains.Length);
            }
        }

        /// <summary>
        /// Commits the operation to the Operations Manager.
        /// </summary>
        /// <param name="includeChains">True if the operation's chains are committed with it.</param>
        /// <returns>True if the Operations Manager was updated.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Commit([MarshalAs(UnmanagedType.U1)] bool includeChains)
        {
            return this.CommitOperation(includeChains);
        }

        /// <summary>
        /// Commits the operation with its chains.
        /// </summary>
        /// <returns>True if the Operations Manager was updated.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Commit()
        {
            return this.CommitOperation(true);
        }
    }
}
