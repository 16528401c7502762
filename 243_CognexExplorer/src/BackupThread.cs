using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Explorer.Resources;

namespace Cognex.Explorer
{
    /// <summary>
    /// Runs backups on a progress-dialog worker thread, one sensor after another, and reports combined progress for the
    /// whole batch (the counterpart of RestoreThread). Each sensor goes into its own folder under the backup directory,
    /// named by its host name (':' written '+'), or, where that folder is taken, by the next revision "name.N" - the
    /// folders RestoreThread.GetBackupDir finds.
    /// </summary>
    public class BackupThread : ProgressThread
    {
        /// <summary>The highest revision suffix RestoreThread accepts.</summary>
        private const int MAX_BACKUP_DIRECTORY_EXTENSION = 999;

        private readonly ISolmetorExplorer mExplorer;
        private readonly BackupRestoreItem[] mSensors;
        private readonly string mBackupDirectory;
        private string mMessage = string.Empty;
        private string mShortMessage = string.Empty;
        private int mProgressPercentage;
        private int mSensorNumber;

        private BackupThread(ISolmetorExplorer explorer, string backupDirectory, BackupRestoreItem[] sensors)
        {
            mExplorer = explorer;
            mBackupDirectory = backupDirectory;
            mSensors = sensors;
        }

        public override String Message
        {
            get { return mMessage; }
        }

        public override String ShortMessage
        {
            get { return mShortMessage; }
        }

        public override int ProgressPercentage
        {
            get { return mProgressPercentage; }
        }

        /// <summary>Backs up the sensors into folders under backupDirectory, showing the progress dialog.</summary>
        public static void BackupSensors(Control owner, ISolmetorExplorer explorer, string backupDirectory, BackupRestoreItem[] sensors)
        {
            using (ProgressDialog dialog = new ProgressDialog(new BackupThread(explorer, backupDirectory, sensors)))
            {
                dialog.ShowDialog(owner);
            }
        }

        /// <summary>
        /// The folder a new backup of the host goes to: baseDir/host, or baseDir/host.N after the highest revision there;
        /// null once all revisions are taken.
        /// </summary>
        internal static string GetNewBackupDir(string baseDir, string hostName)
        {
            string latest = RestoreThread.GetBackupDir(baseDir, hostName, true);
            string name = hostName.Replace(':', '+');
            if (latest == null)
            {
                return Path.Combine(baseDir, name);
            }

            string latestName = Path.GetFileName(latest);
            int revision = latestName.Length == name.Length ? 0 : int.Parse(latestName.Substring(name.Length + 1), CultureInfo.CurrentCulture);
            if (revision >= MAX_BACKUP_DIRECTORY_EXTENSION)
            {
                return null;
            }

            return Path.Combine(baseDir, name + "." + (revision + 1).ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Runs on the worker thread. A sensor that fails or may not be backed up is skipped, and its slot still counts
        /// toward progress.
        /// </summary>
        protected override void Run()
        {
            Hashtable backupOptions = new Hashtable();

            mSensorNumber = 0;
            foreach (BackupRestoreItem item in mSensors)
            {
                if (Cancelled)
                {
                    break;
                }

                ISolmetorDevice device = item.Device;
                if (device.IsAllowed(SolmetorDeviceExplorerAction.Backup))
                {
                    SolmetorBackupDirectoryInfo backupInfo = null;
                    if (item.Options != null && item.Options.UseSDCard)
                    {
                        backupInfo = new SolmetorBackupDirectoryInfo() { Directory = string.Empty, UseSDCard = true };
                    }
                    else
                    {
                        string backupDir = GetNewBackupDir(mBackupDirectory, device.Name);
                        if (backupDir != null)
                        {
                            backupInfo = new SolmetorBackupDirectoryInfo() { Directory = backupDir, UseSDCard = false };
                        }
                    }

                    try
                    {
                        if (backupInfo == null)
                        {
                            throw new SolmetorSensorBackupException();
                        }

                        device.Backup(mExplorer, backupInfo, backupOptions, ParentForm, ProgressEventHandler);
                        if (backupOptions.Contains("Cancel"))
                        {
                            Cancel();
                        }
                    }
                    catch (Exception e)
                    {
                        if (ShowMessageBox != null)
                        {
                            ShowMessageBox(e.Message, Resource.BackupErrorCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                        }
                    }
                }

                mProgressPercentage = (mSensorNumber + 1) * 100 / mSensors.Length;
                mSensorNumber++;
            }
        }

        /// <summary>Callback from Device.Backup: maps the sensor's 0..100 into the batch and returns true to stop.</summary>
        public bool ProgressEventHandler(string message, string shortMessage, int progress)
        {
            mMessage = message;
            mShortMessage = shortMessage;
            mProgressPercentage = (int)(((double)mSensorNumber + (double)progress / 100) * 100 / mSensors.Length);
            return Cancelled;
        }
    }
}
