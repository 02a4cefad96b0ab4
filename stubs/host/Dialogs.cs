// Stand-in for the CAD host's message dialogs: an error dialog is recorded (title and text)
// instead of shown, so no run blocks on a modal window. Not the host itself: see README.
using System.Collections.Generic;

internal unsafe partial class Module1
{
	/// <summary>The error dialogs shown, last one last: title and text.</summary>
	internal static readonly List<KeyValuePair<string, string>> ErrorDialogs = new List<KeyValuePair<string, string>>();

	/// <summary>Shows an error dialog with a title and a text.</summary>
	internal static void mc_error_dialog(char* text, char* title)
	{
		ErrorDialogs.Add(new KeyValuePair<string, string>(new string(title), new string(text)));
	}
}
