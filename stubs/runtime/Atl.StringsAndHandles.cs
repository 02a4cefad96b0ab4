// Stand-in for the ATL/MFC classes that src/Module1.BoxesAndTrees.cs reaches by pointer: the string
// member it destroys and copies (an owned, NUL-terminated UTF-16 copy on the one native heap), the
// heap pointer it releases, and the menu and toolbar handles it only passes through.

namespace ATL
{
	/// <summary>ATL string member: the characters, or null for an empty string.</summary>
	public unsafe struct ComponentHandle
	{
		public char* m_pszData;
	}

	/// <summary>ATL heap pointer (CHeapPtr): the owned block, or null.</summary>
	public unsafe struct ResourceHandle
	{
		public void* m_pData;
	}

	/// <summary>Category menu handle, only passed through.</summary>
	public struct CategoryMenuHandle { }

	/// <summary>Toolbar handle, only passed through.</summary>
	public struct ToolbarHandle { }
}

/// <summary>BCGControlBar's restored tab record: its name string at offset 0.</summary>
public unsafe struct CBCGPRestoredTabInfo
{
	public ATL.ComponentHandle m_strText;
}
