using System.Runtime.InteropServices;
using Dorriria.App.Types;
using Dorriria.App.Exceptions;

namespace Dorriria.Support
{
    public sealed partial class Group
    {
        internal int GroupID = 0;
        internal string GroupName = null;

        /// <summary>
        /// The constructor throws when the name has no group, so a Group built this way always has
        /// a valid ID.
        /// </summary>
        internal Group(string GroupNameToMatch)
        {
            // -1 is the value that IDFromName returns when no group has this name.
            GroupID = IDFromName(GroupNameToMatch);
            if (GroupID == -1)
            {
                throw new InvalidGroupIDException();
            }
            GroupName = GroupNameToMatch;
        }

        /// <summary>
        /// The constructor throws when the ID is not valid, so the name is looked up only for an
        /// existing group.
        /// </summary>
        internal Group(int GroupIDToMatch)
        {
            GroupID = GroupIDToMatch;
            if (!IsIDValid(GroupID))
            {
                throw new InvalidGroupIDException();
            }
            GroupName = NameFromID(GroupIDToMatch);
        }

        /// <summary>
        /// Returns whether this ID is a valid existing group ID
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe static bool IsIDValid(int GroupIDToMatch)
        {
            bool boolResult = false;

            // The group counts as existing exactly when a native group node is found for the ID.
            if (GroupManager.GetGroupNode(GroupIDToMatch) != null)
            {
                boolResult = true;
            }

            return boolResult;
        }

        /// <summary>
        /// Returns the group ID for the group with the specified name.
        /// Returns -1 if the name is not found.
        /// </summary>
        private unsafe static int IDFromName(string GroupNameToMatch)
        {
            int intID = 0;
            // When several groups share the name, the result is whichever node the lookup finds
            // first.
            op_group* lpGroup = GroupManager.GetGroupNode(GroupNameToMatch);
            if (lpGroup != null)
            {
                intID = lpGroup->Uid;
            }
            else
            {
                intID = -1;
            }
            return intID;
        }

        /// <summary>
        /// Returns the name of the group with the specified ID.
        /// Returns null if the ID is not found.
        /// </summary>
        private unsafe static string NameFromID(int GroupIDToMatch)
        {
            op_group* lpGroup = GroupManager.GetGroupNode(GroupIDToMatch);
            return lpGroup == null ? null : new string(lpGroup->name);
        }

        /// <summary>
        /// Returns whether this group was made as a top-level machine group; the host keeps the
        /// answer for an ID after its group is deleted.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsMachineGroup()
        {
            return Module1.OMisMachineGroup(GroupID);
        }

        /// <summary>
        /// Deletes the group, with its subgroups and their operations.
        /// </summary>
        /// <returns>True if the group was deleted</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe bool Delete()
        {
            return Module1.OMdeleteGroup(GroupManager.GetGroupNode(GroupID));
        }

        /// <summary>
        /// Returns the group NCI file prefix 
        /// Returns an empty string if this is not a machine group
        /// </summary>
        public unsafe string GetToolpathDirectory()
        {
            string strFileName;
            // Groups that are not machine groups return an empty string and make no native lookup.
            if (IsMachineGroup())
            {
                // The node is looked up again because the group may have been removed after this
                // object was built.
                op_group* lpGroup = GroupManager.GetGroupNode(GroupID);
                if (lpGroup == null)
                {
                    throw new IDNotFoundException(Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("GroupsError1"));
                }
                else
                {
                    // The string is copied from the native prefix into a new managed string.
                    strFileName = new string(Module1.PmReadSz(Module1.NCPrefix(lpGroup)));
                }
            }
            else
            {
                strFileName = string.Empty;
            }
            return strFileName;
        }

        /// <summary>
        /// Returns the Name of the Group.
        /// </summary>
        public string Name
        {
            // The name is fixed when the object is built and does not follow later renames.
            get { return GroupName; }
        }

        /// <summary>
        /// Returns the Identification number of the Group.
        /// </summary>
        public int ID
        {
            get { return GroupID; }
        }
    }
}
