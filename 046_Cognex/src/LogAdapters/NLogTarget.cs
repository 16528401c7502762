/*
 * Connects NLog to the IDE log. Each event that NLog writes to this target becomes a
 * ConsoleMessage with the event's timestamp, formatted message, mapped level, exception and
 * properties, and is passed to the wrapped LogTarget. MapLevel translates the levels, and
 * ConsoleMessage only stores what it is given.
 */
namespace LogAdapters
{
  using System;
  using System.Collections.Generic;
  using Cognex.Designer.Core.Internal;

  internal class NLogTarget : NLog.Targets.TargetWithLayout
  {
    private readonly Cognex.Designer.IDE.Internal.LogTarget logTarget;

    /// <summary>
    /// Uses the event's FormattedMessage, so the target's Layout does not shape the text sent on.
    /// </summary>
    protected override void Write(NLog.LogEventInfo h)
    {
      logTarget.Write(new ConsoleMessage(
        h.TimeStamp,
        h.FormattedMessage,
        MapLevel(h.Level),
        h.Exception,
        h.Properties));
    }

    /// <summary>
    /// Fatal maps to Critical, Warn to Warning and Info to Information, while Error and Debug keep
    /// their names. Any other level, including Trace, falls through to Trace.
    /// </summary>
    private Cognex.Diagnostics.Logging.LogLevel MapLevel(NLog.LogLevel h)
    {
      if (h == NLog.LogLevel.Fatal)
      {
        return Cognex.Diagnostics.Logging.LogLevel.Critical;
      }

      if (h == NLog.LogLevel.Error)
      {
        return Cognex.Diagnostics.Logging.LogLevel.Error;
      }

      if (h == NLog.LogLevel.Warn)
      {
        return Cognex.Diagnostics.Logging.LogLevel.Warning;
      }

      if (h == NLog.LogLevel.Info)
      {
        return Cognex.Diagnostics.Logging.LogLevel.Information;
      }

      if (h == NLog.LogLevel.Debug)
      {
        return Cognex.Diagnostics.Logging.LogLevel.Debug;
      }

      return Cognex.Diagnostics.Logging.LogLevel.Trace;
    }

    public class ConsoleMessage : IConsoleMessage
    {
      private readonly string message;
      private readonly DateTime timeStamp;
      private readonly Cognex.Diagnostics.Logging.LogLevel level;
      private readonly Exception exception;
      /// <summary>
      /// Holds the same dictionary reference passed to the constructor, so later changes to it show
      /// through Properties.
      /// </summary>
      private readonly IDictionary<object, object> properties;

      public ConsoleMessage(DateTime h, string o, Cognex.Diagnostics.Logging.LogLevel ab, Exception ac, IDictionary<object, object> ad)
      {
        timeStamp = h;
        message = o;
        level = ab;
        exception = ac;
        properties = ad;
      }

      public string Message => message;
      public DateTime TimeStamp => timeStamp;
      public Cognex.Diagnostics.Logging.LogLevel Level => level;
      public Exception Exception => exception;
      public IDictionary<object, object> Properties => properties;
    }
  }
}
