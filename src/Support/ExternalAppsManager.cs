using System.Text;
using Dorriria.IO;
using Dorriria.IO.Types;
using Dorriria.NETHook.ResourceStrings;

namespace Dorriria.Support
{
    /// <summary>
    ///  Contains methods to access Dorriria external application functions.
    /// </summary>
    public sealed partial class ExternalAppsManager
    {
        private ExternalAppsManager()
        {
        }

        /// <summary>
        /// Runs a .NET script (.cs file) than compile and run the specified file.
        /// </summary>
        /// <param name="ScriptPathName">The fully qualified name of the .NET script to run.</param>
        /// <returns>True if the NET script compiles and executes.</returns>
        public static unsafe bool RunNetScript(string ScriptPathName)
        {
            // When scripting is disabled the call logs a warning and returns false instead of
            // throwing.
            if (!Module1.IsNetScriptingEnabled())
            {
                EventManager.LogEvent(MessageSeverityType.WarningMessage, ScriptPathName,
                    ApplicationStrings.GetString("ExternalAppsError1"));
                return false;
            }
            

            // A missing file is logged and rejected before any native string is allocated.
            if (!System.IO.File.Exists(ScriptPathName))
            {
                EventManager.LogEvent(MessageSeverityType.WarningMessage, ScriptPathName, 
                    ApplicationStrings.GetString("ExternalAppsError2"));
                return false;
            }
                
            char* ScriptFile = ConversionUtil.ToLPCTSTR(ScriptPathName);
            // The native string must stay allocated until the script call returns, so it is freed
            // only after.
            bool status = Module1.RunNetScriptFile(ScriptFile);
            ConversionUtil.FreeString(ScriptFile);
            return status;
        }

        /// <summary>
        ///  Runs a shell command function (example: "dir").
        /// </summary>
        public static unsafe void RunShellCommand(string CommandString, bool WaitForReturn)
        {
            char* Command = ConversionUtil.ToChar(CommandString);

            // The command text is passed as given; WaitForReturn decides whether this call blocks
            // until the command finishes.
            Module1.l_dos_cmd(Command, false, WaitForReturn, true);
            ConversionUtil.ReleaseNativeString(Command);
        }
        /// <summary>
        /// Passes a command to Dorriria's Fast Track interpreter asynchronously. This method takes the 
        /// command and adds it to the Fast Track command queue. It is possible that the command will 
        /// be run after program control is relinquished back to Dorriria, so any command must be 
        /// able to run in the context of the Parent state. The Fast Track command queue will flush 
        /// after your C#.NET or C++.NET method is completed, Dorriria will process the Fast Track 
        /// command, and then regain control after the command is completed.
        /// </summary>
        /// <param name="CommandString">
        /// A string containing the command and parameters (when applicable)
        /// to pass to the Fast Track interpreter.
        /// </param>
        public static void PostFTCommand(string CommandString)
        {
            // Forwards to the overload that takes a source name, using "Dorriria".
            PostFTCommand("Dorriria", CommandString);
        }

        /// <summary>
        /// Send the string to the Fast Track interpreter without returning control to Dorriria. 
        /// Not thread safe. Do not use.
        /// </summary>
        /// <param name="CommandString">The string to pass</param>
        public static void RunFTCommand(string CommandString)
        {
            // Runs synchronously through the overload that takes a source name.
            RunFTCommand("Dorriria", CommandString);
        }

        /// <summary>
        /// Posts a Fast-Track command to the host's queue, under the name of its source.
        /// </summary>
        /// <param name="SourceName">The name of the command's source.</param>
        /// <param name="CommandString">The Fast-Track command.</param>
        public static unsafe void PostFTCommand(string SourceName, string CommandString)
        {
            char* Source = ConversionUtil.ToChar(SourceName);
            char* Command = ConversionUtil.ToChar(CommandString);
            Module1.PostFTCommand(Source, Command);
            ConversionUtil.ReleaseNativeString(Source);
            ConversionUtil.ReleaseNativeString(Command);
        }

        /// <summary>
        /// Runs a Fast-Track command at once, under the name of its source.
        /// </summary>
        /// <param name="SourceName">The name of the command's source.</param>
        /// <param name="CommandString">The Fast-Track command.</param>
        public static unsafe void RunFTCommand(string SourceName, string CommandString)
        {
            char* Source = ConversionUtil.ToChar(SourceName);
            char* Command = ConversionUtil.ToChar(CommandString);
            Module1.RunFTCommand(Source, Command);
            ConversionUtil.ReleaseNativeString(Source);
            ConversionUtil.ReleaseNativeString(Command);
        }
    }
}
