namespace Dorriria.Operations
{
    /// <summary>
    /// Types of the operations in the Operations Manager; the values are the host's opcodes.
    /// </summary>
    public enum OperationType
    {
        /// <summary>Any type.</summary>
        Undefined = 0,

        /// <summary>A <see cref="DrillOperation"/>.</summary>
        Drill = 1,

        /// <summary>A <see cref="BlockDrillOperation"/>.</summary>
        BlockDrill = 2,

        /// <summary>A <see cref="SlotMillOperation"/>.</summary>
        SlotMill = 3,

        /// <summary>A <see cref="ThreadMillOperation"/>.</summary>
        ThreadMill = 4,

        /// <summary>A <see cref="NestingOperation"/>.</summary>
        Nesting = 5
    }
}
