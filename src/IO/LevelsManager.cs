using System;
using System.Runtime.InteropServices;

namespace Dorriria.IO
{
    public sealed partial class LevelsManager
    {
        /// <summary>
        /// The private constructor keeps this class from being instantiated, so every member is
        /// reached statically.
        /// </summary>
        private LevelsManager() { }

        /// <summary>
        /// Redisplays the Levels Manager to ensure the list is accurate.
        /// </summary>
        public static void RefreshLevelsManager()
        {
            // This only asks the Levels Manager to redisplay and leaves level data unchanged.
            Module1.UpdateLevelsManager();
        }

        /// <summary>
        /// Returns a value that determines if the Mainlevel is visible.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetMainLevelVisibleSetting()
        {
            // The native flag is read as a signed byte, and only the value 1 counts as visible, so
            // any other nonzero value reads as false.
            return unchecked((sbyte)Module1.main_level_vis) == 1;
        }

        /// <summary>
        /// Use this method to set a value that determines if the Mainlevel is visible.
        /// </summary>
        /// <param Name="Setting">If true, Mainlevel will be set to visible</param>
        public static void SetMainLevelVisibleSetting([MarshalAs(UnmanagedType.U1)] bool Setting)
        {
            // This stores 1 or 0 so the value matches the single value that
            // GetMainLevelVisibleSetting treats as true.
            Module1.main_level_vis = (sbyte)(Setting ? 1 : 0);
        }

        /// <summary>
        /// Returns a value that determines if only the Mainlevel is visible.
        /// Beware that this flag does not actually change the level visibility.
        /// See SetOnlyActiveLevelVisibleSetting(bool) for further information.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetOnlyActiveLevelVisibleSetting()
        {
            // This reports the flag alone; the visibility of each level can disagree with it.
            return Module1.GetOnlyMainVisible();
        }

        /// <summary>
        /// Sets a value that determines if only the Mainlevel is visible.
        /// Beware that this flag actually changes the level visibility.
        /// All visible levels are made invisible except for the Mainlevel.
        /// If the flag is true (on) then the Mainlevel is set to be visible.
        /// </summary>
        /// <param Name="Setting">If true, only Mainlevel will be set to visible</param>
        public static void SetOnlyActiveLevelVisibleSetting([MarshalAs(UnmanagedType.U1)] bool Setting)
        {
            // Needed because the state of the "Only Main Level Visible"
            // check box is handled differently prior to the ending
            // of Levels Manager.
            //
            // Only need to actually do something if the flag is changing
            if (Module1.SetOnlyMainVisible(Setting) != Setting)
            {
                // Turning the flag off changes no level visibility, and only the Levels Manager is
                // refreshed.
                if (Setting)
                {
                    // Make all other visible levels to be not visible.
                    int[] intLevelArray = LevelsManager.GetVisibleLevelNumbers();
                    // The visible numbers are gathered before the loop, so hiding levels inside
                    // the loop does not change the array being walked.
                    for (var intCounter = 0; intCounter < intLevelArray.Length; intCounter++)
                    {
                        // Each level is checked again so that SetLevelVisible is called only for
                        // levels that are still visible.
                        if (IsLevelVisible(intLevelArray[intCounter]))
                        {
                            SetLevelVisible(intLevelArray[intCounter], false);
                        }
                    }

                    // Now make Mainlevel visible.
                    // Even if Mainlevel was visible, still need to do this
                    // to ensure graphics view update accuracy.
                    SetLevelVisible(LevelsManager.GetMainLevel(), true);
                }

                // Update Levels Manager because the flag changed.
                Module1.UpdateLevelsManager();
            }
        }

        /// <summary>
        /// Returns the number of the Mainlevel.
        /// </summary>
        public static int GetMainLevel()
        {
            // The native Mainlevel value is returned with no range check.
            return Module1.main_level;
        }

