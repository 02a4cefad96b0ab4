using System.Linq;
using Dorriria.IO;
using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.App;
using Dorriria.NETHook.ResourceStrings;
using Dorriria.Support;

namespace Dorriria.Support
{
    /// <summary>
    /// Manages grouping and ungrouping operations for export to cNC or nCN files.
    /// </summary>
    public sealed partial class GroupManager
    {
        private GroupManager()
        {
        }

        /// <summary>
        ///  Creates an operation group with the given name and makes it the default for adding new operations.
        /// </summary>
        ///
        /// <param name="NewGroupName"> Name of the group to be created </param>
        ///
        /// <param name="Product"> Product type the group is associated with. This is optional. Use ErrorType for default </param>
        ///
        /// <param name="MachineName"> A machine name that the group will use. If null is sent then the current mill, lathe, or art default is used. </param>
        ///
        /// <returns> An object representing the new group </returns>
        public unsafe static Group NewGroup(string NewGroupName, ProductType Product, string MachineName)
        {
            Group newGroup = null;
            char* cGroupName = null;

            // A blank or whitespace-only name is sent to the native side as a null pointer, so the
            // native default name is used.
            if (string.IsNullOrWhiteSpace(NewGroupName)) // null or ""
            {
                NewGroupName = null;
            }
            else
                cGroupName = ConversionUtil.ToChar(NewGroupName);

            // ErrorType means no product type was given; the current machine type is used in its
            // place.
            if (Product == ProductType.ErrorType)
                Product = MachineDefManager.GetCurrentMachineType();
 
            // The group is created from the native name, so the name must stay allocated until
            // this call returns.
            op_group* newNode = Module1.OMcreateGroup(cGroupName, (byte)Product, 0, false, true);
            // The native name is freed right after the create call in every case; releasing a null
            // pointer is expected when no name was given.
            ConversionUtil.ReleaseNativeString(cGroupName);

            if (newNode != null)
            {
                // The wrapper holds only the native Uid, not the op_group pointer.
                newGroup = new Group(newNode->Uid);
                
                if(!string.IsNullOrWhiteSpace(MachineName))
                {
                    // If the machine cannot be assigned, null is returned, but the group created
                    // above is kept.
                    if(!SetMachineInGroup(newGroup, MachineName))
                        return null;
                }
            }
            else
                return null;

            return newGroup;
        }

        /// <summary>
        ///  Creates an operation group as a child of given group and makes it the default for adding new operations.
        /// </summary>
        ///
        /// <param name="ParentGroup"> </param>
        ///
        /// <returns> An object representing the new group </returns>
        /// 
        public static Group NewGroup(Group ParentGroup)
        {
            // forward to basic call -- optional parameters would be nice
            return NewGroup(ParentGroup, null);
        }

        /// <summary>
        ///  Creates an operation group with the given name as a child of given group and makes it the default for adding new operations.
        /// </summary>
        ///
        /// <param name="ParentGroup"> The group to create the new group in </param>
        ///
        /// <param name="NewGroupName"> Name of the group to be created; null or blank for the default name </param>
        ///
        /// <returns> An object representing the new group, or null if it fails </returns>
        public unsafe static Group NewGroup(Group ParentGroup, string NewGroupName)
        {
            op_group* parentNode = ParentGroup == null ? null : GetGroupNode(ParentGroup.ID);
            if (parentNode == null)
                return null;

            char* cGroupName = string.IsNullOrWhiteSpace(NewGroupName) ? null : ConversionUtil.ToChar(NewGroupName);
            op_group* newNode = Module1.OMcreateGroup(cGroupName, parentNode->product, parentNode->Uid, false, true);
            ConversionUtil.ReleaseNativeString(cGroupName);

            return newNode == null ? null : new Group(newNode->Uid);
        }

        /// <summary>
        ///  Creates an operation group with the given name and makes it the default for adding new operations.
        /// </summary>
        ///
        /// <param name="NewGroupName"> Name of the group to be created </param>
        ///
        /// <param name="Product">  </param>
        ///
        /// <returns> An object representing the new group </returns>
        public static Group NewGroup(string NewGroupName, ProductType Product)
        {
            // forward to basic call -- optional parameters would be nice
            return NewGroup(NewGroupName, Product, null);
        }

        /// <summary>
        ///  Creates an operation group from the given Product type and makes it the default for adding new operations.
        /// </summary>
        ///
        /// <param name="Product"> Product type the group is be associated with.  </param>
        ///
        /// <returns> An object representing the new group </returns>
        public static Group NewGroup(ProductType Product)
        {
            // Passing a null name gives the group the default name.
            return NewGroup(null, Product);
        }

        /// <summary>
        ///  Creates an operation group with the given name and makes it the default for adding new operations.
        /// </summary>
        ///
        /// <returns> An object representing the new group </returns>
        public static Group NewGroup(string NewGroupName)
        {
            return NewGroup(NewGroupName, ProductType.ErrorType);
        }

        /// <summary>
        ///  Creates an operation group with the default name and makes it the default for adding new operations.
        /// </summary>
        ///
        /// <returns> An object representing the new group </returns>
        public static Group NewGroup()
        {
            return NewGroup(null, ProductType.ErrorType);
        }

