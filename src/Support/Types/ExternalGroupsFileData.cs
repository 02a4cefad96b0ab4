/*
 * Carries one group's name, comment, IDs and slot as a plain value; the setters store what they
 * get with no checks.
 */
using Dorriria.Database;

namespace Dorriria.Support.Types
{
    /// <summary>
    /// A default instance has null strings and zeroed numbers; as a struct, setting a property on a
    /// copy leaves the original unchanged.
    /// </summary>
    public struct ExternalGroupsFileData
    {
        private string m_Name;
        private string m_Comment;
        private int m_ID;
        private int m_ParentID;
        private int m_GroupSlot;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Comment
        {
            get { return m_Comment; }
            set { m_Comment = value; }
        }

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public int ParentID
        {
            get { return m_ParentID; }
            set { m_ParentID = value; }
        }

        public int GroupSlot
        {
            get { return m_GroupSlot; }
            set { m_GroupSlot = value; }
        }
    }
}