        /// <summary>
        /// Sets the Mainlevel to the specified level number. If the level number is invalid, this function returns false; otherwise, this function returns true and the Mainlevel was successfully changed.
        /// </summary>
        /// <param Name="LevelNumber">The Mainlevel number</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetMainLevel(int LevelNumber)
        {
            // The upper bound always holds for an int, so in effect the only rule is LevelNumber
            // >= 1.
            if ((LevelNumber >= 1) && (LevelNumber <= Int32.MaxValue))
            {
                // The level is not checked for existence, so any positive number is accepted and
                // true is returned.
                Module1.main_level = LevelNumber;
                return true;
            }

            // Zero and negative numbers leave the Mainlevel unchanged.
            return false;
        }

        /// <summary>
        /// Sets the Mainlevel to a level identified by a name and/or set and changes the visibility of the level to visible. If more than one level matches the name or set time, only the first level will be set to Mainlevel.
        /// </summary>
        /// <param Name="LevelName">The name of the Mainlevel to set</param>
        public static int SetMainLevel(string LevelName)
        {
            // Unlike the numeric overload, this returns the chosen level number, or -1 when
            // nothing matches.
            int[] intLevels = null;
            int intMainLevel = -1;

            // The name is matched against an empty set name, so only the level name takes part in
            // the lookup.
            intLevels = GetLevelNumbersByName(LevelName);
            if (intLevels.Length > 0)
            {
                // When several levels share the name, the first entry in the lookup order wins.
                intMainLevel = intLevels[0];
                // The new Mainlevel is also made visible, as the summary says.
                Module1.main_level = intMainLevel;
                SetLevelVisible(intMainLevel, true);
            }

            // -1 means that no level matched and the Mainlevel was not changed.
            return intMainLevel;
        }

        /// <summary>
        /// Returns a Boolean value signifying if the associated level number is set to "Visible".
        /// </summary>
        /// <param Name="LevelNumber">The number of the level to query</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsLevelVisible(int LevelNumber)
        {
            // Zero and negative numbers report not visible without a native call.
            if ((LevelNumber >= 1) && (LevelNumber <= Int32.MaxValue))
            {
                // Numbers passed to this native call are always at least 1.
                return Module1.is_level_visible(LevelNumber);
            }

            return false;
        }

        /// <summary>
        /// Returns an array of the numbers of the visible levels, in ascending order.
        /// </summary>
        public static int[] GetVisibleLevelNumbers()
        {
            System.Collections.Generic.List<int> Numbers = new System.Collections.Generic.List<int>();
            for (int Level = Module1.next_level(0); Level != 0; Level = Module1.next_level(Level))
            {
                if (IsLevelVisible(Level))
                    Numbers.Add(Level);
            }
            return Numbers.ToArray();
        }

        /// <summary>
        /// Sets the visible property of all levels with name or level set equal to LevelName.
        /// Returns the number of affected levels.
        /// </summary>
        /// <param Name="LevelName">Name of any level to set visible or invisible.</param>
        /// <param Name="Visible">Whether this level is Visible</param>
        public static int SetLevelsVisible(string LevelName, [MarshalAs(UnmanagedType.U1)] bool Visible)
        {
            int i;
            int[] intLevels = null;

            // This matches by level name only; SetLevelSetsVisible does the matching by set name.
            intLevels = GetLevelNumbersByName(LevelName);
            for (i = 0; i < intLevels.Length; i++)
            {
                // Numbers below 1 would fail silently here, yet they still count toward the
                // returned total.
                SetLevelVisible(intLevels[i], Visible);
            }
            // The return is the number of matches, not the number of levels whose visibility
            // changed.
            return (intLevels.Length);
        }

        /// <summary>
        /// Sets the Visible property of all levels with a level set that matches LevelSetName.
        /// Returns the number of affected levels.
        /// </summary>
        /// <param Name="LevelSetName">A name of a levelset to search for.</param>
        /// <param Name="Visible">Whether this level set is Visible</param>
        public static int SetLevelSetsVisible(string LevelSetName, [MarshalAs(UnmanagedType.U1)] bool Visible)
        {
            int i;
            int[] intLevels = null;

            // The empty level name restricts the match to the level set name.
            intLevels = GetLevelNumbersByName(string.Empty, LevelSetName);
            for (i = 0; i < intLevels.Length; i++)
            {
                SetLevelVisible(intLevels[i], Visible);
            }
            return (intLevels.Length);
        }

