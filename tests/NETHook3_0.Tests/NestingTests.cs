/*
 * Tests NestingFile, which reads and writes a nesting file of key=value lines grouped into a
 * parameters section, numbered SHEET sections and numbered PART sections. The tests round-trip a
 * file through Commit and a fresh read, and check that numbers use a dot in any culture. They also
 * check that read and write failures are reported through Module1.ErrorDialogs instead of being
 * thrown.
 */
using System.Globalization;
using System.IO;
using System.Threading;
using Dorriria.App.Exceptions;
using Dorriria.Nesting;
using Xunit;

public class NestingTests
{
	/// <summary>
	/// Writes the text to a new temp file and returns the file's path.
	/// </summary>
	private static string TempFile(string text)
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, text);
		return path;
	}

	[Fact]
	public void FileRoundTripKeepsEveryValueTypeAndUnknownLines()
	{
		// The text includes a line before any section, an unknown VendorKey parameter and a second
		// sheet with only a Length. These show how the file treats lines it does not model.
		string path = TempFile("preamble\n[PARAMETERS]\nPartSpacing=0.25\nRotationSteps=8\nAllowMirror=yes\nUnits=mm\nVendorKey=7\n" +
			"[SHEET1]\nLength=48.5\nWidth=96\nQuantity=3\nMaterial=Steel\n[SHEET2]\nLength=10\n[PART4]\nName=Bracket\nQuantity=12\nAllowRotate=no\n");
		NestingFile file = new NestingFile(path);
		Assert.Equal(0.25, file.Params.PartSpacing);
		Assert.Equal((short)8, file.Params.RotationSteps);
		Assert.True(file.Params.AllowMirror);
		Assert.Equal("mm", file.Params.Units);
		// Each sheet keeps the number from its section header.
		Assert.Equal(new[] { 1, 2 }, System.Array.ConvertAll(file.SheetArray, s => s.SectionNumber));
		Assert.Equal(3, file.SheetArray[0].Quantity);
		Assert.Equal("Steel", file.SheetArray[0].Material);
		NestingPart part = file.PartArray[0];
		Assert.Equal(4, part.SectionNumber);
		Assert.Equal("Bracket", part.Name);
		Assert.False(part.AllowRotate);

		NestingPart added = new NestingPart { SectionNumber = 9, Name = "Plate", Priority = 2 };
		file.AddPart(added);
		// AddPart replaces the caller's SectionNumber: 9 becomes 1, even though the file already
		// has PART4.
		Assert.Equal(1, added.SectionNumber);
		string copy = Path.GetTempFileName();
		Assert.True(file.Commit(copy));
		string written = File.ReadAllText(copy);
		// The written parameters gain SheetMargin=0, a default the input did not have, and keep
		// the unknown VendorKey=7. Carriage returns are stripped so the check holds with either
		// line ending.
		Assert.Contains("[PARAMETERS]\nPartSpacing=0.25\nSheetMargin=0\nRotationSteps=8\nAllowMirror=yes\nUnits=mm\nVendorKey=7\n[SHEET1]\n", written.Replace("\r", ""));
		// The line that came before the first section is written at the end of the output.
		Assert.EndsWith("\npreamble\n", written.Replace("\r", ""));

		NestingFile again = new NestingFile(copy);
		Assert.Equal(2, again.SheetArray.Length);
		Assert.Equal(48.5, again.SheetArray[0].Length);
		Assert.Equal(new[] { "Bracket", "Plate" }, System.Array.ConvertAll(again.PartArray, p => p.Name));
		Assert.Equal((short)2, again.PartArray[1].Priority);

		// Where the locale writes decimals with a comma, the file keeps its dot both ways.
		CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		// de-DE writes decimals with a comma. Both reading 0.25 and writing it must still use the
		// dot.
		Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			Assert.Equal(0.25, new NestingFile(copy).Params.PartSpacing);
			Assert.True(again.Commit(copy));
			Assert.Contains("\nPartSpacing=0.25\n", File.ReadAllText(copy).Replace("\r", ""));
		}
		finally
		{
			Thread.CurrentThread.CurrentCulture = culture;
		}
	}

	[Fact]
	public void LoneSheetIsWrittenWithoutNumber()
	{
		NestingFile file = new NestingFile();
		NestingSheet sheet = new NestingSheet { Width = 20 };
		file.AddSheet(sheet);
		string path = Path.GetTempFileName();
		// SectionNumber is 1 only after Commit, so Commit numbers the sheets. With a single sheet,
		// the header is written as [SHEET] with no number.
		Assert.True(file.Commit(path));
		Assert.Equal(1, sheet.SectionNumber);
		Assert.Contains("[SHEET]\nLength=0\nWidth=20\n", File.ReadAllText(path).Replace("\r", ""));
		// Reading the file back accepts the unnumbered [SHEET] header.
		Assert.Equal(20, new NestingFile(path).SheetArray[0].Width);
	}

	[Fact]
	public void ReadAndWriteErrorsGoToTheErrorDialog()
	{
		// Clearing the list first makes index 0 the read error and index 1 the write error of this
		// test.
		Module1.ErrorDialogs.Clear();
		// "abc" is not an integer. The constructor records a FormatException in the error dialog
		// instead of throwing, and leaves no parts.
		NestingFile file = new NestingFile(TempFile("[PART1]\nQuantity=abc\n"));
		Assert.Empty(file.PartArray);
		Assert.Equal("Nesting File Error", Module1.ErrorDialogs[0].Key);
		Assert.StartsWith("The nesting file could not be read. System.FormatException: ", Module1.ErrorDialogs[0].Value);

		// Writing into a directory that does not exist makes Commit return false and record a
		// second dialog.
		Assert.False(file.Commit(Path.Combine(Path.GetTempPath(), "no-such-dir", "x.nes")));
		Assert.StartsWith("The nesting file could not be written. System.IO.DirectoryNotFoundException: ", Module1.ErrorDialogs[1].Value);

		// A file built without a path has nowhere to write, so Commit() with no arguments throws
		// instead of returning false.
		Assert.Throws<OutputFileNotSpecifiedException>(() => new NestingFile().Commit());
	}
}
