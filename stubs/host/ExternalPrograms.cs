// Stand-in for the CAD host's external programs: the .NET scripting switch and the scripts it was
// asked to run (the host would compile and run them; the stand-in records the request and answers
// whether it could read the script), shell commands (run for real with /bin/sh), and the
// Fast-Track commands posted to its queue or run at once (recorded). Not the host itself: see README.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>The host setting that allows .NET scripts.</summary>
	internal static bool NetScriptingEnabled = true;

	/// <summary>The scripts the host was asked to run, in order.</summary>
	internal static readonly List<string> ScriptsRun = new List<string>();

	/// <summary>The Fast-Track commands posted and not yet run, as "source: command".</summary>
	internal static readonly Queue<string> PostedFTCommands = new Queue<string>();

	/// <summary>The Fast-Track commands run, as "source: command".</summary>
	internal static readonly List<string> FTCommandsRun = new List<string>();

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNetScriptingEnabled()
	{
		return NetScriptingEnabled;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RunNetScriptFile(char* scriptPath)
	{
		string path = new string(scriptPath);
		ScriptsRun.Add(path);
		return File.Exists(path) && File.ReadAllText(path).Length > 0;
	}

	/// <summary>Runs the command with the shell; waits for it when wait is set.</summary>
	internal static unsafe int l_dos_cmd(char* command, [MarshalAs(UnmanagedType.U1)] bool minimized, [MarshalAs(UnmanagedType.U1)] bool wait, [MarshalAs(UnmanagedType.U1)] bool hidden)
	{
		ProcessStartInfo info = new ProcessStartInfo("/bin/sh");
		info.Arguments = "-c \"" + new string(command).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		info.UseShellExecute = false;
		using (Process process = Process.Start(info))
		{
			if (!wait)
			{
				return 0;
			}
			process.WaitForExit();
			return process.ExitCode;
		}
	}

	internal static unsafe void PostFTCommand(char* source, char* command)
	{
		PostedFTCommands.Enqueue(new string(source) + ": " + new string(command));
	}

	internal static unsafe void RunFTCommand(char* source, char* command)
	{
		FTCommandsRun.Add(new string(source) + ": " + new string(command));
	}
}
