using Dorriria.Database.Types;

namespace Dorriria.Support
{
    /// <summary>
    /// Reads the machine definitions of the machine groups.
    /// </summary>
    public static class MachineDefManager
    {
        /// <summary>
        /// Gets the product type of the active machine group.
        /// </summary>
        /// <returns>The product type, or ErrorType when no machine group is active.</returns>
        public static unsafe ProductType GetCurrentMachineType()
        {
            op_group* machineGroup = Module1.OMgetActiveMachineGroup(false);
            return machineGroup == null ? ProductType.ErrorType : (ProductType)machineGroup->product;
        }

        /// <summary>
        /// Gets the machine name of the machine group a group is in.
        /// </summary>
        /// <param name="MachineGroup">The group; null for the active group.</param>
        /// <returns>The machine name, or an empty string when there is no such machine group.</returns>
        public static unsafe string GetMachineName(Group MachineGroup)
        {
            op_group* machineGroup = MachineGroup == null ? Module1.OMgetActiveMachineGroup(false) : Module1.OMgetMachineGroup(GroupManager.GetGroupNode(MachineGroup.ID));
            return machineGroup == null ? string.Empty : new string(machineGroup->machine);
        }
    }
}
