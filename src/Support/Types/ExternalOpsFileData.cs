/*
 * Carries one operation's name, numbers, tool and parent ID as a plain value; every setter stores
 * its argument unchecked.
 */
using Dorriria.Database;
using Dorriria.Database.Types;

namespace Dorriria.Support.Types
{
    /// <summary>
    /// A default instance has a null Name and zero integers; as a struct, changes through a copy
    /// leave the original alone.
    /// </summary>
    public struct ExternalOpsFileData
    {
        private string m_Name;
        private int m_OpIdn;
        private int m_OpSlot;
        private int m_OpCode;
        private Tool m_OpTool;
        private int m_ParentID;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public int OpIdn
        {
            get { return m_OpIdn; }
            set { m_OpIdn = value; }
        }

        public int OpSlot
        {
            get { return m_OpSlot; }
            set { m_OpSlot = value; }
        }

        public int OpCode
        {
            get { return m_OpCode; }
            set { m_OpCode = value; }
        }

        /// <summary>
        /// OpTool is stored and returned as given, with no null check.
        /// </summary>
        public Tool OpTool
        {
            get { return m_OpTool; }
            set { m_OpTool = value; }
        }

        public int ParentID
        {
            get { return m_ParentID; }
            set { m_ParentID = value; }
        }


    }
}
