/*
 * Backup or restore options for one device, holding only whether to use the SD card.
 */
namespace Cognex.Explorer
{
    public class BackupRestoreOptions
    {
        public bool UseSDCard { get; set; }
    }
}
