/*
 * Drives LevelsManager against the host's level table: the main level by number or name,
 * visibility by level, name and set, name lookups, levels holding entities, and deletes. Each fact
 * starts from four levels: 1 Base and 2 Wire in set Fixture, 3 Wire and 4 unnamed in set Part, so
 * names repeat across sets.
 */
using Dorriria.IO;
using Xunit;

/// <summary>LevelsManager on the host's level table.</summary>
[Collection("Host")]
public class LevelsTests
{
    public LevelsTests()
    {
        Module1.ResetEntities();
        Module1.ResetLevels();
        Module1.AddLevel(1, "Base", "Fixture", true);
        Module1.AddLevel(2, "Wire", "Fixture", true);
        Module1.AddLevel(3, "Wire", "Part", false);
        Module1.AddLevel(4, "", "Part", true);
    }

    [Fact]
    public void MainLevelByNumberAndByName()
    {
        // 0 is not a level and is refused; 4 exists and is taken.
        Assert.False(LevelsManager.SetMainLevel(0));
        Assert.True(LevelsManager.SetMainLevel(4));
        Assert.Equal(4, LevelsManager.GetMainLevel());
        // The first level with the name wins and is made visible; no match gives -1 and keeps the main level.
        LevelsManager.SetLevelVisible(2, false);
        Assert.Equal(2, LevelsManager.SetMainLevel("Wire"));
        Assert.True(LevelsManager.IsLevelVisible(2));
        Assert.Equal(-1, LevelsManager.SetMainLevel("Nothing"));
        Assert.Equal(2, LevelsManager.GetMainLevel());

        LevelsManager.SetMainLevelVisibleSetting(false);
        Assert.False(LevelsManager.GetMainLevelVisibleSetting());
        LevelsManager.SetMainLevelVisibleSetting(true);
        Assert.True(LevelsManager.GetMainLevelVisibleSetting());
    }

    [Fact]
    public void OnlyMainVisibleHidesTheOtherLevelsWhenTurnedOn()
    {
        LevelsManager.SetMainLevel(3);
        // With 3 as the main level, turning the flag on leaves only 3 visible and updates the
        // levels manager once.
        LevelsManager.SetOnlyActiveLevelVisibleSetting(true);
        Assert.True(LevelsManager.GetOnlyActiveLevelVisibleSetting());
        Assert.Equal(new[] { 3 }, LevelsManager.GetVisibleLevelNumbers());
        Assert.Equal(1, Module1.levels_manager_updates);

        // Setting the same flag again changes nothing; turning it off leaves the levels as they are.
        LevelsManager.SetOnlyActiveLevelVisibleSetting(true);
        Assert.Equal(1, Module1.levels_manager_updates);
        LevelsManager.SetOnlyActiveLevelVisibleSetting(false);
        Assert.False(LevelsManager.GetOnlyActiveLevelVisibleSetting());
        Assert.Equal(new[] { 3 }, LevelsManager.GetVisibleLevelNumbers());
        // Turning it off still counts as one more update.
        Assert.Equal(2, Module1.levels_manager_updates);
    }

    [Fact]
    public void VisibilityByNumberNameAndSet()
    {
        // Level 0 is refused both for the query and for the set.
        Assert.False(LevelsManager.IsLevelVisible(0));
        Assert.False(LevelsManager.SetLevelVisible(0, true));
        Assert.True(LevelsManager.SetLevelVisible(3, true));
        Assert.True(LevelsManager.IsLevelVisible(3));

        // Hides 2 and 3 and returns 2, the number of levels named Wire.
        Assert.Equal(2, LevelsManager.SetLevelsVisible("Wire", false));
        Assert.Equal(new[] { 1, 4 }, LevelsManager.GetVisibleLevelNumbers());
        // Returns 2 though level 4 was already visible, so the count is of matching levels, not of
        // changes.
        Assert.Equal(2, LevelsManager.SetLevelSetsVisible("Part", true));
        Assert.Equal(new[] { 1, 3, 4 }, LevelsManager.GetVisibleLevelNumbers());
        Assert.Equal(0, LevelsManager.SetLevelsVisible("Nothing", true));
    }

    [Fact]
    public void NamesAndLookupsByNameAndSet()
    {
        // A name with a set must match both, so Wire in Part gives only 3; an empty name or set
        // matches any.
        Assert.Equal(new[] { 2, 3 }, LevelsManager.GetLevelNumbersByName("Wire"));
        Assert.Equal(new[] { 3 }, LevelsManager.GetLevelNumbersByName("Wire", "Part"));
        Assert.Equal(new[] { 3, 4 }, LevelsManager.GetLevelNumbersByName("", "Part"));
        Assert.Equal(new[] { 1, 2, 3, 4 }, LevelsManager.GetLevelNumbersByName("", ""));

        Assert.True(LevelsManager.SetLevelName(4, "Stock"));
        Assert.True(LevelsManager.SetLevelSetName(4, "Fixture"));
        Assert.False(LevelsManager.SetLevelName(9, "None"));
        Assert.Equal("Stock", LevelsManager.GetLevelName(4));
        Assert.Null(LevelsManager.GetLevelName(9));
        // A null name matches any name just like the empty one; level 4 now sits in Fixture beside
        // 1 and 2.
        Assert.Equal(new[] { 1, 2, 4 }, LevelsManager.GetLevelNumbersByName(null, "Fixture"));
    }

    [Fact]
    public unsafe void ActiveLevelsAreThoseHoldingEntities()
    {
        // Level 7 is not in the table; of the three active levels only level 2 has a name.
        AddPointOn(2);
        AddPointOn(4);
        AddPointOn(7);
        // Level 7 exists through its entity; level 4 is active but has no name.
        Assert.Equal(new[] { 2, 4, 7 }, LevelsManager.GetActiveLevelNumbers());
        Assert.Equal(new[] { 2 }, LevelsManager.GetLevelNumbersWithNames());
        Assert.True(LevelsManager.IsLevelVisible(7));
    }

    [Fact]
    public void DeletesCountOnlyLevelsTheHostRemoved()
    {
        // A blank or empty name gives -1 rather than a count of zero.
        Assert.Equal(-1, LevelsManager.DeleteLevels(" "));
        Assert.Equal(-1, LevelsManager.DeleteLevelSet(""));

        AddPointOn(3);
        Module1.main_level = 1;
        // Level 3 holds an entity and level 1 is the main level: the host keeps both.
        Assert.Equal(1, LevelsManager.DeleteLevels("Wire"));
        Assert.Equal(1, LevelsManager.DeleteLevelSet("Part"));
        Assert.False(LevelsManager.DeleteLevel(1));
        Assert.Equal(new[] { 1, 3 }, LevelsManager.GetLevelNumbersByName("", ""));

        LevelsManager.RefreshLevelsManager();
        // The counter reads 1 only after the refresh, so none of the deletes above updated the
        // levels manager.
        Assert.Equal(1, Module1.levels_manager_updates);
    }

    private static unsafe void AddPointOn(int level)
    {
        // An alive point with zeroed coordinates on the given level; its ID is not needed.
        ent e = default(ent);
        e.id_type = Module1.P_ID;
        e.sel = Module1.SEL_ALIVE;
        e.level = level;
        Module1.add_ent(&e);
    }
}
