namespace Dorriria.Database.Types
{
    /// <summary>
    /// The kind of a tool. The value is the host's tool-type code.
    /// </summary>
    public enum ToolType
    {
        /// <summary>
        /// A host type that matches no other member; in searches, every type.
        /// </summary>
        Undefined = 0,
        /// <summary>Block drill.</summary>
        BlockDrill = 1,
        /// <summary>Boring bar.</summary>
        Bore = 2,
        /// <summary>Center drill.</summary>
        CenterDrill = 3,
        /// <summary>Chamfer mill.</summary>
        ChamferMill = 4,
        /// <summary>Counterbore.</summary>
        CounterBore = 5,
        /// <summary>Countersink.</summary>
        CounterSink = 6,
        /// <summary>Dovetail mill.</summary>
        DovetailMill = 7,
        /// <summary>Spherical (ball) end mill.</summary>
        EndMillSphere = 8,
        /// <summary>Face mill.</summary>
        FaceMill = 9,
        /// <summary>Radius mill.</summary>
        RadiusMill = 10,
        /// <summary>Reamer.</summary>
        Reamer = 11,
        /// <summary>Slot mill.</summary>
        SlotMill = 12,
        /// <summary>Spot drill.</summary>
        SpotDrill = 13,
        /// <summary>Left hand tap.</summary>
        TapLeft = 14,
        /// <summary>Right hand tap.</summary>
        TapRight = 15
    }
}
