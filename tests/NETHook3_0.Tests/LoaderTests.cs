/*
 * Drives the add-in loader on Module1: spotting add-in files, loading with a version check, Init,
 * Run and named-method calls, tooltips, resource bitmaps, event fan-out, unloading and dependency
 * lookup, plus resource strings, exception classes and the event log. RecordingAddIn and
 * assemblies compiled at run time into a temp folder act as add-ins, and each writes its calls to
 * the host event log under its own source name, which Calls reads back. The constructor empties
 * the loaded list and the log, so every fact starts with no add-ins and IDs from 0.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using Dorriria.App;
using Dorriria.App.Exceptions;
using Dorriria.App.Types;
using Dorriria.IO;
using Dorriria.IO.Types;
using Dorriria.NETHook.ResourceStrings;
using Dorriria.NETHook3;
using Microsoft.CSharp;
using Xunit;

/// <summary>The test assembly's add-in: it writes each call to the event log.</summary>
public class RecordingAddIn : INetHook3App
{
	/// <summary>
	/// Public and static so the tooltip test can size the buffer from its length.
	/// </summary>
	public static string TooltipText = "Makes a point";
	static void Log(string call) { EventManager.LogEvent(MessageSeverityType.InformationalMessage, "RecordingAddIn", call); }
	public void Init(int param) { Log("Init " + param); }
	/// <summary>
	/// Doubling lets the RunAssembly check see 42 from 21 and know this method ran.
	/// </summary>
	public int Run(int param) { Log("Run " + param); return param * 2; }
	public void Close(int param) { Log("Close " + param); }
	public void Notify(MCamEvent Event) { Log("Notify " + Event); }
	/// <summary>
	/// 2300 loads; the compiled add-ins that return 2299 and 2301 are refused with codes 6 and 7.
	/// </summary>
	public int Version(int hookVersion) { return 2300; }
	public void MultiThreadOpStateNotify(int opId, MCamMultiThreadOpState state) { Log("State " + opId + " " + state); }
	/// <summary>
	/// Triple, Fail and Tooltip are not needed by the interface, since the generated add-ins
	/// compile without them; they are reached only by name.
	/// </summary>
	public int Triple(int value) { return value * 3; }
	/// <summary>
	/// Throwing here makes InvokeAssemblyFunction return 10 and log an error holding this message.
	/// </summary>
	public int Fail(int value) { throw new InvalidOperationException("add-in failed"); }
	public string Tooltip() { return TooltipText; }
}

[Collection("Host")]
public unsafe class LoaderTests
{
	static readonly string Self = typeof(RecordingAddIn).Assembly.Location;
	/// <summary>
	/// A fresh folder per test run, so compiled DLL names never collide with files from an earlier
	/// run.
	/// </summary>
	static readonly string Folder = Path.Combine(Path.GetTempPath(), "loader-tests-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// Compiled once on first use and then shared, so several facts load the very same file.
	/// </summary>
	static readonly Lazy<string> Second = new Lazy<string>(() => Compile("SecondAddIn", AddInSource("SecondAddIn", 2300)));

	public LoaderTests()
	{
		AssemblyInfo.LoadedAssemblies = null;
		Module1.EventLogEntries.Clear();
	}

	static string AddInSource(string name, int version)
	{
		// Builds a minimal add-in with the given class name and Version result; it logs Init,
		// Close, Notify and State under that name, and Run returns its argument unchanged.
		return "using Dorriria.App; using Dorriria.App.Types; using Dorriria.IO; using Dorriria.IO.Types;\n" +
			"public class " + name + " : INetHook3App {\n" +
			" static void Log(string m) { EventManager.LogEvent(MessageSeverityType.InformationalMessage, \"" + name + "\", m); }\n" +
			" public void Init(int p) { Log(\"Init \" + p); } public int Run(int p) { return p; } public void Close(int p) { Log(\"Close \" + p); }\n" +
			" public void Notify(MCamEvent e) { Log(\"Notify \" + e); } public int Version(int v) { return " + version + "; }\n" +
			" public void MultiThreadOpStateNotify(int id, MCamMultiThreadOpState s) { Log(\"State \" + id + \" \" + s); } }";
	}

	static string Compile(string name, string source, string resource = null)
	{
		Directory.CreateDirectory(Folder);
		CompilerParameters options = new CompilerParameters { OutputAssembly = Path.Combine(Folder, name + ".dll") };
		// The only added reference is the assembly holding Module1, which the generated source
		// needs to compile.
		options.ReferencedAssemblies.Add(typeof(Module1).Assembly.Location);
		if (resource != null)
		{
			options.EmbeddedResources.Add(resource);
		}
		CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
		// Any compile error fails the fact with all diagnostics in the message.
		Assert.False(results.Errors.HasErrors, string.Join("\n", results.Errors.Cast<CompilerError>()));
		return options.OutputAssembly;
	}

	/// <summary>
	/// fixed pins the string and hands the host a char pointer; CLR strings end in a null char, so
	/// the host can read it as a C string.
	/// </summary>
	static int IsNetApp(string path) { fixed (char* p = path) return Module1.is_net_app(p); }
	static int Unload(string path) { fixed (char* p = path) return Module1.unload_net_app(p); }

	/// <summary>
	/// Returns the host's status code and puts the add-in ID found into id.
	/// </summary>
	static int Load(string path, out int id)
	{
		int found;
		fixed (char* p = path)
		{
			int result = Module1.LoadAssemblyByName(p, &found);
			id = found;
			return result;
		}
	}

	static int Invoke(int id, string name, int param, out int value)
	{
		int result;
		fixed (char* p = name)
		{
			int code = Module1.InvokeAssemblyFunction(id, p, param, &result);
			value = result;
			return code;
		}
	}

	static List<string> Calls(string source)
	{
		return Module1.EventLogEntries.Where(e => e.Source == source).Select(e => e.Message).ToList();
	}

	[Fact]
	public void AcceptsOnlyFilesWithAnAddIn()
	{
		// Checking a file also registers the assembly resolver; a library with no add-in class
		// gives 0.
		Assert.Equal(1, IsNetApp(Self));
		Assert.True(Module1.assemblyResolverRegistered);
		Assert.Equal(0, IsNetApp(Compile("PlainLibrary", "public class Plain { }")));
	}

	[Fact]
	public void RemovesAndLogsTheInternetZoneMark()
	{
		string path = Compile("MarkedAddIn", AddInSource("MarkedAddIn", 2300));
		// Writes the NTFS Zone.Identifier stream with ZoneId=3, the Internet zone mark; is_net_app
		// deletes it and logs ClearedZoneId as informational.
		File.WriteAllText(path + ":Zone.Identifier", "[ZoneTransfer]\nZoneId=3\n");
		Assert.Equal(1, IsNetApp(path));
		Assert.False(File.Exists(path + ":Zone.Identifier"));
		Assert.Contains(Module1.EventLogEntries, e => e.Message == ApplicationStrings.GetString("ClearedZoneId") && e.Severity == (int)MessageSeverityType.InformationalMessage);
	}

	[Fact]
	public void LoadsAnAddInOnceAndGivesItsId()
	{
		// The first load gets ID 0 and the second 1; loading Self again returns its existing ID 0
		// and adds nothing.
		Assert.Equal(0, Load(Self, out int id));
		Assert.Equal(0, id);
		Assert.Equal(0, Load(Second.Value, out int second));
		Assert.Equal(1, second);
		Assert.Equal(0, Load(Self, out int again));
		Assert.Equal(0, again);
		Assert.Equal(2, AssemblyInfo.LoadedAssemblies.Length);
	}

	[Fact]
	public void RefusesFilesThatDoNotLoadAndWrongVersions()
	{
		string text = Path.Combine(Folder, "NotAnAssembly.dll");
		Directory.CreateDirectory(Folder);
		File.WriteAllText(text, "not an assembly");
		// A file that is not an assembly gives 1, and wrong versions give 6 and 7, all without
		// adding to the list.
		Assert.Equal(1, Load(text, out int id));
		Assert.Equal(6, Load(Compile("OldAddIn", AddInSource("OldAddIn", 2299)), out id));
		Assert.Equal(7, Load(Compile("NewAddIn", AddInSource("NewAddIn", 2301)), out id));
		// An assembly with no add-in still returns 0 but reports ID -1.
		Assert.Equal(0, Load(Compile("NoAddIn", "public class Plain { }"), out id));
		Assert.Equal(-1, id);
		Assert.Null(AssemblyInfo.LoadedAssemblies);
	}

	[Fact]
	public void InitsAndRunsTheAddIns()
	{
		Load(Self, out int id);
		// Init gets 0; the log holds nothing from loading itself, so Load does not call Init.
		Module1.run_all_net_apps_init();
		Assert.Equal(new[] { "Init 0" }, Calls("RecordingAddIn"));
		int value;
		Assert.Equal(0, Module1.RunAssembly(id, 21, &value));
		Assert.Equal(42, value);
		// ID 1 is not loaded, which gives 10, the same code as a throwing method.
		Assert.Equal(10, Module1.RunAssembly(1, 21, &value));
	}

	[Fact]
	public void InvokesNamedMethods()
	{
		Load(Self, out int id);
		Assert.Equal(0, Invoke(id, "Triple", 5, out int value));
		Assert.Equal(15, value);
		// An unknown method name gives 3.
		Assert.Equal(3, Invoke(id, "Missing", 5, out value));
		Assert.Equal(10, Invoke(id, "Fail", 5, out value));
		Assert.Contains(Module1.EventLogEntries, e => e.Severity == (int)MessageSeverityType.ErrorMessage && e.Message.Contains("add-in failed"));
		Assert.Equal(10, Invoke(3, "Triple", 5, out value));
	}

	[Fact]
	public void CopiesTheTooltipCutToTheBuffer()
	{
		Load(Self, out int id);
		char* buffer = stackalloc char[64];
		fixed (char* name = "Tooltip")
		{
			Assert.Equal(0, Module1.GetAssemblyTooltip(id, name, buffer, 64));
			Assert.Equal("Makes a point", new string(buffer));
			// A capacity of 13, the text's length, holds 12 chars plus the terminating null, so
			// "Makes a poin" comes back.
			Assert.Equal(0, Module1.GetAssemblyTooltip(id, name, buffer, RecordingAddIn.TooltipText.Length));
			Assert.Equal("Makes a poin", new string(buffer));
		}
	}

	[Fact]
	public void LoadsBitmapsFromTheAddInsResources()
	{
		string resources = Path.Combine(Folder, "Icons.resources");
		Directory.CreateDirectory(Folder);
		using (ResourceWriter writer = new ResourceWriter(resources))
		{
			// The embedded file keeps the name Icons.resources, and LoadAssemblyBitmap takes its
			// base name Icons with the entry name.
			writer.AddResource("Point", new System.Drawing.Bitmap(16, 16));
		}
		Load(Compile("IconAddIn", AddInSource("IconAddIn", 2300), resources), out int id);
		HBITMAP__* bitmap = null;
		fixed (char* name = "Icons")
		fixed (char* point = "Point")
		fixed (char* missing = "Missing")
		{
			Assert.Equal(0, Module1.LoadAssemblyBitmap(id, name, point, &bitmap));
			Assert.True(bitmap != null);
			// An entry missing from the resource gives 4.
			Assert.Equal(4, Module1.LoadAssemblyBitmap(id, name, missing, &bitmap));
		}
	}

	[Fact]
	public void PassesHostEventsToEveryAddInInOrder()
	{
		Load(Self, out int first);
		Load(Second.Value, out int second);
		// Each event reaches every add-in in load order, and all Notify calls land before the
		// State calls.
		Module1.notify_all_net_apps((int)MCamEvent.FileOpen);
		Module1.notify_multithread_op_state_all_net_apps(4, MultiThreadOpState.Completed);
		Assert.Equal(new[] { "RecordingAddIn Notify FileOpen", "SecondAddIn Notify FileOpen", "RecordingAddIn State 4 Completed", "SecondAddIn State 4 Completed" },
			Module1.EventLogEntries.Select(e => e.Source + " " + e.Message));
	}

	[Fact]
	public void UnloadsOneOrAllAddIns()
	{
		Load(Self, out int first);
		Load(Second.Value, out int second);
		Assert.Equal(0, Unload(Self));
		Assert.Equal(new[] { "Close 0" }, Calls("RecordingAddIn"));
		// After Self is unloaded Second moves to ID 0, so IDs are positions in the loaded list;
		// reloading finds it without a new entry.
		Assert.Equal(0, Load(Second.Value, out second));
		Assert.Equal(0, second);
		// Self is no longer loaded, which gives 5.
		Assert.Equal(5, Unload(Self));
		// Unloading all calls Close once for Second and leaves the list null.
		Assert.Equal(0, Module1.unload_all_net_apps());
		Assert.Equal(new[] { "Close 0" }, Calls("SecondAddIn"));
		Assert.Null(AssemblyInfo.LoadedAssemblies);

		// An add-in whose Close throws is not unloaded, and the host is told so.
		string failing = Compile("FailingClose", AddInSource("FailingClose", 2300).Replace("Log(\"Close \" + p);", "throw new System.InvalidOperationException();"));
		Load(failing, out _);
		Assert.Equal(10, Unload(failing));
		Assert.Single(AssemblyInfo.LoadedAssemblies);
	}

	[Fact]
	public void ResolvesDependenciesFromTheLibraryFolder()
	{
		string folder = Path.GetDirectoryName(typeof(Module1).Assembly.Location);
		// The lookup uses the library folder of Module1's assembly and ignores the version asked
		// for; an unknown name gives null.
		Assert.Equal(Path.Combine(folder, "NETHook3_0.dll"), Module1.ResolveAssemblyFromDirectory(null, new ResolveEventArgs("NETHook3_0, Version=9.9.9.9")).Location);
		Assert.Null(Module1.ResolveAssemblyFromDirectory(null, new ResolveEventArgs("NoSuchLibrary")));
	}

	[Fact]
	public void EveryResourceKeyHasTextAndUnknownKeysAreMarked()
	{
		string keys = "DorririaException1 DorririaException2 DorririaException3 DorririaException4 DorririaException5 DorririaException6 DorririaException7 DorririaException8 DorririaException9 DorririaException10 DorririaException11 DorririaException12 DorririaException13 DorririaException14 DorririaException15 DorririaException16 DorririaException17 DorririaException18 DorririaException19 DorririaException20 DorririaException21 DorririaException22 " +
			"DatabaseException1 DatabaseException2 DatabaseException3 DatabaseException4 DatabaseException5 DatabaseException6 DatabaseException7 DatabaseException8 DatabaseException9 DatabaseException10 OperationException1 OperationException2 OperationException3 OperationException4 MathException1 MathException2 GroupException1 GroupException2 GroupException3 GroupException4 SystemException1 SystemException2 SystemException3 SystemException4 IOException1 IOException2 NestingException1 NestingException2 SolidsException1 SolidsException2 " +
			"VersionCheckError3 ClearedZoneId UnableToClearZoneId InvalidUserApplication1 InvalidUserApplication2 UserApplicationBlocked ExternalAppsError1 ExternalAppsError2 DrillCustomParameters1 GroupsError1 NestingEntry1 NestingFileError1 NestingFileError2 NestingFileError5 RegistryError1 " +
			"ToolDataError1 ToolDataError2 ToolDataError3 ToolDataError4 ToolDataError5 ToolDataError6 ToolDataError7 ToolDataError8 ToolDataError9 ToolDataError10 ToolDataError11 ToolDataError12 ToolDataError13 ToolDataError14";
		// A key with no text comes back wrapped in the ?!?> and <?!? marks, so no listed key may
		// start with them.
		Assert.DoesNotContain(keys.Split(' '), k => ApplicationStrings.GetString(k).StartsWith("?!?>"));
		Assert.Equal("?!?> NoSuchKey<?!?", ApplicationStrings.GetString("NoSuchKey"));
	}

	[Fact]
	public void EachExceptionClassHasItsOwnNameAndMessage()
	{
		// Creates every DorririaException type in that assembly, the base included, through a
		// parameterless constructor; 26 types, each with its own Name and Message.
		List<DorririaException> all = typeof(DorririaException).Assembly.GetTypes()
			.Where(t => typeof(DorririaException).IsAssignableFrom(t))
			.Select(t => (DorririaException)Activator.CreateInstance(t)).ToList();
		Assert.Equal(26, all.Count);
		Assert.Equal(26, all.Select(e => e.Name).Distinct().Count());
		Assert.Equal(26, all.Select(e => e.Message).Distinct().Count());
		Assert.Equal("Invalid Group ID Exception", new InvalidGroupIDException("given").Name);
		Assert.Equal("given", new InvalidGroupIDException("given").Message);
	}

	[Fact]
	public void LogsEventsAndKeepsTheReportAction()
	{
		EventManager.LogEvent(MessageSeverityType.WarningMessage, "script.cs", "Ünïcode text");
		Module1.EventLogEntry entry = Module1.EventLogEntries.Last();
		// WarningMessage is stored as severity 1, and non-ASCII text is kept as given.
		Assert.Equal(new object[] { 1, "script.cs", "Ünïcode text" }, new object[] { entry.Severity, entry.Source, entry.Message });
		EventManager.SetLogReportAction(MessageLogAction.LogAndShow);
		Assert.Equal(MessageLogAction.LogAndShow, EventManager.GetLogReportAction());
		EventManager.SetLogReportAction(MessageLogAction.LogOnly);
		// The constructor does not reset this counter, so the check counts from its current value.
		int shown = Module1.EventLogShowRequests;
		EventManager.ShowEventLog();
		Assert.Equal(shown + 1, Module1.EventLogShowRequests);
	}
}
