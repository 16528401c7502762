/*
 * Gets the installed software list from InstalledSoftwareRetriever and serializes it as JSON into
 * installed_applications.json. The file stream comes from the responder and is closed by the using
 * block.
 */
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using Cognex.SupportUtility.Framework;
using Cognex.SupportUtility.Utility;

namespace Cognex.SupportUtility.Actions
{
    /// <summary>
    /// Logs all of the applications that are installed on the local computer system.
    /// </summary>
    public class LogInstalledAppsAction : ActionToPerformBase
    {
        public override async Task<ActionResults> PerformAction(ActionsResponder responder) {
            // Yields first, so the caller receives a Task before the synchronous retrieval and
            // serialization run.
            await Task.Yield();
            var installedSoftware = InstalledSoftwareRetriever.GetListOfInstalledSoftware();
            using (var stream = responder.GetFileStream("installed_applications.json")) {
                // ToList forces the whole enumeration before any JSON is written.
                installedSoftware.ToList().SerializeToJson(stream);
            }

            return ActionResults.Empty;
        }

        public override ActionInfo ActionInfo { get; } = new ActionInfo {
            Name = "Log Installed Apps",
            Description = "Logs all of the applications installed on the local computer system"
        };
    }
}
