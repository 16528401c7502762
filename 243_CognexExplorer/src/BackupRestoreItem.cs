/*
 * Pairs a device with its backup or restore options. From builds items with null options, or takes
 * them from a RestoreFromDialogOptionsLookup, which supplies defaults for devices it has not seen;
 * ToArray wraps a single item as an array.
 */
using System.Linq;

namespace Cognex.Explorer
{
    public sealed class BackupRestoreItem
    {
        public ISolmetorDevice Device { get; set; }

        public BackupRestoreOptions Options { get; set; }

        public BackupRestoreItem[] ToArray()
        {
            return new[] {this};
        }

        public static BackupRestoreItem From(ISolmetorDevice device)
        {
            return new BackupRestoreItem {Device = device};
        }

        public static BackupRestoreItem[] From(ISolmetorDevice[] devices)
        {
            return devices.Select(d => From(d)).ToArray();
        }

        public static BackupRestoreItem From(ISolmetorDevice device, RestoreFromDialogOptionsLookup lookup)
        {
            return new BackupRestoreItem {Device = device, Options = lookup[device]};
        }
    }
}
