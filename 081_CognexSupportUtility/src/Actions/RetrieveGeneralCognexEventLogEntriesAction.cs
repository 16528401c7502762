/*
 * Collects .NET Runtime error events from the Windows Application log whose first data property
 * names a Cognex application, and writes them as XML to eventlogs.cognex.xml. Records are read
 * newest first within the responder's DesiredTimeInterval and split into two lists: one for
 * Cognex.Explorer.exe and one for every other Cognex. application. WriteEventsToFile turns the two
 * lists into two sections under one root, using the inherited CreateSection and CreateRoot.
 */
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Threading.Tasks;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
    /// <summary>
    /// Extracts Event log entries from the system event log for Cognex related errors.
    /// </summary>
    public class RetrieveGeneralCognexEventLogEntriesAction : EventLogQueryAction
    {
        private const string AppName = "Cognex.Explorer.exe";
        private const int MaxNumberOfAppErrors = 25;
        private const int MaxNumberOfCognexErrors = 250;
        private const string FileName = "eventlogs.cognex.xml";

        /// <summary>
        /// Performs the actions.
        /// </summary>
        /// <returns>Any actions that the program should take.</returns>
        public override Task<ActionResults> PerformAction(ActionsResponder responder) {
            var appSpecificErrors = new List<EventRecord>();
            var generalCognexErrors = new List<EventRecord>();

            // Records whose first property is missing or null are skipped and do not count toward
            // either limit.
            foreach (EventRecord eventRecord in ReadEventLog(CreateQuery(), responder.DesiredTimeInterval)) {
                string description = eventRecord.Properties.FirstOrDefault()?.Value?.ToString();
                if (description != null) {
                    // The Explorer check must come first, since its prefix also matches the
                    // general Cognex. prefix. Both comparisons are ordinal and case-sensitive.
                    if (description.StartsWith("Application: Cognex.Explorer.exe", System.StringComparison.Ordinal)) {
                        appSpecificErrors.Add(eventRecord);
                    }
                    else if (description.StartsWith("Application: Cognex.", System.StringComparison.Ordinal)) {
                        generalCognexErrors.Add(eventRecord);
                    }

                    // The limits use greater-than, so reading stops once either list holds one
                    // record past its limit, that is 26 or 251 records.
                    if (appSpecificErrors.Count > MaxNumberOfAppErrors) break;
                    if (generalCognexErrors.Count > MaxNumberOfCognexErrors) break;
                }
            }

            WriteEventsToFile(responder, FileName, appSpecificErrors, generalCognexErrors);

            return Task.FromResult(ActionResults.Empty);
        }

        private static EventLogQuery CreateQuery() {
            string eventIdAsString = "1026";
            int level = 2;
            string query = string.Format("*[System[(EventID={0}) and (Level={1}) and (Provider[@Name='.NET Runtime'])]]", eventIdAsString, level);
            // ReverseDirection makes the reader return the newest matching records first, so the
            // limits keep the most recent ones.
            return new EventLogQuery("Application", PathType.LogName, query) {
                ReverseDirection = true
            };
        }

        private static void WriteEventsToFile(ActionsResponder responder, string filename, IEnumerable<EventRecord> appSpecificErrors, IEnumerable<EventRecord> generalCognexErrors)
        {
            var error1 = CreateSection(appSpecificErrors, null, AppName);
            var error2 = CreateSection(generalCognexErrors, "Cognex", null);
            using (var stream = responder.GetFileStream(filename))
            {
                var root = CreateRoot(error1, error2);
                root.Save(stream);
            }
        }

        public override ActionInfo ActionInfo { get; } = new ActionInfo {
            Name = "Retrieve Event Logs",
            Description = "Extract relevant event logs"
        };
    }
}
