/*
 * Restores one or more devices from backup folders behind a modal progress dialog. The static
 * entry points ask for confirmation and, on the Fenvavel path, reconcile the device's entry on the
 * server. They then build a RestoreThread and hand it to ProgressDialog, whose Run walks the item
 * array, resolves each device's backup source and calls device.Restore. Multi-sensor restores
 * search a root folder for each device's newest revision through GetBackupDir, while single-sensor
 * restores use the given folder as is. Progress, status texts and cancellation flow back through
 * ProgressEventHandler, which device.Restore receives as its callback.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.Controls.UserAccess;

namespace Cognex.Explorer
{
    /// <summary>
    /// The constructor is private, so instances only come from the static entry points; Run reads
    /// the fields fixed at construction.
    /// </summary>
    public class RestoreThread : ProgressThread
    {
        /// <summary>
        /// Highest revision suffix GetBackupDir accepts; a folder with suffix .1000 is ignored even
        /// when it is the newest.
        /// </summary>
        private const int MAX_BACKUP_DIRECTORY_EXTENSION = 999;

        private readonly ISolmetorExplorer mExplorer;
        /// <summary>
        /// Devices restored in order; its Length is the divisor of both progress formulas, which
        /// Run only reaches inside its loop.
        /// </summary>
        private readonly BackupRestoreItem[] mSensors;
        // mBackupDirectory is either the root directory where multiple backups are stored
        // or the path to the actual backup directory when mFindDirectory is false.
        private readonly string mBackupDirectory;
        /// <summary>
        /// True for RestoreSensors, where each device's folder is searched for under
        /// mBackupDirectory; false for RestoreSensorInner, where mBackupDirectory is used directly.
        /// </summary>
        private readonly bool mFindDirectory;
        /// <summary>
        /// Status texts and percentage exposed through the Message, ShortMessage and
        /// ProgressPercentage overrides; ProgressEventHandler and Run overwrite them while
        /// restoring.
        /// </summary>
        private string mMessage;
        private string mShortMessage;
        private int mProgressPercentage;
        /// <summary>
        /// Zero-based index of the item Run is processing, used by ProgressEventHandler to offset a
        /// single device's own percentage.
        /// </summary>
        private int mSensorNumber;

        private RestoreThread(ISolmetorExplorer explorer, string backupDirectory,
            BackupRestoreItem[] sensors, bool findDirectory)
        {
            mExplorer = explorer;
            mBackupDirectory = backupDirectory; 
            mSensors = sensors;
            mFindDirectory = findDirectory;

            // Both texts start as the generic restoring message until the first progress callback
            // replaces them.
            mMessage = Resource.Restoring;
            mShortMessage = mMessage;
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

        /// <summary>
        /// Asks one OK/Cancel confirmation for the whole batch; only OK opens the progress dialog,
        /// with findDirectory true so each device's latest folder is looked up under
        /// backupDirectory. The using block disposes the dialog after the modal ShowDialog returns.
        /// </summary>
        public static void RestoreSensors(Control owner, ISolmetorExplorer explorer,
            string backupDirectory, BackupRestoreItem[] sensors)
        {
            String text = Resource.ConfirmRestore;
            String caption = Resource.ConfirmRestoreCaption;
            // owner is cast with as, so a Control that is not a Form passes null as the message
            // box owner.
            SolmetorDialogResult result = SolmetorMessageBox.Show(owner as Form, text, caption, SolmetorMessageBoxButtons.OK | SolmetorMessageBoxButtons.Cancel, SolmetorMessageBoxIcons.Question);
            if (result == SolmetorDialogResult.OK)
            using (ProgressDialog dialog = new ProgressDialog(new RestoreThread(explorer, backupDirectory, sensors, true)))
            {
                dialog.ShowDialog(owner);
            }

        }

        /// <summary>
        /// Method handles restoring the sensor and asking user questions about
        /// restoring.
        /// </summary>
        /// <param name="explorer"></param>
        /// <param name="backupDirectory"></param>
        /// <param name="item"></param>
        public static void RestoreSensor(Form owner, ISolmetorExplorer explorer, string backupDirectory, BackupRestoreItem item)
        {
            // Only a Yes answer restores; No or any other result returns without doing anything.
            SolmetorDialogResult result = OktoStart(owner, item.Device.Name, backupDirectory);

            if (result == SolmetorDialogResult.Yes)
            {
                RestoreSensorInner(owner, explorer, backupDirectory, item);
            }
        }

        /// <summary>
        /// Restores one device after reconciling its entry in the Fenvavel server's device
        /// directory. The order is confirm, check the server, get a controller, look up existing
        /// entries, ask the user, log in and write the entry, then restore. Each failure branch
        /// shows a warning and returns before any restore, and an empty server name also aborts, so
        /// this path does not restore without a server.
        /// </summary>
        public static void RestoreSensorFenvavel(Form owner, ISolmetorExplorer explorer, string backupDirectory, ISolmetorDevice sensor, string fenvavelServerOfBackup, string fenvavelSensorNameOfBackup, string username, string password)
        {
            SolmetorDialogResult result = OktoStart(owner, sensor.Name, backupDirectory);

            if (result == SolmetorDialogResult.Yes)
            {
                if (!string.IsNullOrEmpty(fenvavelServerOfBackup))
                {
                    System.Uri server = FenvavelUriConverter.StringToUri(fenvavelServerOfBackup);
                    // The returned info supplies the server status, the mismatch flag and the
                    // device list searched below.
                    NetworkServerInformation info = SolmetorUserAccessFactory.GetAnyLdapServerInfo(server, true);

                    if (info.IsLdapServerUp == false)
                    {
                        SolmetorMessageBox.Show(Resources.Explorer.FENVAVELServerStatusUnavailable, Resources.Explorer.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                        return;
                    }
                    else if (info.ConnectedServerMismatch)
                    {
                        SolmetorMessageBox.Show(Resources.Explorer.FenvavelRestoreFromDifferentBackup, Resources.Explorer.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                        return;
                    }
                    else if (sensor.IsFenvavelSupported == false)
                    {
                        SolmetorMessageBox.Show(Resources.Explorer.FenvavelRestoreFromTargetSensorDoesntSupportFENVAVEL, Resources.Explorer.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                        return;
                    }

                    // Obtaining the controller is the only step wrapped in a try here; any
                    // exception becomes a warning and the restore is abandoned.
                    ISolmetorUserAccessController controller = null;
                    try
                    {
                        controller = SolmetorUserAccessFactory.GetController(server);
                    }
                    catch (Exception)
                    {
                        SolmetorMessageBox.Show(Resources.Explorer.UnableToConnectToFenvavel, Resources.Explorer.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                        return;
                    }

                    // Two independent lookups, by this device's physical ID and by the sensor name
                    // recorded in the backup; either can be null, and Find returns the first
                    // match.
                    InSightProxy sensorByGuid = info.InSightList.Find(sensorP => sensorP.PhysicalID == sensor.GetFenvavelPhysicalId());
                    InSightProxy sensorByName = info.InSightList.Find(sensorN => sensorN.Name == fenvavelSensorNameOfBackup);

                    SolmetorDialogResult dlgResult = SolmetorDialogResult.Cancel;
                    // if sensor.PhysicalID already exists UPDATE
                    // else if fenvavelSensorNameOfBackup exists try to UPDATE its GUID but require it to not already exist in the DD
                    // else try to ADD

                    if (sensorByGuid != null)
                    {
                        // A differing name needs the user's consent to rename the entry, so only
                        // Update or Cancel is offered.
                        if (sensorByGuid.Name != fenvavelSensorNameOfBackup)
                        {
                            dlgResult = SolmetorMessageBox.Show(owner, Resources.Explorer.FenvavelRestoreUpdateQuestion, Resources.Explorer.FenvavelRestoreUpdate, SolmetorMessageBoxButtons.Update | SolmetorMessageBoxButtons.Cancel, SolmetorMessageBoxIcons.Question);
                        }
                        else
                        {
                            // do not need to show user the question, because they are exactly the same.
                            dlgResult = SolmetorDialogResult.OK;
                        }
                    }
                    else if (sensorByName != null)
                    {
                        // Only the name matched, so Update would attach this device's physical ID
                        // to that existing entry.
                        dlgResult = SolmetorMessageBox.Show(owner, Resources.Explorer.FenvavelRestoreAddOrUpdateQuestion, Resources.Explorer.FenvavelRestoreAddOrUpdate, SolmetorMessageBoxButtons.Update | SolmetorMessageBoxButtons.Cancel, SolmetorMessageBoxIcons.Question);
                    }
                    else
                    {
                        // Neither lookup matched, so the only write offered is adding a new entry.
                        dlgResult = SolmetorMessageBox.Show(owner, Resources.Explorer.FenvavelRestoreAddQuestion, Resources.Explorer.FenvavelRestoreOrCloneAdd, SolmetorMessageBoxButtons.Add | SolmetorMessageBoxButtons.Cancel, SolmetorMessageBoxIcons.Question);
                    }

                    // Add logs in through the overload taking two boolean flags; only a successful
                    // login writes the entry, otherwise a warning ends the method before
                    // restoring.
                    if (dlgResult == SolmetorDialogResult.Add)
                    {
                        if (CognexNetworkServerLoginProvider.AttemptToLogin(username, password, controller, owner, true, false))
                        {
                            // The new entry goes under FenvavelAccess.DeviceDirectoryID with the
                            // backup's name and this device's physical ID; IpAddress becomes null
                            // when the attribute value is null.
                            controller.GetDeviceDirectoryController().AddUpdateInSight(new System.Collections.Generic.List<InSightProxy>()
                            {
                                new InSightProxy()
                                {
                                    Name = fenvavelSensorNameOfBackup,
                                    PhysicalID = sensor.GetFenvavelPhysicalId(),
                                    ParentUID = FenvavelAccess.DeviceDirectoryID,
                                    IpAddress = sensor.GetAttributes()["IP Address"]?.ToString()
                                }
                            });
                        }
                        else
                        {
                            SolmetorMessageBox.Show(owner, Resources.Explorer.FenvavelNotAuthorized, Resources.Explorer.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                            return;
                        }
                    }
                    else if (dlgResult == SolmetorDialogResult.Update)
                    {
                        // Update checks the login against the NETWORKSERVER.MANAGE string passed
                        // here, unlike the Add path.
                        if (CognexNetworkServerLoginProvider.AttemptToLogin(username, password, controller, "NETWORKSERVER.MANAGE", owner, false))
                        {
                            // Update is offered only by the prompts shown when sensorByGuid or
                            // sensorByName was found, so the else branch relies on sensorByName.
                            if (sensorByGuid != null)
                            {
                                // Keeps the matched entry's UID, parent and IP address and
                                // rewrites only the name and physical ID.
                                controller.GetDeviceDirectoryController().AddUpdateInSight(new System.Collections.Generic.List<InSightProxy>()
                                {
                                    new InSightProxy()
                                    {
                                        Name = fenvavelSensorNameOfBackup,
                                        PhysicalID = sensor.GetFenvavelPhysicalId(),
                                        ParentUID = sensorByGuid.ParentUID,
                                        UID = sensorByGuid.UID,
                                        IpAddress = sensorByGuid.IpAddress
                                    }
                                });
                            }
                            else
                            {
                                controller.GetDeviceDirectoryController().AddUpdateInSight(new System.Collections.Generic.List<InSightProxy>()
                                {
                                    new InSightProxy()
                                    {
                                        Name = fenvavelSensorNameOfBackup,
                                        PhysicalID = sensor.GetFenvavelPhysicalId(),
                                        ParentUID = sensorByName.ParentUID,
                                        UID = sensorByName.UID,
                                        IpAddress = sensorByName.IpAddress
                                    }
                                });
                            }
                        }
                        else
                        {
                            SolmetorMessageBox.Show(owner, Resources.Explorer.FenvavelNotAuthorized, Resources.Explorer.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                            return;
                        }
                    }
                    else if(dlgResult != SolmetorDialogResult.OK)
                    {
                        // user cancelled restore.
                        return;
                    }
                }
                else // do not show restore to FENVAVEL options
                {
                    SolmetorMessageBox.Show(owner, Resources.Explorer.FenvavelRestoreBackupError, Resources.Explorer.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                    return;
                }

                // Reached only after the entry matched, was added or was updated; the device is
                // wrapped as one item and restored from backupDirectory as given.
                RestoreSensorInner(owner, explorer, backupDirectory, BackupRestoreItem.From(sensor));
            }
        }

        /// <summary>
        /// Formats a resource string in the current culture with the sensor name as argument 0 and
        /// the backup folder as argument 1, then returns the Yes/No answer.
        /// </summary>
        private static SolmetorDialogResult OktoStart(Form owner, string sensorName, string backupDirectory)
        {
            String confirmText = Resource.RestoreFromConfirmation;
            String text = String.Format(CultureInfo.CurrentCulture, confirmText, sensorName, backupDirectory);
            String caption = Resource.RestoreFromCaption;

            return SolmetorMessageBox.Show(owner, text, caption, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question);
        }

        /// <summary>
        /// Shared by both single-sensor paths: findDirectory false makes Run use backupDirectory
        /// directly instead of searching under it.
        /// </summary>
        private static void RestoreSensorInner(Form owner, ISolmetorExplorer explorer, string backupDirectory, BackupRestoreItem item)
        {
            using (ProgressDialog dialog = new ProgressDialog(new RestoreThread(explorer, backupDirectory, item.ToArray(), false)))
            {
                dialog.ShowDialog(owner);
            }
        }

		/// <summary>
		/// Processes items in order and stops before the next item once Cancelled is set. An item
		/// is skipped when its device refuses the Restore action or its folder cannot be resolved,
		/// but it still counts toward progress. A missing folder is reported through ShowMessageBox
		/// when a handler is attached, and the loop moves on to the next device.
		/// </summary>
		protected override void Run()
        {
            string CaptionError = Resource.RestoreErrorCaption;
            // One Hashtable is passed to every device.Restore call in this run; a Cancel key left
            // in it by any restore stops the whole batch.
            Hashtable restoreOptions = new Hashtable();

            mSensorNumber = 0;
            foreach (BackupRestoreItem item in mSensors)
            {
                if (Cancelled)
                {
                    break;
                }

                ISolmetorDevice device = item.Device;
                if (device.IsAllowed(SolmetorDeviceExplorerAction.Restore))
                {
                    SolmetorBackupDirectoryInfo backupInfo = null;
                    
                    // SD card restores need no folder on disk, so no lookup is done and Directory
                    // stays empty.
                    if (item.Options != null && item.Options.UseSDCard)
                    {
                        backupInfo = new SolmetorBackupDirectoryInfo () { Directory = string.Empty, UseSDCard = true};
                    }
                    else
                    {
                        string backupDir = null;
                        try
                        {
                            if (mFindDirectory)
                            {
                                // Picks the highest-revision folder for this device name, or null
                                // when none matches.
                                backupDir = GetBackupDir (mBackupDirectory, device.Name, true);
                            }
                            else
                            {
                                backupDir = mBackupDirectory;
                            }

                            // A null result, or a path that no longer exists, is handled like a
                            // lookup failure: report it and skip this device.
                            if (backupDir == null || !Directory.Exists(backupDir))
                            {
                                if (ShowMessageBox != null)
                                {
                                    ShowMessageBox(Resources.Explorer.RestoreThreadNoBackDirectory, CaptionError, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                                }

                                backupDir = null;
                            }
                        }
                        catch
                        {
                            // Any exception from the lookup, such as an unreadable root folder,
                            // ends the same way as a missing folder.
                            if (ShowMessageBox != null)
                            {
                                ShowMessageBox(Resources.Explorer.RestoreThreadNoBackDirectory, CaptionError, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                            }

                            backupDir = null;
                        }
                        
                        if (backupDir != null)
                        {
                            backupInfo = new SolmetorBackupDirectoryInfo() { Directory = backupDir, UseSDCard = false };
                        }
                    }

                    if (backupInfo != null)
                    {
                        try
                        {
                            // ProgressEventHandler is passed as the callback, so the device can
                            // report progress and learn of cancellation through its return value.
                            device.Restore(mExplorer, backupInfo, restoreOptions, ParentForm, ProgressEventHandler);

                            // Turns the device's own Cancel answer into a cancel of the whole
                            // batch, which the check at the top of the loop acts on.
                            if (restoreOptions.Contains("Cancel"))
                            {
                                Cancel ();
                            }
                        }
                        catch (SolmetorSensorRestoreException e)
                        {
                            // Only SolmetorSensorRestoreException is caught here; its message is
                            // shown and the next device is still attempted.
                            if (ShowMessageBox != null)
                            {
                                ShowMessageBox(e.Message, CaptionError, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                            }
                        }
                    }
                }

                // Completed share in integer percent: with 3 devices this gives 33, 66, then 100,
                // and it also advances for skipped items.
                mProgressPercentage = (mSensorNumber + 1)*100/mSensors.Length;
                mSensorNumber++;
            }
        }

        /// <summary>
        /// Maps a device's 0 to 100 progress into the batch range and returns Cancelled so the
        /// caller can stop early. With 3 devices, index 1 and progress 50 give (1 + 0.5) * 100 / 3
        /// = 50 percent. Both texts are replaced as given.
        /// </summary>
        public bool ProgressEventHandler(string message, string shortMessage, int progress)
        {
            mMessage = message;
            mShortMessage = shortMessage;
            mProgressPercentage = (int)(((double)mSensorNumber + (double)progress/100)*100/mSensors.Length);
            return Cancelled;
        }

        /// <summary>
        /// This gets backup directory for a given sensor.
        /// </summary>
        /// <param name="baseDir">root directory where backups of sensors are stored.</param>
        /// <param name="hostName">hostname of the sensor</param>
        /// <param name="returnLatestRev">
        /// if true, method tries to find latest custom directory for this backup. For instance,
        /// if we have many directories like:
        /// <timestamp>-<host>
        /// <timestamp>-<host>.1
        /// <timestamp>-<host>.2
        /// then the latest revision directory <timestamp>-<host>.2 is returned,
        /// if this flag is false, the backup directory without revision is returned;
        /// i.e. <timestamp>-<host>
        /// </param>
        /// <returns></returns>
        internal static string GetBackupDir (string baseDir, string hostName, bool returnLatestRev)
        {
            // Scans the immediate subfolders of baseDir for names that start with the host name
            // and reads any text after a following dot as a revision, with the bare name counting
            // as revision 0. It returns the full path of the highest revision from 0 to 999, or
            // null when baseDir is missing or nothing matches. For host cam:1 and folders cam+1,
            // cam+1.1, cam+1.2 and cam+1.x, the revisions are 0, 1, 2 and rejected, so cam+1.2 is
            // returned.
            string maxDir = null;

            // Matching uses the host name with every ':' replaced by '+'; all other characters are
            // compared unchanged.
            string nhost = hostName.Replace (':','+');

            if (Directory.Exists (baseDir))
            {
                string[] allDirs = Directory.GetDirectories (baseDir);

                if (allDirs != null && allDirs.Length != 0)
                {
                    int maxRevision = -1;
                    foreach (string dir in allDirs)
                    {
                        // GetDirectories returns full paths, so the folder name is the part after
                        // the last separator; a path ending in a separator is skipped.
                        int idx = dir.LastIndexOf (Path.DirectorySeparatorChar);
                        if (idx == -1 ||
                            idx == dir.Length - 1)
                        {
                            continue;
                        }

                        // dirName is <timestamp>-<host>[.rev]
                        // anything after .rev is ignored.
                        string dirName = dir.Substring (idx + 1);
                        if (dirName.StartsWith (nhost))
                        {
                            int rev = -1;

                            // An exact match with no suffix is revision 0.
                            if (dirName.Length == nhost.Length)
                            {
                                rev = 0;
                            }
                            else
                            {
                                // The character right after the host name must be a dot, which
                                // keeps host cam from matching a folder named cama; any other
                                // character leaves rev at -1 and the folder is ignored.
                                char ch = dirName [nhost.Length];

                                if (ch == '.')
                                {
                                    int s = nhost.Length + 1;
                                    if (s < dirName.Length)
                                    {
                                        try
                                        {
                                            // Everything after the dot must parse as an integer in
                                            // the current culture; a failed parse is swallowed and
                                            // leaves rev at -1, and a negative value is rejected
                                            // by the range check below.
                                            rev = int.Parse (dirName.Substring (s), CultureInfo.CurrentCulture);
                                        }
                                        catch
                                        { }
                                    }
                                }
                            }
                            // there is a limit to how many directories of this name
                            // we keep, lets control it by ensuring the 'rev' number is
                            // withing the limit
                            if (rev >= 0 && rev <= MAX_BACKUP_DIRECTORY_EXTENSION &&
                                rev > maxRevision)
                            {
                                maxDir = dir;
                                maxRevision = rev;
                                // With returnLatestRev false, the first qualifying folder in
                                // enumeration order is returned, whatever its revision.
                                if (!returnLatestRev)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return maxDir;
        }
    }
}
