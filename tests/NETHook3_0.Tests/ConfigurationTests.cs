/*
 * Each test drives a public manager class against the one shared host state of the Host
 * collection, then checks what the Module1 side recorded: counters, event-log entries, run or
 * posted command lists, written files and flags. The static constructor sets MONO_REGISTRY_PATH on
 * first use of the class, so registry reads and writes go to a directory unique to this run. Two
 * tests restore the host flag they change in a finally block, so a failed assert cannot leave that
 * change for the tests that follow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorriria.Database.Types;
using Dorriria.IO;
using Dorriria.Support;
using Dorriria.Support.Types;
using Dorriria.Support.UI;
using Xunit;

#pragma warning disable 618 // the obsolete twins are tested too

/// <summary>Configuration, licence, registry, spreadsheet, external programs, setup sheet, colours and dialogs.</summary>
[Collection("Host")]
public class ConfigurationTests
{
	/// <summary>
	/// The "N" format gives 32 hex digits with no hyphens, so the path is a single new directory
	/// name under the temp directory.
	/// </summary>
	private static readonly string Registry = Path.Combine(Path.GetTempPath(), "nethook-registry-" + Guid.NewGuid().ToString("N"));

	static ConfigurationTests()
	{
		Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Registry);
	}

	/// <summary>
	/// Each call makes its own fresh directory and returns a path inside it without creating the
	/// file, so tests never share or collide on files.
	/// </summary>
	private static string TempFile(string name)
	{
		string dir = Path.Combine(Path.GetTempPath(), "nethook-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return Path.Combine(dir, name);
	}

	[Fact]
	public void ConfigurationReachesTheHostAndItsUnitsFollow()
	{
		// Reading the counter first makes the check independent of reloads done by earlier tests;
		// each of the two reload calls must add exactly one.
		int reloads = Module1.ConfigurationReloads;
		Configuration.ReloadConfiguration();
		RegistryManager.ReloadConfigurationFile();
		Assert.Equal(reloads + 2, Module1.ConfigurationReloads);

		bool metric = SettingsManager.Metric;
		try
		{
			// The units are flipped through one class with value conversion, then set back through
			// the other class without it, so both entry points must change SettingsManager.Metric.
			Configuration.ChangeConfiguration(!metric, ConfigurationChangeType.ConvertValues, true);
			Assert.Equal(!metric, SettingsManager.Metric);
			RegistryManager.ChangeConfiguration(metric, ConfigurationChangeType.KeepValues, false);
			Assert.Equal(metric, SettingsManager.Metric);
		}
		finally
		{
			// Runs even when an assert fails, so later tests see the original unit system.
			Module1.SetUnits(metric, true);
		}
	}

	[Fact]
	public void LicenceAnswersAreThoseOfAnUnlicensedHost()
	{
		Assert.Equal(0, Configuration.GetSerialNumber());
		Assert.Equal(ProductType.ErrorType, Configuration.GetCurrentProduct());
		Assert.Equal(UserType.ErrorType, Configuration.GetUserType());
		Assert.False(Configuration.EvaluationLicense());
		Assert.Equal(0, RegistryManager.GetSerialNumber());
		Assert.Equal(ProductType.ErrorType, RegistryManager.GetCurrentProduct());
		Assert.Equal(UserType.ErrorType, RegistryManager.GetUserType());
	}

	[Fact]
	public void LastInstalledVersionReadsTheMakersKey()
	{
		// The maker key is the product key with its last path segment cut; for "Software\A\B" it
		// is "Software\A". Passing false lets the delete pass when the key is absent.
		string key = RegistryManager.DorririaKey();
		string makerKey = key.Substring(0, key.LastIndexOf('\\'));
		Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(makerKey, false);
		Assert.Equal(Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("RegistryError1"), RegistryManager.LastInstalledVersion());

		using (Microsoft.Win32.RegistryKey maker = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(makerKey))
		{
			// With the key present but no value, a fixed not-installed text comes back instead of
			// the RegistryError1 string.
			Assert.Equal("Dorriria not installed", RegistryManager.LastInstalledVersion());
			maker.SetValue("LastInstalledVersion", "23.1");
			Assert.Equal("23.1", RegistryManager.LastInstalledVersion());
		}
	}

	[Fact]
	public void FreeVariableRegistryClearsTheHostsVariables()
	{
		// One entry is put in first so that the empty check proves the call cleared something.
		Module1.RegistryVariables["depth"] = "2";
		RegistryVariableManager.FreeVariableRegistry();
		Assert.Empty(Module1.RegistryVariables);
	}

	[Fact]
	public void SpreadsheetValuesReadBackAfterSaveAndReopen()
	{
		string file = TempFile("book.txt");
		// Opening fails while the file does not exist; an empty file is enough for it to open.
		Assert.False(ExcelFileManager.OpenFile(file));
		File.WriteAllText(file, "");
		Assert.True(ExcelFileManager.OpenFile(file));
		ExcelFileManager.Write("A1", 2.5);
		ExcelFileManager.Write("B1", 7);
		ExcelFileManager.Write("C1", "a longer text");
		ExcelFileManager.SaveFile(file);
		ExcelFileManager.CloseFile();

		Assert.True(ExcelFileManager.OpenFile(file));
		string value = "";
		Assert.True(ExcelFileManager.Read("A1", ref value, 32));
		Assert.Equal("2.5", value);
		Assert.True(ExcelFileManager.Read("B1", ref value, 32));
		Assert.Equal("7", value);
		// A length of 7 gives six characters, "a long", so the length counts room for a
		// terminator.
		Assert.True(ExcelFileManager.Read("C1", ref value, 7));
		Assert.Equal("a long", value);
		// A cell that was never written reads false and leaves the ref value untouched.
		Assert.False(ExcelFileManager.Read("D9", ref value, 32));
		Assert.Equal("a long", value);
		ExcelFileManager.CloseFile();
	}

	[Fact]
	public void NetScriptRunsOnlyWhenEnabledAndPresent()
	{
		string script = TempFile("script.cs");
		File.WriteAllText(script, "class Script { }");
		int logged = Module1.EventLogEntries.Count;
		try
		{
			// Both the disabled call and the missing-file call fail and each adds one event-log
			// entry; the first has the script path as its source.
			Module1.NetScriptingEnabled = false;
			Assert.False(ExternalAppsManager.RunNetScript(script));
			Module1.NetScriptingEnabled = true;
			Assert.False(ExternalAppsManager.RunNetScript(script + ".missing"));
			Assert.Equal(logged + 2, Module1.EventLogEntries.Count);
			Assert.Equal(script, Module1.EventLogEntries[logged].Source);

			Assert.True(ExternalAppsManager.RunNetScript(script));
			Assert.Equal(script, Module1.ScriptsRun.Last());
		}
		finally
		{
			Module1.NetScriptingEnabled = true;
		}
	}

	[Fact]
	public void ShellAndFastTrackCommandsReachTheirRunners()
	{
		string file = TempFile("out.txt");
		// The redirect and the quoted path must pass through a shell; Trim drops the line end echo
		// adds.
		ExternalAppsManager.RunShellCommand("echo \"ran\" > '" + file + "'", true);
		Assert.Equal("ran", File.ReadAllText(file).Trim());

		ExternalAppsManager.PostFTCommand("Fit");
		ExternalAppsManager.RunFTCommand("Tool", "Repaint");
		// A command posted without a target is recorded under the default name, while a run
		// command is recorded as "name: command".
		Assert.Equal("Dorriria: Fit", Module1.PostedFTCommands.Last());
		Assert.Equal("Tool: Repaint", Module1.FTCommandsRun.Last());
	}

	[Fact]
	public void SetupSheetWritesEachRequestedFormat()
	{
		// The directory of a fresh temp path exists and is empty, so the file count reflects only
		// this call.
		Module1.SetupSheetDirectory = Path.GetDirectoryName(TempFile("x"));
		List<string> formats = new List<string> { "Format1", "Format2" };
		List<string> templates = new List<string> { "ops.rpx" };
		List<string> styles = new List<string> { "sheet.xsl" };
		Assert.True(ReportManager.RunSetupSheetNoDialog(ref formats, ref templates, true, false, true, 3, false, true, ref styles));
		Assert.Equal(4, Module1.SetupSheetFiles.Count);
		// Every written file must mention the template, and the second format must land as a PDF
		// in the chosen directory.
		Assert.All(Module1.SetupSheetFiles, f => Assert.Contains("ops.rpx", File.ReadAllText(f)));
		Assert.True(File.Exists(Path.Combine(Module1.SetupSheetDirectory, "Format2.pdf")));
	}

	[Fact]
	public void DorririaColorClampsComparesAndReadsThePalette()
	{
		DorririaColor color = new DorririaColor(System.Drawing.Color.FromArgb(10, 20, 30));
		Assert.Equal("DorririaColor: R=10, G=20, B=30", color.ToString());
		// The setters clamp to 0..255: 300 is stored as 255 and -4 as 0.
		color.R = 300;
		color.G = -4;
		Assert.Equal(255, color.R);
		Assert.Equal(0, color.G);
		Assert.True(color != new DorririaColor(System.Drawing.Color.FromArgb(10, 20, 30)));
		// Equality compares components, so after clamping the colour equals (255, 0, 30); Equals
		// with null or a System.Drawing.Color is false.
		Assert.True(color == new DorririaColor(System.Drawing.Color.FromArgb(255, 0, 30)));
		Assert.False(color.Equals(null) || color.Equals(System.Drawing.Color.White));

		DorririaColor white = DorririaColor.GetDorririaColor(255);
		Assert.True(white.R > 200 && white.G > 200 && white.B > 150);
		// Index 256 lies outside the palette and yields a default colour, while 255 gives a light
		// one.
		Assert.Equal(new DorririaColor(), DorririaColor.GetDorririaColor(256));
	}

	/// <summary>
	/// An empty subclass is enough to construct and show a ModelessDialog.
	/// </summary>
	private sealed class TestDialog : ModelessDialog
	{
	}

	[Fact]
	public void ModelessDialogPostsItsResultToTheHost()
	{
		Assert.False(ModelessDialog.DialogResultOK());
		using (TestDialog dialog = new TestDialog())
		{
			dialog.Show();
			// Showing the dialog posts Cancel to the host; after disposal no OK result is
			// reported.
			Assert.True(ModelessDialog.DialogResultCancel());
			Assert.Equal((int)DialogResult.Cancel, Module1.PostedDialogResults.Last());
		}
		Assert.False(ModelessDialog.DialogResultOK());
	}
}
