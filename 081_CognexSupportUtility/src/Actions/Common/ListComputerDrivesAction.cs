/*
 * Builds a JSON array describing each ready drive on the machine and writes it to
 * computer_drives.json through the responder. Each entry holds the name, label, format and type,
 * plus free and total space, each given as a raw byte count followed by the readable form from
 * FormatBytes.
 */
using System.IO;
using System.Threading.Tasks;
using Cognex.SupportUtility.Framework;
using Newtonsoft.Json.Linq;

namespace Cognex.SupportUtility.Actions.Common {
    internal class ListComputerDrivesAction : ActionToPerformBase {

        public override async Task<ActionResults> PerformAction(ActionsResponder responder) {
            JArray computerInformation = new JArray();
            foreach (var drive in DriveInfo.GetDrives()) {
                // Drives that are not ready, such as an empty removable drive, are skipped because
                // reading their label or sizes would throw.
                if (drive.IsReady) {
                    computerInformation.Add(JObject.FromObject(new {
                        Drive = drive.Name,
                        VolumeLabel = drive.VolumeLabel,
                        AvailableFreeSpace = $"{drive.AvailableFreeSpace} ({FormatBytes(drive.AvailableFreeSpace)})",
                        DriveSize = $"{drive.TotalSize} ({FormatBytes(drive.TotalSize)})",
                        DriveType = drive.DriveType.ToString(),
                        DriveFormat = drive.DriveFormat,
                    }));
                }
            }

            await responder.WriteToJsonString("computer_drives.json", computerInformation);
            return ActionResults.Empty;
        }

        private static string FormatBytes(long bytes) {
            var units = new[] { "B", "KB", "MB", "GB", "TB" };
            var size = (double) bytes;
            int unit = 0;

            // Each pass divides by 1024 and moves one unit up, and only the last division keeps
            // its fraction. For 1536 bytes, size becomes 1.5 and bytes becomes 1, giving "1.5 KB";
            // values under 1024 stay in B.
            for (; unit < units.Length && bytes >= 1024; unit++, bytes /= 1024)
                size = bytes / 1024.0;

            return $"{size:0.##} {units[unit]}";
        }

        public override ActionInfo ActionInfo { get; } = new ActionInfo {
            Name = "Log Drive Information",
            Description = "Retrieves all of the attached (hard) drive information"
        };
    }
}
