/*
 * Drives GroupManager and Group against the host's group table and active machine name, checking
 * default names, which group becomes active, how a child inherits its parent's machine, lookups by
 * name and ID, and deletion. The constructor sets the machine to MillDefault and resets the table,
 * so each fact starts with one machine group, Machine Group-1.
 */
using Dorriria.App.Exceptions;
using Dorriria.Database.Types;
using Dorriria.Support;
using Xunit;

/// <summary>GroupManager and Group on the host's group table.</summary>
[Collection("Host")]
public class GroupTests
{
    public GroupTests()
    {
        Module1.ActiveMachineName = "MillDefault";
        Module1.ResetGroups();
    }

    [Fact]
    public void NewGroupsBecomeActiveAndAreFoundByNameAndID()
    {
        Group main = GroupManager.GetActiveMachineGroup();
        Assert.Equal("Machine Group-1", main.Name);
        // A machine group's toolpath directory here is its own name.
        Assert.Equal("Machine Group-1", main.GetToolpathDirectory());

        // The new top-level group becomes both the active group and the active machine group, and
        // its product type becomes the current machine type.
        Group lathe = GroupManager.NewGroup("Lathe job", ProductType.Lathe, "Custom");
        Assert.Equal("Lathe job", GroupManager.GetActiveGroup().Name);
        Assert.Equal(lathe.ID, GroupManager.GetActiveMachineGroup().ID);
        Assert.Equal("Custom", GroupManager.GetMachineNameInActiveGroup());
        // The first group keeps the machine name that was active when it was made.
        Assert.Equal("MillDefault", GroupManager.GetMachineNameInGroup(main));
        Assert.Equal(ProductType.Lathe, MachineDefManager.GetCurrentMachineType());

        // A child takes its parent's product and machine; it has no NC prefix of its own.
        Group child = GroupManager.NewGroup(lathe);
        Assert.Equal("Toolpath Group-1", child.Name);
        Assert.Equal(lathe.ID, GroupManager.GetActiveMachineGroup().ID);
        Assert.Equal("Custom", GroupManager.GetMachineNameInGroup(child));
        Assert.Equal("", child.GetToolpathDirectory());

        // An unnamed new group gets the current machine type; blank names are default names.
        Assert.Equal("Machine Group-3", GroupManager.NewGroup(" ").Name);
        Assert.Equal(lathe.ID, GroupManager.FindGroupByName("Lathe job").ID);
        Assert.Equal("Toolpath Group-1", GroupManager.FindGroupByID(child.ID).Name);
        // Unknown or null names, unknown IDs and a null parent give null instead of throwing.
        Assert.Null(GroupManager.FindGroupByName("None"));
        Assert.Null(GroupManager.FindGroupByName(null));
        Assert.Null(GroupManager.FindGroupByID(99));
        Assert.Null(GroupManager.NewGroup((Group)null));
    }

    [Fact]
    public void MachinesMustBeDefined()
    {
        // Only a defined machine name is accepted, and the accepted name becomes
        // Module1.ActiveMachineName.
        Assert.False(GroupManager.SetMachineInActiveGroup(""));
        Assert.False(GroupManager.SetMachineInActiveGroup("Nothing"));
        Assert.True(GroupManager.SetMachineInActiveGroup("Custom"));
        Assert.Equal("Custom", Module1.ActiveMachineName);
        Assert.Equal("Custom", GroupManager.GetMachineNameInActiveGroup());

        // An unknown machine fails the new group, which stays in the table.
        Assert.Null(GroupManager.NewGroup("Kept", ProductType.Mill, "Nothing"));
        Assert.NotNull(GroupManager.FindGroupByName("Kept"));
    }

    [Fact]
    public void DeleteTakesSubgroupsAndTheirOperationsAndNullsTheReference()
    {
        Group top = GroupManager.NewGroup("Top");
        Group child = GroupManager.NewGroup(top, "Child");
        // A second Group object for the same ID, kept to see how a stale reference behaves after
        // the delete.
        Group copy = GroupManager.FindGroupByID(top.ID);
        operation op = new operation { opcode = TP_OPCODE.TP_DRILL_OP };
        int opID;
        unsafe { opID = Module1.op_add(&op); }

        // On success DeleteGroup sets the caller's variable to null through the ref parameter.
        Assert.True(GroupManager.DeleteGroup(ref top));
        Assert.Null(top);
        Assert.Null(GroupManager.FindGroupByID(child.ID));
        unsafe { Assert.False(Module1.op_read(opID, &op)); }
        // The first group left becomes active; a stale machine group object reports its node gone.
        Assert.Equal("Machine Group-1", GroupManager.GetActiveGroup().Name);
        Assert.Throws<IDNotFoundException>(() => copy.GetToolpathDirectory());
        // The deleted child answers with an empty directory rather than throwing, while deleting
        // the stale copy or a null reference returns false.
        Assert.Equal("", child.GetToolpathDirectory());
        Assert.False(GroupManager.DeleteGroup(ref copy));
        Group none = null;
        Assert.False(GroupManager.DeleteGroup(ref none));
    }
}
