/*
 * Exports up to 100 of the newest entries from one named event log into an XML file in the output.
 * The responder's DesiredTimeInterval acts as the time budget for reading.
 */
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
  public class InSightViDiEventLogQueryAction : EventLogQueryAction
  {
    public override ActionInfo ActionInfo { get; } = new ActionInfo { Category = Category.Iscve };

    private const string FileName = "eventlogs.insight_vidi.xml";

    public override Task<ActionResults> PerformAction(ActionsResponder responder)
    {
      // ReverseDirection reads the newest entries first, so Take(100) keeps the latest 100.
      EventLogQuery vidiLog = new EventLogQuery("Cognex In-Sight ViDI PC", PathType.LogName)
      {
        ReverseDirection = true
      };

      // Nothing is read yet at this point; the records are pulled when CreateSection builds its
      // element.
      IEnumerable<EventRecord> vidiPackages = ReadEventLog(vidiLog, responder.DesiredTimeInterval);

      XElement rootNode = CreateRoot(
        CreateSection(vidiPackages.Take(100), appName: "Cognex In-Sight ViDI PC")
      );

      using (Stream output = responder.GetFileStream(FileName))
      {
        rootNode.Save(output);
      }

      return Task.FromResult(ActionResults.Empty);
    }
  }
}
