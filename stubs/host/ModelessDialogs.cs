// Stand-in for the CAD host's modeless-dialog support: the tab-key helper that the host ships for
// dialogs shown inside its window (it registers the dialog with the host's modeless manager), and
// the manager's record of the dialogs registered and the results posted to it. Not the host itself:
// see README.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ModelessDialogTabs
{
	/// <summary>Registers a dialog with the host's modeless manager, which passes it the Tab keys.</summary>
	public class ModelessDialogTabs
	{
		public ModelessDialogTabs(Control dialog)
		{
			Module1.ModelessDialogs.Add(dialog);
			dialog.Disposed += (sender, e) => Module1.ModelessDialogs.Remove(dialog);
		}
	}
}

internal partial class Module1
{
	/// <summary>The modeless dialogs registered with the host.</summary>
	internal static readonly List<Control> ModelessDialogs = new List<Control>();

	/// <summary>The dialog results posted to the modeless manager, in order.</summary>
	internal static readonly List<int> PostedDialogResults = new List<int>();

	/// <summary>Posts a dialog result; false when no modeless dialog is registered to take it.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool PostModelessResult(int result)
	{
		if (ModelessDialogs.Count == 0)
		{
			return false;
		}
		PostedDialogResults.Add(result);
		return true;
	}
}
