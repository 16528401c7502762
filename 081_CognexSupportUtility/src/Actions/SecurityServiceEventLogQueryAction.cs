/*
 * Exports up to 100 of the newest System log entries about one service into an XML file. The query
 * keeps only events from the Service Control Manager provider. A second, in-memory filter then
 * keeps only the events whose first property text contains the service name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
  public class SecurityServiceEventLogQueryAction : EventLogQueryAction
  {
    public override ActionInfo ActionInfo { get; } = new ActionInfo { Category = Category.Iscve };

    private const string FileName = "eventlogs.securityservice2.xml";

    public override Task<ActionResults> PerformAction(ActionsResponder responder)
    {
      // This XPath filter is applied by the event log query itself, so events from other providers
      // never reach this process.
      var containsServiceControlManager = "*[System[(Provider[@Name='Service Control Manager'])]]";

      var systemEventLog = new EventLogQuery("System", PathType.LogName, containsServiceControlManager)
      {
        ReverseDirection = true
      };

      // Where runs inside the lazy read, so the time budget also covers records that are rejected,
      // and Take(100) counts only matching records.
      IEnumerable<EventRecord> filteredEvents = ReadEventLog(systemEventLog, responder.DesiredTimeInterval).Where(IsCognexSecurityServiceRelated);

      XElement rootNode = CreateRoot(
        CreateSection(filteredEvents.Take(100), appName: "Cognex Security Service 2")
      );

      using (Stream output = responder.GetFileStream(FileName))
      {
        rootNode.Save(output);
      }

      return Task.FromResult(ActionResults.Empty);
    }

    private bool IsCognexSecurityServiceRelated(EventRecord record)
    {
      var firstElement = record.Properties.FirstOrDefault();
      if (firstElement == null)
        return false;

      // When the first value is null, the ?. chain yields null and the == true comparison returns
      // false. The Contains match is case-sensitive.
      return firstElement.Value?.ToString().Contains("Cognex Security Service 2") == true;
    }
  }
}
