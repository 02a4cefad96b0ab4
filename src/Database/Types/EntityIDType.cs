namespace Dorriria.Database.Types
{
    /// <summary>
    /// The kind of database identifier an Entity object holds.
    /// </summary>
    internal enum EntityIDType
    {
        /// <summary>
        /// The object is geometry; its identifier is the host entity ID.
        /// </summary>
        GeometryID = 1,

        /// <summary>
        /// The object is a tool; its identifier is the tool slot.
        /// </summary>
        ToolID = 2
    }
}