        /// <summary>
        /// Sets the visible property of the level identified by its number. If the level number is invalid, this function returns false; otherwise, this function returns true and the level visible property was successfully changed.
        /// </summary>
        /// <param Name="LevelNumber">The number of the level to set</param>
        /// <param Name="Visible">Whether this level is Visible</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetLevelVisible(int LevelNumber, [MarshalAs(UnmanagedType.U1)] bool Visible)
        {
            if ((LevelNumber >= 1) && (LevelNumber <= Int32.MaxValue))
            {
                // There is no existence check, so true means only that the number was positive.
                Module1.set_level_visible(LevelNumber, Visible);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Change the name of a level to a new value.
        /// Returns true if successful.
        /// </summary>
        /// <param Name="LevelNumber">The level to change</param>
        /// <param Name="NewLevelName">The new name of the level</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetLevelName(int LevelNumber, string NewLevelName)
        {
            bool boolResult = false;
            unsafe
            {
                // The managed string is turned into a native char buffer, and that buffer must be
                // released after the call.
                char* Ptr = ConversionUtil.ToChar(NewLevelName);
                boolResult = Module1.SetLevelName(LevelNumber, Ptr);
                // The buffer is freed right after the native call, so the native side must not
                // keep the pointer.
                ConversionUtil.ReleaseNativeString(Ptr);
            }
            return boolResult;
        }

        /// <summary>
        /// Change the levelset name of a level to a new value.
        /// If the level name does not exist, the function returns false.
        /// </summary>
        /// <param Name="LevelNumber">The level to change</param>
        /// <param Name="NewLevelSetName">The new name of the level set</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetLevelSetName(int LevelNumber, string NewLevelSetName)
        {
            bool boolResult = false;
            unsafe
            {
                // The same native string handling as in SetLevelName applies here.
                char* Ptr = ConversionUtil.ToChar(NewLevelSetName);
                boolResult = Module1.SetLevelSetName(LevelNumber, Ptr);
                ConversionUtil.ReleaseNativeString(Ptr);
            }
            return boolResult;
        }

        /// <summary>
        /// Returns an array of level numbers that match the specified level name.
        /// </summary>
        /// <param Name="LevelName">The name of the level to retrieve</param>
        public static int[] GetLevelNumbersByName(string LevelName)
        {
            // The empty set name makes the match depend on the level name alone.
            return GetLevelNumbersByName(LevelName, "");
        }

        /// <summary>
        /// Returns an array of level numbers, in ascending order, that match the specified level name and level set name.
        /// An empty name or set name matches any.
        /// </summary>
        /// <param Name="LevelName">The name of the levels to retrieve</param>
        /// <param Name="LevelSetName">The level set name of the levels to retrieve</param>
        public static unsafe int[] GetLevelNumbersByName(string LevelName, string LevelSetName)
        {
            System.Collections.Generic.List<int> Numbers = new System.Collections.Generic.List<int>();
            char* Buffer = stackalloc char[LevelTextSize];
            for (int Level = Module1.next_level(0); Level != 0; Level = Module1.next_level(Level))
            {
                if (!string.IsNullOrEmpty(LevelName) && (!Module1.GetLevelName(Level, Buffer, LevelTextSize) || new string(Buffer) != LevelName))
                    continue;
                if (!string.IsNullOrEmpty(LevelSetName) && (!Module1.GetLevelSetName(Level, Buffer, LevelTextSize) || new string(Buffer) != LevelSetName))
                    continue;
                Numbers.Add(Level);
            }
            return Numbers.ToArray();
        }

        /// <summary>
        /// Returns an array of level numbers that have names.
        /// </summary>
        public static int[] GetLevelNumbersWithNames()
        {
            // This makes two passes: the first counts the named levels, and the second copies
            // their numbers in their original order.
            int i;
            int intResultLocation;
            int[] intLevels = null;
            // When no active level has a name, this returns an empty array rather than null.
            int[] intResult = new int[0];
            int intNames;
            bool[] booLevelsWithNames = null;
            intNames = 0;

            // Only active levels are checked, so a named level that is not active is left out.
            intLevels = GetActiveLevelNumbers();
            booLevelsWithNames = new bool[intLevels.Length];

            for (i = 0; i < intLevels.Length; i++)
            {
                // A null or empty name counts as unnamed; a name made only of spaces counts as
                // named.
                if (!string.IsNullOrEmpty(GetLevelName(intLevels[i])))
                {
                    booLevelsWithNames[i] = true;
                    intNames++;
                }
                else
                {
                    booLevelsWithNames[i] = false;
                }
            }

            if (intNames > 0)
            {
                intResultLocation = 0;
                // The array size equals the count from the first pass, so the second pass always
                // fills it exactly.
                intResult = new int[intNames];
                for (i = 0; i < intLevels.Length; i++)
                {
                    if (booLevelsWithNames[i])
                    {
                        intResult[intResultLocation] = intLevels[i];
                        intResultLocation++;
                    }
                }
            }
            return (intResult);
        }

        /// <summary>
        /// Returns an array of the numbers of the active levels (levels that hold entities), in ascending order.
        /// </summary>
        public static int[] GetActiveLevelNumbers()
        {
            System.Collections.Generic.List<int> Numbers = new System.Collections.Generic.List<int>();
            for (int Level = Module1.next_level(0); Level != 0; Level = Module1.next_level(Level))
            {
                if (Module1.level_ent_count(Level) > 0)
                    Numbers.Add(Level);
            }
            return Numbers.ToArray();
        }

        /// <summary>
        /// Returns the name of a level, or null if the level does not exist.
        /// </summary>
        /// <param Name="LevelNumber">The number of the level</param>
        public static unsafe string GetLevelName(int LevelNumber)
        {
            char* Buffer = stackalloc char[LevelTextSize];
            return Module1.GetLevelName(LevelNumber, Buffer, LevelTextSize) ? new string(Buffer) : null;
        }

        /// <summary>
        /// Deletes a level. Returns true if the level was deleted.
        /// </summary>
        /// <param Name="LevelNumber">The number of the level to delete</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool DeleteLevel(int LevelNumber)
        {
            return Module1.DeleteLevel(LevelNumber);
        }

        /// <summary>
        /// Deletes all levels with a name that matches the String
        /// </summary>
        /// <param Name="levelName">The name of the levels to delete</param>
        /// <returns>The number of levels deleted. Returns -1 if levelName is an empty string or only a space character.</returns>
        public static int DeleteLevels(string levelName)
        {
            // Null or whitespace names are rejected here, so a blank pattern can never delete
            // every level.
            if (String.IsNullOrWhiteSpace(levelName))
            {
                return -1;
            }

            {
                int i;
                int intCount = 0;
                // The set name is empty, so the match is by level name only.
                int[] intLevels = GetLevelNumbersByName(levelName, String.Empty);
                for (i = 0; i < intLevels.Length; i++)
                {
                    // A failed delete is not counted, so the result can be smaller than the number
                    // of matches.
                    if (DeleteLevel(intLevels[i]))
                    {
                        intCount++;
                    }
                }
                return intCount;
            }
        }

        /// <summary>
        /// Deletes all levels with a level set that matches the String
        /// </summary>
        /// <param Name="levelSetName">The name of the level set to delete</param>
        /// <returns>The number of levels deleted. Returns -1 if levelSetName is an empty string or only a space character.</returns>
        public static int DeleteLevelSet(string levelSetName)
        {
            // Blank set names are rejected for the same reason as in DeleteLevels.
            if (String.IsNullOrWhiteSpace(levelSetName))
            {
                return -1;
            }

            {
                int i;
                int intCount = 0;
                // The level name is empty, so the match is by level set name only.
                int[] intLevels = GetLevelNumbersByName(String.Empty, levelSetName);
                for (i = 0; i < intLevels.Length; i++)
                {
                    if (DeleteLevel(intLevels[i]))
                    {
                        intCount++;
                    }
                }
                return intCount;
            }
        }

        /// <summary>
        /// Nothing in this file uses this field.
        /// </summary>
        private static string tildeSeparator = "~~~";

        /// <summary>
        /// The size in characters of the buffers the host copies level names into.
        /// </summary>
        private const int LevelTextSize = 256;
    }
}
