/*
 * Reads event-log records for a query within a time budget and turns them into XML. Each record
 * becomes its own event XML element, CreateSection groups records under a Records element, and
 * CreateRoot wraps sections in a RecordListing element. ReadEventLog is an iterator, so its reader
 * only opens when the records are enumerated. That happens when the XElement constructor in
 * CreateSection consumes them.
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

        protected static IEnumerable<EventRecord> ReadEventLog(EventLogQuery query, TimeSpan maxTime)
        {
            var stopwatch = Stopwatch.StartNew();
            using (var reader = new EventLogReader(query))
            {
                // Reading stops once the given maximum time has elapsed
                var timeLeft = maxTime - stopwatch.Elapsed;
                if (timeLeft.TotalMilliseconds < 0)
                {
                    yield break;
                }

                for (var entry = reader.ReadEvent(timeLeft); entry != null; entry = reader.ReadEvent())
                {
                    yield return entry;

                    // The budget is checked after each yield, so time the caller spends on a
                    // record counts against it. With maxTime of 5 seconds, no further record is
                    // returned once 5 seconds have passed since enumeration began.
                    timeLeft = maxTime - stopwatch.Elapsed;
                    if (timeLeft.TotalMilliseconds < 0)
                    {
                        break;
                    }
                }
            }
        }

        public static XElement CreateRoot(params object[] children)
        {
            return new XElement("RecordListing", children);
        }

        public static XElement CreateSection(IEnumerable<EventRecord> records, string type = null, string appName = null)
        {
            var element = new XElement(XmlNameRecords,
                from r in records
                select ConvertToXElement(r));

            // The AppName attribute is added only when a name is given.
            if (appName != null)
                element.Add(new XAttribute("AppName", appName));

            return element;
        }

        private static XElement ConvertToXElement(EventRecord r)
        {
            // Each record is disposed as soon as its XML has been built.
            using (r)
            {
                var xe = XElement.Parse(r.ToXml());
                XNamespace ns = xe.Name.Namespace;
                var eventData = xe.Element(ns + "EventData");
                // Take(2) stops after two children, which is enough to tell whether there are at
                // least two without walking all of them.
                if (eventData != null && (eventData.Element(ns + "Binary") != null ||
                                          eventData.Elements().Take(2).Count() == 2))
                {
                    // If we just have one string, we don't have to format the message with the given values
                    xe.Add(new XElement("FormattedMessage", r.FormatDescription()));
                }

                return xe;
            }
        }
    }
}
