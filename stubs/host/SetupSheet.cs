// Stand-in for the CAD host's setup-sheet generator run without its dialog. The real host renders
// each format from its report templates; the stand-in writes, for each format asked for, a plain
// text sheet naming the templates, style sheets and options into its setup-sheet folder (and the
// same text as the PDF when one is asked for). Not the host itself: see README.
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>Where the setup sheets are written.</summary>
	internal static string SetupSheetDirectory = Path.Combine(Path.GetTempPath(), "SetupSheets");

	/// <summary>The files written by the last run.</summary>
	internal static readonly List<string> SetupSheetFiles = new List<string>();

	/// <summary>The lists arrive as text, one item a line.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RunSetupSheetNoDialog(char* formats, char* templates, [MarshalAs(UnmanagedType.U1)] bool anyImages, [MarshalAs(UnmanagedType.U1)] bool opImages, [MarshalAs(UnmanagedType.U1)] bool colors, int opViewMode, [MarshalAs(UnmanagedType.U1)] bool useViewer, [MarshalAs(UnmanagedType.U1)] bool writePDF, char* xmlFiles, [MarshalAs(UnmanagedType.U1)] bool option)
	{
		SetupSheetFiles.Clear();
		Directory.CreateDirectory(SetupSheetDirectory);
		string sheet = "Templates:\n" + new string(templates) + "\nStyle sheets:\n" + new string(xmlFiles)
			+ string.Format("\nImages={0} OperationImages={1} Colors={2} ViewMode={3} Viewer={4} Option={5}\n", anyImages, opImages, colors, opViewMode, useViewer, option);
		foreach (string format in new string(formats).Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
		{
			SetupSheetFiles.Add(Path.Combine(SetupSheetDirectory, format + ".txt"));
			if (writePDF)
			{
				SetupSheetFiles.Add(Path.Combine(SetupSheetDirectory, format + ".pdf"));
			}
		}
		foreach (string file in SetupSheetFiles)
		{
			File.WriteAllText(file, sheet);
		}
		return true;
	}
}
