/*
 * Loads one add-in assembly through the library's exported loader functions and takes it through
 * check, load, init, run, notify and unload. Afterwards it prints the prompt, entity count and
 * event log that the add-in's calls left behind. The steps share the pinned path and the id that
 * loading writes, so RunAssembly must follow LoadAssemblyByName.
 */
using System;
using System.IO;
using Dorriria.App;
using Dorriria.App.Types;
using Dorriria.BasicGeometry;
using Dorriria.IO;
using Dorriria.IO.Types;

/// <summary>
/// The start: does the host's part of loading an add-in through the library's loader entry points.
/// </summary>
internal static class Program
{
	private static unsafe int Main(string[] args)
	{
		// With no argument the tiny add-in in this assembly is loaded.
		string path = args.Length > 0 ? Path.GetFullPath(args[0]) : typeof(Program).Assembly.Location;
		Console.WriteLine("add-in: " + path);
		// Pinning keeps the path's characters at a fixed address, so the pointer stays valid for
		// every call inside this block.
		fixed (char* name = path)
		{
			int accepted = Module1.is_net_app(name);
			Console.WriteLine("is_net_app -> " + accepted);
			int id;
			// LoadAssemblyByName writes the add-in's id through the pointer, and RunAssembly below
			// uses that id.
			int loaded = Module1.LoadAssemblyByName(name, &id);
			Console.WriteLine("LoadAssemblyByName -> " + loaded + ", id " + id);
			Module1.run_all_net_apps_init();
			Console.WriteLine("run_all_net_apps_init done");
			int result;
			// For the tiny add-in, 7 makes the point (7, 2, 0), and the add-in returns 7, or -1 if
			// the commit fails.
			int ran = Module1.RunAssembly(id, 7, &result);
			Console.WriteLine("RunAssembly(id, 7) -> " + ran + ", add-in returned " + result);
			Module1.notify_all_net_apps((int)MCamEvent.FileOpen);
			Console.WriteLine("notify_all_net_apps(" + (int)MCamEvent.FileOpen + ") done");
			Module1.notify_multithread_op_state_all_net_apps(1, MultiThreadOpState.Completed);
			Console.WriteLine("notify_multithread_op_state_all_net_apps(1, Completed) done");
			int unloaded = Module1.unload_net_app(name);
			Console.WriteLine("unload_net_app -> " + unloaded);
			Console.WriteLine("prompt: " + Module1.prompt_text);
			Console.WriteLine("entities: " + Module1.entities.Count);
			Console.WriteLine("event log (" + Module1.EventLogEntries.Count + " entries):");
			foreach (Module1.EventLogEntry entry in Module1.EventLogEntries)
			{
				Console.WriteLine("  [" + (MessageSeverityType)entry.Severity + "] " + entry.Source + ": " + entry.Message);
			}
			// accepted is treated as a yes/no flag that must be 1, while the other calls return
			// status codes where 0 means success.
			return accepted == 1 && loaded == 0 && id >= 0 && ran == 0 && unloaded == 0 ? 0 : 1;
		}
	}
}

/// <summary>
/// The tiny add-in: its Run makes a point and writes the prompt; it writes what the host asks of it
/// to the event log.
/// </summary>
public class TinyAddIn : INetHook3App
{
	public void Init(int param)
	{
		EventManager.LogEvent(MessageSeverityType.InformationalMessage, "TinyAddIn", "Init(" + param + ")");
	}

	public int Run(int param)
	{
		EventManager.LogEvent(MessageSeverityType.InformationalMessage, "TinyAddIn", "Run(" + param + ")");
		PointGeometry point = new PointGeometry(param, 2.0, 0.0);
		// If the commit fails, no prompt is written and the host receives -1 as the result.
		if (!point.Commit())
		{
			return -1;
		}
		PromptManager.WriteString("TinyAddIn made point " + point.GetEntityID());
		return param;
	}

	public void Close(int param)
	{
		EventManager.LogEvent(MessageSeverityType.InformationalMessage, "TinyAddIn", "Close(" + param + ")");
	}

	public void Notify(MCamEvent Event)
	{
		EventManager.LogEvent(MessageSeverityType.InformationalMessage, "TinyAddIn", "Notify(" + Event + ")");
	}

	public int Version(int hookVersion)
	{
		// The answer does not depend on hookVersion, so the add-in is accepted only while the
		// library passes 2300.
		return 2300;
	}

	public void MultiThreadOpStateNotify(int opId, MCamMultiThreadOpState state)
	{
		EventManager.LogEvent(MessageSeverityType.InformationalMessage, "TinyAddIn", "MultiThreadOpStateNotify(" + opId + ", " + state + ")");
	}
}
