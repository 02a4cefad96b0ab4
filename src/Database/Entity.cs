using System.Xml.Serialization;
using System.Runtime.InteropServices;
using Dorriria.Database.Types;
using Dorriria.App.Exceptions;

namespace Dorriria.Database
{
    /// <summary>
    /// Abstract base class for database interface objects.  Entity objects represent Dorriria database Entities such as Geometry or Tools.
    /// </summary>
    public abstract class Entity
    {
        #region low level database access

        /// <summary>
        /// m_Valid gates the ID getters below. While it is false they return their sentinel values
        /// instead of the stored IDs.
        /// </summary>
        internal bool m_Valid;
        internal EntityIDType m_EntityType;
        internal int m_ID;
        internal int m_SlotID;
        internal int m_OpID;
        internal short m_ViewID;

        /// <summary>
        /// Commit all changes to the active database.
        /// </summary>
        /// <returns>True if the database was updated.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool Commit();

        /// <summary>
        /// Validate all data members.  Check to see if all data is within prescribed constraints.
        /// </summary>
        /// <returns>True if the object's state is valid for commit.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool Validate();

        /// <summary>
        /// Delete the database entity associated with this object from the active database.
        /// </summary>
        /// <returns>True if the entity was deleted.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool Delete();

        /// <summary>
        /// Update this object with the item data in the database.
        /// </summary>
        /// <returns>True if the item was retrieved.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool Retrieve();

        protected abstract void LoadDefaults();

        /// <summary>
        /// The constructor leaves every field at its default value: m_Valid is false and all IDs
        /// are 0, not the -1 that DatabaseReinitialize uses.
        /// </summary>
        protected Entity()
            : base()
        {
        }

        /// <summary>
        /// (Advanced users only)  Cause the database object to reinitialize itself.
        /// </summary>
        /// <remarks>
        /// This function provides an interface for dealing with externally generated database changes.  If the
        /// active database is modified outside the described methods of data interaction, this function may be used
        /// to reinitialize the database access object.
        /// </remarks>
        public virtual void DatabaseReinitialize()
        {
            // Clearing m_Valid makes GetToolID return -1 and GetGeometryID return 0 until a
            // subclass marks the object valid again. m_EntityType is not reset.
            this.m_Valid = false;
            // The IDs are set to -1, and m_ViewID, which is a short, also becomes -1.
            this.m_ID = -1;
            this.m_SlotID = -1;
            this.m_OpID = -1;
            this.m_ViewID = -1;
        }

        /// <summary>
        /// Get the database Identifier type of this object.
        /// </summary>
        internal EntityIDType EntityType
        {
            get { return this.m_EntityType; }
        }

        /// <summary>
        /// Get the Tool ID associated with this object.
        /// </summary>
        /// <returns>The Tool ID if this object represents a Tool or a -1 if otherwise.</returns>
        internal int GetToolID()
        {
            // A tool is identified by m_SlotID rather than m_ID. The result is -1 when the object
            // is invalid or is not a tool.
            if (this.m_Valid && (this.m_EntityType == EntityIDType.ToolID))
                return this.m_SlotID;
            else
                return -1;
        }

        /// <summary>
        /// Get the Geometry ID associated with this object.
        /// </summary>
        /// <returns>The Geometry ID if this object represents Geometry or a 0 if otherwise.</returns>
        internal int GetGeometryID()
        {
            // The sentinel here is 0, not -1 as in GetToolID. Callers must check for each sentinel
            // separately.
            if (this.m_Valid && (this.m_EntityType == EntityIDType.GeometryID))
                return this.m_ID;
            else
                return 0;
        }
        #endregion
    }
}
