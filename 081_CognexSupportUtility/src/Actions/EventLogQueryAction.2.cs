/*
 * Shared helpers for actions that export event log entries as XML. ReadEventLog lazily pulls
 * records until a time budget runs out, CreateSection turns records into a Records element, and
 * CreateRoot wraps sections in a RecordListing element. Each record is rebuilt from its own XML
 * and disposed once it has been converted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Xml.Linq;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
  public abstract class EventLogQueryAction : ActionToPerformBase
  {
    public const string XmlNameRecords = "Records";

    /// <summary>
    /// As an iterator, this method only starts its stopwatch and opens the reader on the first
    /// MoveNext. The budget also counts the time the consumer spends between records. When a caller
    /// stops early, for example through Take, disposing the enumerator closes the reader.
    /// </summary>
    protected static IEnumerable<EventRecord> ReadEventLog(EventLogQuery query, TimeSpan maxTime)
    {
      Stopwatch stopwatch = Stopwatch.StartNew();

      using (EventLogReader reader = new EventLogReader(query))
      {
        TimeSpan remainingTime = maxTime - stopwatch.Elapsed;
        if (remainingTime.TotalMilliseconds < 0)
          yield break;

        // Only this first read gets the remaining time as its timeout; later reads use the
        // overload without a timeout.
        EventRecord record = reader.ReadEvent(remainingTime);
        while (record != null)
        {
          yield return record;

          remainingTime = maxTime - stopwatch.Elapsed;
          // This check runs after each yield. A record that has already been read is still
          // returned, but no further read starts once the budget is spent.
          if (remainingTime.TotalMilliseconds < 0)
            break;

          record = reader.ReadEvent();
        }
      }
    }

    public static XElement CreateRoot(params Object[] children)
    {
      return new XElement("RecordListing", children);
    }

    public static XElement CreateSection(IEnumerable<EventRecord> records, String type = null, String appName = null)
    {
      // The XElement constructor enumerates the records right away, so the event log is read and
      // each record is disposed at this point.
      XElement section = new XElement(XmlNameRecords, records.Select(ConvertToXElement));

      if (appName != null)
        section.Add(new XAttribute("AppName", appName));

      return section;
    }

    private static XElement ConvertToXElement(EventRecord r)
    {
      using (r)
      {
        XElement element = XElement.Parse(r.ToXml());

        XNamespace @namespace = element.Name.Namespace;
        XElement data = element.Element(@namespace + "EventData");
        // A formatted message is added when EventData has a Binary child or at least two children.
        // Take(2) stops counting after the second child.
        if (data != null && (data.Element(@namespace + "Binary") != null || data.Elements().Take(2).Count() == 2))
        {
          element.Add(new XElement("FormattedMessage", r.FormatDescription()));
        }

        return element;
      }
    }
  }
}
