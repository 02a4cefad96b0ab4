using System.Runtime.InteropServices;
using Dorriria.Database;

namespace Dorriria.Operations
{
    /// <summary>
    /// Abstract base class of the operations in the Dorriria Operations Manager.
    /// </summary>
    public abstract class Operation : Entity
    {
        /// <summary>
        /// Constructs a new operation that is not in the Operations Manager until it is committed.
        /// </summary>
        protected internal Operation()
            : base()
        {
            this.LoadDefaults();
        }

        /// <summary>
        /// Binds to the operation with this ID in the Operations Manager; Retrieve loads it.
        /// </summary>
        internal Operation(int ID)
            : base()
        {
            this.m_OpID = ID;
            this.m_Valid = true;
            this.LoadDefaults();
        }

        /// <summary>
        /// Gets or sets the slot of the <see cref="Tool"/> the operation uses; 0 is no tool.
        /// </summary>
        public int ToolSlot
        {
            get { return this.m_SlotID; }
            set { this.m_SlotID = value; }
        }

        /// <summary>
        /// Loads the settings of an empty operation record.
        /// </summary>
        protected override unsafe void LoadDefaults()
        {
            operation Op = new operation();
            this.LoadDefaults(&Op);
        }

        /// <summary>
        /// Copies the operation record into the object; each type loads its own parameters.
        /// </summary>
        internal virtual unsafe void LoadDefaults(operation* Op)
        {
            this.m_SlotID = Op->slot;
        }

        /// <summary>
        /// Copies the object into the operation record; each type writes its own parameters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal virtual unsafe bool Commit(operation* Op)
        {
            Op->slot = this.m_SlotID;
            return true;
        }

        /// <summary>
        /// Copies the tool's feeds and speeds into the operation record; types that take more from the tool add it.
        /// </summary>
        internal virtual unsafe void ToolSettingsFrom(tp_tool* Tl, operation* Op)
        {
            Op->feed = Tl->feed;
            Op->plunge = Tl->plunge;
            Op->retract = Tl->retract;
            Op->rpm = Tl->rpm;
        }

        /// <summary>
        /// Adds the operation to the Operations Manager, or updates it when it is there already.
        /// </summary>
        /// <returns>True if the Operations Manager was updated.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        protected internal unsafe bool CommitOperation()
        {
            operation Op = new operation();
            if (this.m_Valid && !Module1.op_read(this.m_OpID, &Op))
                return false;
            if (!this.Commit(&Op))
                return false;
            if (this.m_Valid)
                return Module1.op_update(&Op);
            this.m_OpID = Module1.op_add(&Op);
            this.m_Valid = this.m_OpID > 0;
            return this.m_Valid;
        }

        /// <summary>
        /// Commits the operation to the Operations Manager.
        /// </summary>
        /// <returns>True if the Operations Manager was updated.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Commit()
        {
            return this.CommitOperation();
        }

        /// <summary>
        /// Checks that the operation is still in the Operations Manager.
        /// </summary>
        /// <returns>True if the operation is there.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Validate()
        {
            operation Op;
            return this.m_Valid && Module1.op_read(this.m_OpID, &Op);
        }

        /// <summary>
        /// Deletes the operation from the Operations Manager.
        /// </summary>
        /// <returns>True if the operation was deleted.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Delete()
        {
            if (!this.m_Valid || !Module1.op_delete(this.m_OpID))
                return false;
            this.m_Valid = false;
            return true;
        }

        /// <summary>
        /// Reloads the operation from the Operations Manager.
        /// </summary>
        /// <returns>True if the operation was read.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Retrieve()
        {
            operation Op;
            if (!this.m_Valid || !Module1.op_read(this.m_OpID, &Op))
                return false;
            this.LoadDefaults(&Op);
            return true;
        }

        /// <summary>
        /// Takes the settings of the operation's tool (feeds, speeds and, for drilling, the cycle values) and commits them.
        /// </summary>
        /// <returns>True if the operation was updated; false when it is not in the Operations Manager or has no tool.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool UpdateToolSettings()
        {
            operation Op;
            tp_tool Tl;
            if (!this.m_Valid || !Module1.op_read(this.m_OpID, &Op) || !Module1.tl_read(Op.slot, &Tl))
                return false;
            this.LoadDefaults(&Op);
            this.ToolSettingsFrom(&Tl, &Op);
            return this.Commit(&Op) && Module1.op_update(&Op);
        }
    }
}
