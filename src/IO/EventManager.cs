using System;
using Dorriria.IO.Types;

namespace Dorriria.IO
{
  /// <summary>
  /// The EventManager has static methods that are used to interface with events that have
  /// occurred in Dorriria. Currently, only static methods exist. However, methods may be 
  /// static or instance-based in the future. We recommend sticking to the static methods to 
  /// ensure forward binary compatibility.
  /// </summary>
  public sealed class EventManager
  {
    #region Constructors

    /// <summary>
    /// Private constructor to ensure EventManager cannot be instantiated. If instantiated, NullReferenceExceptions
    /// are likely going to occur when you try to call an instance method on an instance of this object.
    /// </summary>
    private EventManager() {}

    #endregion

    #region Methods

    /// <summary>
    /// Adds an entry to the Dorriria event log.
    /// </summary>
    /// <param name="severity">The severity of the entry.</param>
    /// <param name="source">Where the event comes from, for example a file name; may be empty.</param>
    /// <param name="message">The text of the entry.</param>
    public static unsafe void LogEvent(MessageSeverityType severity, string source, string message)
    {
      char* sourceText = ConversionUtil.ToLPCTSTR(source);
      char* messageText = ConversionUtil.ToLPCTSTR(message);
      Module1.LogDorririaEvent((int)severity, sourceText, messageText);
      ConversionUtil.FreeString(sourceText);
      ConversionUtil.FreeString(messageText);
    }

    /// <summary>
    /// Sets the Action performed by Dorriria when an event is logged. Events may or may not
    /// be shown to the user. 
    /// </summary>
    /// <param name="newAction">The action to perform when an event is logged.</param>
    public static void SetLogReportAction(MessageLogAction newAction)
    {
      // The enum goes to the native side as its integer value, so MessageLogAction values must
      // match the integers the native layer expects.
      Module1.SetMessageReportAction((int)newAction);
    }

    /// <summary>
    /// Gets the Action performed by Dorriria when an event is logged.
    /// </summary>
    /// <returns>The action performed when an event is logged.</returns>
    public static MessageLogAction GetLogReportAction()
    {
      // The native integer is cast straight back to the enum. A value with no matching member
      // still comes through, just unnamed.
      return (MessageLogAction)Module1.GetMessageReportAction();
    }

    /// <summary>
    /// Shows the DorririaEvent Log. This is dependent upon the <see cref="Dorriria.IO.EventManager.SetLogReportAction">SetLogReportAction</see> setting.
    /// </summary>
    public static void ShowEventLog() 
    {
      // Whether the log actually appears depends on the action set through SetLogReportAction.
      Module1.ShowDorririaEventLog();
    }
    #endregion
  }
}