		/// <summary>
        ///  Sets the active group and all members of the group
		///  in the entire machine group to the machine name
        ///  given. For example, MasterMill, MasterTurn, etc.
		///
		/// </summary>
		///
		/// <returns>
		///  true if it succeeds, false otherwise. If no group is active will fail.
		/// </returns>
        /// 
        public static unsafe bool SetMachineInActiveGroup(string MachineName)
        {
            bool successStatus = true;

            // An empty or null machine name fails before any native string is allocated.
            if (string.IsNullOrEmpty(MachineName))
                return false;

            // This string is allocated with ToLPCTSTR and must be freed with FreeString, not
            // ReleaseNativeString.
            char* mName = ConversionUtil.ToLPCTSTR(MachineName);
            successStatus = Module1.SetActiveMachine(mName);
            ConversionUtil.FreeString(mName);

            return successStatus;
        }

        /// <summary>
        ///  Sets the machine of the machine group the given group is in to the machine name given.
        /// </summary>
        ///
        /// <returns> true if it succeeds, false otherwise. </returns>
        public static unsafe bool SetMachineInGroup(Group MachineGroup, string MachineName)
        {
            if (MachineGroup == null || string.IsNullOrEmpty(MachineName))
                return false;

            char* mName = ConversionUtil.ToLPCTSTR(MachineName);
            bool successStatus = Module1.OMsetGroupMachine(GetGroupNode(MachineGroup.ID), mName);
            ConversionUtil.FreeString(mName);

            return successStatus;
        }

        /// <summary>
        /// Deletes the specified group
        /// </summary>
        /// <param name="GroupToDelete">The group to delete</param>
        /// <returns>True if the group was successfully deleted</returns>
        public static bool DeleteGroup(ref Group GroupToDelete)
        {
            // pass by ref -- we null it to avoid user accidently passing stale variable again in error

            bool Success = false;

            // A null group counts as a failed delete, but the reference is still cleared below.
            if (GroupToDelete != null)
            {
                Success = GroupToDelete.Delete();
            }
            
            // The caller's variable is always set to null, even when the delete failed.
            GroupToDelete = null;
            return Success;
        }

        /// <summary>
        /// Gets the active group, returned as a Group instance upon successful completion.
        /// Returns null if there is no active group.
        ///
        /// </summary>
        /// <returns></returns>
        public static unsafe Group GetActiveGroup()
        {
            Group activeGroup = null;
            // Returns null when no group is active.
            op_group* node = Module1.OMgetActiveGroup(false);

            if(node != null)
                activeGroup = new Group(node->Uid);

            return activeGroup;
        }

        /// <summary>
        /// Tries to get the active top-level machine group, returned as a Group instance
        /// if successful or null if it fails.
        ///
        /// </summary>
        /// <returns>The mill, lathe or artmill Group object or null if it fails </returns>
        ///
        public static unsafe Group GetActiveMachineGroup()
        {
            Group activeGroup = null;
            op_group* node = Module1.OMgetActiveMachineGroup(false);

            if (node != null)
                activeGroup = new Group(node->Uid);

            return activeGroup;
        }

        /// <summary>
        /// Gets the active top-level machine group, returned as a string
        /// </summary>
        /// <returns>The name of the machine, or an empty string if no machine group is active </returns>
        ///
        public static string GetMachineNameInActiveGroup()
        {
            // A null group tells the machine definition manager to use the active group.
            return GetMachineNameInGroup(null);
        }

        /// <summary>
        /// Gets the top-level machine group, returned as a string
        /// </summary>
        /// <param name="MachineGroup">The group to use.</param>
        /// <returns>The name of the group passed in or the current group if null</returns>
        ///
        public static string GetMachineNameInGroup(Group MachineGroup)
        {
            return MachineDefManager.GetMachineName(MachineGroup);
        }

        /// <summary>
        /// Returns the specified group
        /// </summary>
        /// <param name="GroupName">The name of the group to find.</param>
        /// <returns>The found group, or null if not found</returns>
        public static unsafe Group FindGroupByName(string GroupName)
        {
            Group foundgroup;
            
            // A null name returns null without searching.
            if (GroupName != null)
            {
                op_group* node = GetGroupNode(GroupName);

                if (node != null)
                    foundgroup = new Group(node->Uid);
                else return null;                
            }
            else return null;
            
            return foundgroup;
        }

        /// <summary>
        /// Returns the specified group by group uid.
        /// </summary>
        /// <param name="GroupID">The uid of the group to find.</param>
        /// <returns>The found group, or null if not found</returns>
        public static unsafe Group FindGroupByID(int GroupID)
        {
            Group foundgroup;
            // An unknown ID gives a null node and a null result.
            op_group* node = GetGroupNode(GroupID);

            if (node != null)
                foundgroup = new Group(node->Uid);
            else return null;

            return foundgroup;
        }

        /// <summary>
        /// Returns the group node with the specified uid, or null if there is none.
        /// </summary>
        internal static unsafe op_group* GetGroupNode(int GroupID)
        {
            for (op_group* node = Module1.OMnextGroup(null); node != null; node = Module1.OMnextGroup(node))
                if (node->Uid == GroupID)
                    return node;
            return null;
        }

        /// <summary>
        /// Returns the first group node, in tree order, with the specified name, or null if there is none.
        /// </summary>
        internal static unsafe op_group* GetGroupNode(string GroupName)
        {
            for (op_group* node = Module1.OMnextGroup(null); node != null; node = Module1.OMnextGroup(node))
                if (new string(node->name) == GroupName)
                    return node;
            return null;
        }
    }
}
