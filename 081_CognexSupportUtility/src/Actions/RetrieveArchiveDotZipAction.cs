/*
 * Downloads the archive.zip log bundle from the /Overlord/Logs/ path of the device selected in the
 * responder's parameters and saves it as logs/controller/archive.zip. PerformAction tries up to
 * four addresses in turn and stops at the first that succeeds. RetrieveLogFile makes each attempt,
 * logging and swallowing any exception so that the next address can be tried. A failure result is
 * returned only when all attempts fail.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Cognex.SupportUtility.Framework;
using Cognex.SupportUtility.Properties;

namespace Cognex.SupportUtility.Actions
{
    /// <summary>
    /// This action attempts to gather the log files from the embedded device asynchronously.
    /// This isn't the right name. Short story -- the 2d-v5 systems had a zip archive (archive.zip)
    /// that contained the zipped (compressed) log files associated with the device. 
    /// </summary>
    internal class RetrieveArchiveDotZipAction : ActionToPerformBase
    {
        public override async Task<ActionResults> PerformAction(ActionsResponder responder) {
            var device = responder.Parameters.Device;
            // With no device selected, the action logs the reason and returns an empty result
            // rather than a failure.
            if (device == null) {
                responder.Log(this, "Early Exit - No device selected");
                return ActionResults.Empty;
            }

            var servicePorts = device.GetServices();
            bool success = false;
            // Ports advertised by the device are tried first, http before https; the same out
            // variable is reused for the https lookup.
            if (!success && servicePorts.TryGetValue("http", out int port)) {
                var gatherSource = new Uri($"http://{device.IPAddress}:{port}/Overlord/Logs/archive.zip");
                success = await RetrieveLogFile(responder, gatherSource);
            }
            if (!success && servicePorts.TryGetValue("https", out port)) {
                var gatherSource = new Uri($"https://{device.IPAddress}:{port}/Overlord/Logs/archive.zip");
                success = await RetrieveLogFile(responder, gatherSource);
            }

            // If neither advertised port worked, or none was listed, the standard ports 80 and 443
            // are tried. An advertised http port of 80 can therefore be requested twice.
            if (!success) {
                var gatherSource = new Uri($"http://{device.IPAddress}:80/Overlord/Logs/archive.zip");
                success = await RetrieveLogFile(responder, gatherSource);
            }
            if (!success) {
                var gatherSource = new Uri($"https://{device.IPAddress}:443/Overlord/Logs/archive.zip");
                success = await RetrieveLogFile(responder, gatherSource);
            }

            if (!success) {
                var message = string.Format(Resources.FailedToDownloadLogFilesFromDevice0, device.HostName);
                responder.Log(this, message);
                return new ActionResults(ActionInfo, message);
            }

            return ActionResults.Empty;
        }

        private async Task<bool> RetrieveLogFile(ActionsResponder responder, Uri uri) {
            try {
                using (var client = new HttpClient()) {
                    using (Stream remoteStream = await client.GetStreamAsync(uri)) {
                        // The local file is opened only after the remote stream is obtained, so a
                        // connection failure leaves no file opened.
                        using (Stream fileStream = responder.GetFileStream("logs/controller/archive.zip")) {
                            await remoteStream.CopyToAsync(fileStream);
                        }
                    }

                    return true;
                }
            }
            catch (Exception ex) {
                responder.LogException(this, $"Retrieving controller archive using url: {uri}", ex);
                return false;
            }
        }

        public override ActionInfo ActionInfo { get; } = new ActionInfo {
            Name = "Retrieve Controller Logs",
            Description = "Retrieves the logs associated with the VC200"
        };
    }
}
