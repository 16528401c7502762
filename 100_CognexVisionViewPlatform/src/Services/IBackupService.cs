/*
 * Backs up to a folder or restores from one, with a network-restore flag.
 */
namespace Cognex.VisionView.Platform.Services
{
    public interface IBackupService
    {
        void BackupTo(string folder);
        void RestoreFrom(string folder, bool networkRestore);
    }
}
