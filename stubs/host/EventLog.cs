// Stand-in for the CAD host's event log: its entries, the action taken when an entry is added
// (the value of MessageLogAction), and the requests to show the log window, which is counted here
// instead of being shown. Not the host itself: see README.
using System.Collections.Generic;
using Dorriria.IO.Types;

internal partial class Module1
{
	/// <summary>One entry of the host's event log.</summary>
	internal sealed class EventLogEntry
	{
		internal int Severity;
		internal string Source;
		internal string Message;
	}

	/// <summary>The event log, oldest entry first.</summary>
	internal static readonly List<EventLogEntry> EventLogEntries = new List<EventLogEntry>();

	/// <summary>The action taken when an entry is added: LogAndShow also shows the log.</summary>
	internal static int MessageReportAction;

	/// <summary>How many times the log window was asked for.</summary>
	internal static int EventLogShowRequests;

	internal static unsafe void LogDorririaEvent(int severity, char* source, char* message)
	{
		EventLogEntries.Add(new EventLogEntry { Severity = severity, Source = new string(source), Message = new string(message) });
		if (MessageReportAction == (int)MessageLogAction.LogAndShow)
		{
			ShowDorririaEventLog();
		}
	}

	internal static void SetMessageReportAction(int action)
	{
		MessageReportAction = action;
	}

	internal static int GetMessageReportAction()
	{
		return MessageReportAction;
	}

	internal static void ShowDorririaEventLog()
	{
		EventLogShowRequests++;
	}
}
