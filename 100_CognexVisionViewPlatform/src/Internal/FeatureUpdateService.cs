/*
 * Manages feature packages on disk and reports their state to a shared update API. On construction
 * it scans the pending and installed feature folders, deletes superseded or flagged copies, and
 * extracts pending archives into the installed root. It then checks each feature against the
 * device's requirements, rewrites each feature's settings file and publishes a snapshot.
 * Afterwards the API's upsert and delete events stage new archives or flag existing ones, and the
 * real install or removal waits for the next startup scan. Backup and restore move archives out of
 * the installed folders and into the pending folder, and every published snapshot is rebuilt from
 * the _features list, which _syncRoot guards.
 */
namespace Cognex.VisionView.Platform.Internal {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Xml.Serialization;
    using Cognex.Telvaren.Diagnostics;
    using Cognex.VisionView.Platform.Services;

    internal sealed class FeatureUpdateService {
        /// <summary>
        /// XML settings file that marks a folder as one feature; LocateFeatures reads it and
        /// SaveFeatureState overwrites it.
        /// </summary>
        private const string FeatureSettingsFile = "FeatureDef.cxs";
        private readonly IPermissionsService _permissionsService;
        /// <summary>
        /// Every feature found on disk or added by an upsert; the startup scan touches it without
        /// the lock because it runs before any event handler is attached.
        /// </summary>
        private readonly List<InstalledFeature> _features = new List<InstalledFeature>();
        private readonly object _syncRoot = new object();
        private readonly CogPlatform _device;
        /// <summary>
        /// Same instance the device settings hold; UpdateState rebuilds its Features list from
        /// _features, while the API receives separate FeatureState copies.
        /// </summary>
        private readonly FeatureState _state;

        // --- Constructors

        public FeatureUpdateService(
            CogPlatform device,
            string hostName,
            IEnumerable<FeatureRequirement> features,
            IPermissionsService permissionsService) {

            _device = device;
            _permissionsService = permissionsService;
            _state = new FeatureState(hostName, features);

            // Assigned before the scan, so the device settings see the list FindAndProcessFeatures
            // fills in and every later rebuild.
            device.DeviceSettings.FeatureState = _state;

            // The disk scan completes before the handlers below are attached, so no upsert or
            // delete can run in the middle of it.
            FindAndProcessFeatures();

            FeatureUpdateServiceAPI UpdateService = FeatureUpdateServiceAPI.Instance;
            UpdateService.Init(hostName);
            UpdateService.VerifyUserCredentialsEvent += VerifyUserCredentials;
            UpdateService.UpsertEvent += FeatureUpsertEvent;
            UpdateService.DeleteEvent += FeatureDeleteEvent;

            // The first snapshot is published only once the subscriptions are in place.
            UpdateState();
        }

        // --- Public Methods

        public void BackupFeatures(string destPath,
            List<string> backupFeatureFiles, List<string> backupRecordFiles) {

            // Each installed folder is compressed into an archive named after the feature's file
            // under destPath; the two lists get the archive path and a matching record path under
            // "feature", e.g. file Tool.cxs yields destPath/Tool.cxs and feature/Tool.cxs, in the
            // same order.
            lock (_syncRoot) {
                foreach (InstalledFeature feature in _features) {
                    string fileName = feature.TheFeature.File.FilePath;
                    string dest = Path.Combine(destPath, fileName);
                    CCRUtils.CompressArchive(feature.InstalledLocation, dest, "JALMEBEX");
                    backupFeatureFiles.Add(dest);
                    backupRecordFiles.Add(Path.Combine("feature", fileName));
                }
            }
        }

        public void RestoreFeatures(IList<string> files) {

            // Only the last copy error is kept; copying goes on for the remaining files, and the
            // error is thrown once all have been tried, before any extraction starts.
            Exception ex = null;

            foreach (string originalfile in files) {
                try {
                    // Each archive is staged in its own pending folder named after the file
                    // without extension, e.g. backup/Tool.cxs goes to <pending>/Tool/Tool.cxs, and
                    // any existing folder of that name is removed first.
                    string featurePendingPath = Path.Combine(_device.DeviceSettings.FeatureRootPendingFolder,
                        Path.GetFileNameWithoutExtension(originalfile));
                    if (Directory.Exists(featurePendingPath)) {
                        Directory.Delete(featurePendingPath, true);
                    }

                    Directory.CreateDirectory(featurePendingPath);

                    File.Copy(originalfile, Path.Combine(featurePendingPath, Path.GetFileName(originalfile)));
                }
                catch (Exception e) {
                    ex = e;
                }
            }

            if (ex != null) {
                throw ex;
            }

            var featurePaths = new List<string>();
            // Folders to delete at the end; each exception serves as a carrier whose Message is
            // the folder path.
            var returnPaths = new List<FileNotFoundException>();
            var decompressDone = new ManualResetEvent(false);

            // Extraction runs on a worker thread so the caller can stop waiting after 4*60*1000
            // ms, which is four minutes.
            var uncompress = new Thread(() => {
                foreach (string originalfile in files) {
                    try {
                        // RestoreFeature turns any extraction error into a FileNotFoundException
                        // that names the target folder.
                        featurePaths.Add(RestoreFeature(originalfile));
                    }
                    catch (FileNotFoundException fe) {
                        lock (returnPaths) {
                            returnPaths.Add(fe);
                        }
                    }
                }
                decompressDone.Set();
            });

            uncompress.Start();

            // On timeout the whole pending root is deleted and the event logged, and the method
            // then goes on to scan whatever remains.
            if (!decompressDone.WaitOne(4*60*1000, false)) {
                try {
                    Directory.Delete(_device.DeviceSettings.FeatureRootPendingFolder, true);
                }
                catch { }

                TelvarenTrace.LogCriticalException("Timeout restoring features", new Exception());
            }

            var returns = new List<InstalledFeature>();
            // Settings files are searched up to three folder levels below the pending root, and
            // every result is marked pending.
            LocateFeatures(_device.DeviceSettings.FeatureRootPendingFolder, true, 3, returns);
            // The device's own VisionViewType requirement; a restored feature is accepted only
            // when its own VisionViewType requirement has the same value.
            FeatureRequirement virtualHost = _state.SupportRequirements.FirstOrDefault(mr => mr.FeatureName == "VisionViewType");

            foreach (InstalledFeature ffile in returns) {
                FeatureRequirement verifyhost = ffile.TheFeature.SupportRequirements.Find(mr => mr.FeatureName == "VisionViewType");
                // Accepted features go through the same replace-or-add logic as an upsert;
                // features lacking a VisionViewType requirement or holding another value are
                // queued for deletion.
                if ((verifyhost != null) && (virtualHost.FeatureValue == verifyhost.FeatureValue)) {
                    ffile.PendingInstall = true;
                    UpdateFeatureAgainstExisting(ffile);
                }
                else {
                    lock (returnPaths) {
                        returnPaths.Add(new FileNotFoundException(ffile.InstalledLocation));
                    }
                }
            }

            // The snapshot is taken under the lock because the worker thread also appends to
            // returnPaths.
            FileNotFoundException[] toDelete;
            lock (returnPaths) {
                toDelete = returnPaths.ToArray();
            }

            foreach (FileNotFoundException p in toDelete) {
                try {
                    // Message holds the folder path that was passed when the exception was
                    // created.
                    Directory.Delete(p.Message, true);
                }
                catch (Exception mex) {
                    TelvarenTrace.LogCriticalException("Unable to delete feature for the wrong product", mex);
                }
            }
        }

        public void ClearFeatures() {

            // Every known feature is flagged for removal on the next restart, and the flag is
            // written to its settings file; the snapshot shares those Feature objects, so it shows
            // the flags, while _features keeps the entries until the startup scan deletes their
            // folders.
            FeatureState newState = new FeatureState(_state.DeviceId, _state.SupportRequirements);
            lock (_syncRoot) {
                foreach (InstalledFeature feature in _features) {
                    feature.TheFeature.RemoveOnNextRestart = true;
                    SaveFeatureState(feature);
                }

                // _state.Features is copied as it stands and is not rebuilt from _features here.
                newState.Features.AddRange(_state.Features);
            }

            FeatureUpdateServiceAPI.Instance.UpdateState(newState);
        }

        // --- Non-Public Methods

        private void FindAndProcessFeatures() {
            // Startup pass: collect pending and installed features, flag superseded copies, delete
            // whatever is flagged, extract pending archives into the root, check compatibility,
            // save settings and copy the survivors into _state. Any uncaught exception stops the
            // rest of the pass and is only logged.
            try {
                LocateFeatures(_device.DeviceSettings.FeatureRootPendingFolder, true, 3, _features);
                LocateFeatures(_device.DeviceSettings.FeatureRootFolder, false, 3, _features);

                // Order matters below: when two installed copies share an ID, the one that comes
                // first after sorting survives, because it flags the other and a flagged entry
                // flags nothing.
                _features.Sort(new InstallFeatureComparer());

                var duplicates = new List<InstalledFeature>();
                foreach (InstalledFeature feature in _features) {
                    // For each entry not flagged itself, every other entry with the same ID is
                    // flagged unless it is pending, e.g. installed v1 and pending v2 leave v1
                    // flagged and v2 kept; two pending copies of one ID are both kept.
                    List<InstalledFeature> oldversions = _features.FindAll(
                        ff => (ff.TheFeature.ID == feature.TheFeature.ID) && (!ReferenceEquals(feature, ff)));
                    if ((oldversions.Count > 0) && (!feature.TheFeature.RemoveOnNextRestart)) {
                        foreach (InstalledFeature old in oldversions) {
                            if (!old.PendingInstall) {
                                old.TheFeature.RemoveOnNextRestart = true;
                            }
                        }
                    }
                }

                foreach (InstalledFeature feature in _features) {
                    if (feature.TheFeature.RemoveOnNextRestart) {
                        // The folder of each flagged entry is made writable and deleted; the entry
                        // leaves _features even when deletion fails, which is only logged.
                        APIUtils.EnsureDirectoryIsWritable(feature.InstalledLocation);
                        try {
                            Directory.Delete(feature.InstalledLocation, true);
                        }
                        catch (Exception mex) {
                            TelvarenTrace.LogCriticalException("Unable to delete feature directory", mex);
                        }
                        duplicates.Add(feature);
                    }
                }

                // Entries are removed in a separate loop, since changing _features inside the
                // foreach above would throw.
                foreach (InstalledFeature installedFeature in duplicates) {
                    _features.Remove(installedFeature);
                }

                foreach (InstalledFeature installedFeature in _features) {
                    if (installedFeature.PendingInstall) {
                        // fail stays true unless both the extraction and Installed complete.
                        bool fail = true;
                        // The install target is the root joined with the feature's Location and is
                        // replaced wholesale; path is the staged archive inside the pending
                        // folder.
                        string installLocation = Path.Combine(_device.DeviceSettings.FeatureRootFolder, installedFeature.TheFeature.Location);
                        string path = Path.Combine(installedFeature.InstalledLocation, installedFeature.TheFeature.File.FilePath);
                        try {
                            if (Directory.Exists(installLocation)) {
                                Directory.Delete(installLocation, true);
                            }

                            Directory.CreateDirectory(installLocation);
                            Decompress(path, installLocation);

                            installedFeature.Installed(installLocation);
                            fail = false;
                        }
                        catch (IOException ioe) {
                            // Storage errors get a base message, extended with the exception text
                            // when it has one.
                            installedFeature.TheFeature.FailureMessage = Platform.Properties.Strings.CogPlatformStorageProblemUnableToInstallFeature;
                            if (!string.IsNullOrEmpty(ioe.Message)) {
                                installedFeature.TheFeature.FailureMessage =
                                    string.Format(Platform.Properties.Strings.CogPlatformFeatureMoreInformation, installedFeature.TheFeature.FailureMessage,
                                        ioe.Message);
                            }
                            TelvarenTrace.LogCriticalException(installedFeature.TheFeature.FailureMessage, ioe);
                        }
                        catch (UnauthorizedAccessException uex) {
                            installedFeature.TheFeature.FailureMessage = Platform.Properties.Strings.CogPlatformFeatureAuthorizationProblemUnableToInstallFeature;
                            TelvarenTrace.LogCriticalException(installedFeature.TheFeature.FailureMessage, uex);
                        }
                        catch (Exception generalEx) {
                            installedFeature.TheFeature.FailureMessage = Platform.Properties.Strings.CogPlatformFeatureProblemOccurredUnableToInstallFeature;
                            TelvarenTrace.LogCriticalException(installedFeature.TheFeature.FailureMessage, generalEx);
                        }

                        // A failed install stays listed with its failure message and is flagged so
                        // the next startup scan removes it.
                        if (fail) {
                            installedFeature.TheFeature.RemoveOnNextRestart = true;
                            installedFeature.TheFeature.Failure = true;
                        }
                        try {
                            // The staged archive's folder is removed whether or not the install
                            // succeeded.
                            Directory.Delete(Path.GetDirectoryName(path), true);
                        }
                        catch (Exception ex) {
                            TelvarenTrace.LogCriticalException("Failed to clean up pending feature", ex);
                        }
                    }

                    // Only features not already failed get Location refreshed and a compatibility
                    // check, and that check may itself set Failure.
                    if (!installedFeature.TheFeature.Failure) {
                        installedFeature.TheFeature.Location = installedFeature.InstalledLocation;
                        CheckCompatablities(installedFeature);
                    }

                    // SaveFeatureState skips silently when InstalledLocation no longer exists.
                    SaveFeatureState(installedFeature);
                }

                foreach (InstalledFeature installedFeature in _features) {
                    _state.Features.Add(installedFeature.TheFeature);
                }
            }
            catch (Exception ex) {
                TelvarenTrace.LogCriticalException("GetAllFeatures", ex);
            }
        }

        private void UpdateState() {

            // _state is rebuilt from _features under the lock, and the API gets a separate
            // FeatureState whose list later changes to _state do not alter; the Feature objects
            // themselves are shared.
            FeatureState newState;
            lock (_syncRoot) {
                newState = new FeatureState(_state.DeviceId, _state.SupportRequirements);

                _state.Features.Clear();
                foreach (InstalledFeature feature in _features) {
                    _state.Features.Add(feature.TheFeature);
                }

                newState.Features.AddRange(_state.Features);
            }

            FeatureUpdateServiceAPI.Instance.UpdateState(newState);
        }

        private bool CheckCompatablities(InstalledFeature wf) {
            // Every requirement of the feature must match some device requirement by both name and
            // value, ignoring case; the first one without a match marks the feature NotSupported
            // and Failure and returns false. A feature with no requirements passes, and success
            // clears only NotSupported.
            foreach (FeatureRequirement requirement in wf.TheFeature.SupportRequirements) {
                bool found = false;
                foreach (FeatureRequirement mySupport in _state.SupportRequirements) {
                    if (string.Equals(mySupport.FeatureName, requirement.FeatureName, StringComparison.OrdinalIgnoreCase) && string.Equals(
                        mySupport.FeatureValue, requirement.FeatureValue, StringComparison.OrdinalIgnoreCase)) {
                        found = true;
                        break;
                    }
                }

                if (!found) {
                    wf.TheFeature.NotSupported = true;
                    wf.TheFeature.Failure = true;
                    wf.TheFeature.FailureMessage = Platform.Properties.Strings.CogPlatformFeatureNotCompatible;
                    return false;
                }
            }

            wf.TheFeature.NotSupported = false;
            return true;
        }

        private string RestoreFeature(string fromPath) {
            // The archive is extracted into a pending folder named after the file without
            // extension; any failure becomes a FileNotFoundException holding that folder path, so
            // the caller can delete it.
            string featurePath = Path.Combine(_device.DeviceSettings.FeatureRootPendingFolder, Path.GetFileNameWithoutExtension(fromPath));
            try {
                CCRUtils.DecompressArchive(fromPath, featurePath, "JALMEBEX", "cxs");
                return featurePath;
            }
            catch (Exception) {
                throw new FileNotFoundException(featurePath);
            }
        }

        private void Decompress(string path, string destPath) {
            // Extraction runs on a worker thread with a 50-second wait; a timeout becomes an
            // IOException, which the install loop reports as a storage problem, and an extraction
            // error is rethrown on the calling thread.
            var doit = new ManualResetEvent(false);
            Exception error = null;
            var decom = new Thread(() => {
                try {
                    DoDecompress(path, destPath);
                }
                catch (Exception dex) {
                    error = dex;
                }
                doit.Set();
            });

            decom.Start();
            if (!doit.WaitOne(50000, false)) {
                throw new IOException(Platform.Properties.Strings.TimeoutTransferringTheFeature);
            }

            if (error != null) {
                throw error;
            }
        }

        private static void DoDecompress(string path, string destPath) {
            CCRUtils.DecompressArchive(path, destPath, "JALMEBEX");
        }

        private static void LocateFeatures(string directory, bool pending, int recursionCnt, ICollection<InstalledFeature> features) {
            // A folder that holds the settings file counts as one feature and is not searched
            // further; otherwise subfolders are searched until recursionCnt reaches zero, so a
            // start value of 3 checks folders up to three levels down.
            string featureFile = Path.Combine(directory, FeatureSettingsFile);

            if (File.Exists(featureFile)) {
                using (var stream = new FileStream(featureFile, FileMode.Open, FileAccess.Read)) {
                    var x = new XmlSerializer(typeof (Feature), "http://cognex.com/2011/03/featureupdate.html");

                    var f = (Feature) x.Deserialize(stream);
                    features.Add(new InstalledFeature(f, directory, pending));
                    stream.Close();
                }
            }
            else if (recursionCnt > 0) {
                // recursionCnt-- because we do not want our directory search to run forever
                recursionCnt--;
                string[] dirs = Directory.GetDirectories(directory);
                foreach (string dir in dirs) {
                    LocateFeatures(dir, pending, recursionCnt, features);
                }
            }
        }

        private static void SaveFeatureState(InstalledFeature wf) {
            // Overwrites the feature's settings file with its current Feature state, or does
            // nothing when InstalledLocation no longer exists, e.g. once a staged folder has been
            // deleted.
            string stateFilePath = Path.Combine(wf.InstalledLocation, FeatureSettingsFile);

            if (Directory.Exists(Path.GetDirectoryName(stateFilePath))) {
                APIUtils.EnsureFileIsWritable(stateFilePath);
                using (var stream = new FileStream(stateFilePath, FileMode.Create, FileAccess.Write)) {
                    var x = new XmlSerializer(typeof (Feature), "http://cognex.com/2011/03/featureupdate.html");
                    x.Serialize(stream, wf.TheFeature);
                }
            }
        }

        private void VerifyUserCredentials(object sender, VerifyUserCredentialsArgs e) {
            // The user name and password from the API are wrapped in CredentialSecurity, and its
            // InternalPassword is what the permissions service verifies.
            var credentials = new CredentialSecurity(new Credentials(e.UserName, e.Password));

            e.ValidCredentials = _permissionsService.VerifyCredentials(credentials.UserName, credentials.InternalPassword);
        }

        private void FeatureUpsertEvent(object sender, FeatureChangeEventArg e) {
            // The feature file must exist under the web root at e.Path joined with the feature's
            // file path; otherwise the result is a resource error.
            if (string.IsNullOrEmpty(e.Path) || !File.Exists(Path.Combine(_device.DeviceSettings.WebRootFolder, Path.Combine(e.Path, e.TargetFeature.File.FilePath)))) {
                e.ReturnError(Platform.Properties.Strings.CogPlatformFeatureTheFeaturesFileNotFound, true);
                return;
            }

            string path = Path.Combine(e.Path, e.TargetFeature.File.FilePath);
            string file = Path.Combine(_device.DeviceSettings.WebRootFolder, path);

            // Verify the CRC
            var currentCrc = 0;
            // A FileCRC that is zero, null or not convertible leaves currentCrc at 0, and the
            // check is then skipped.
            try {
                currentCrc = Convert.ToInt32(e.TargetFeature.File.FileCRC);
            }
            catch (Exception wex) {
                TelvarenTrace.LogCriticalException("FeatureUpsertEvent - Unable to check crc", wex);
            }
            if (currentCrc != 0) {
                var crc32 = new Crc32();
                using (FileStream fs = File.Open(file, FileMode.Open)) {
                    crc32.ComputeHash(fs);
                }
                // A mismatch is reported as a non-resource error, and nothing is copied.
                if (crc32.CrcValue != currentCrc) {
                    e.ReturnError(Platform.Properties.Strings.CogPlatformFeatureFileCorrupted, false);
                    return;
                }
            }

            Exception ex = null;
            string exLocation = Platform.Properties.Strings.CogPlatformFeatureProblemOccurredUnableToInstallFeature;
            bool resourceError = false;

            // clean pending directory
            string installLocation = Path.Combine(_device.DeviceSettings.FeatureRootPendingFolder, e.TargetFeature.ID + e.TargetFeature.Version.Replace('.', '-'));
            if (Directory.Exists(installLocation)) {
                try {
                    Directory.Delete(installLocation, true);
                }
                catch (Exception rex) {
                    TelvarenTrace.LogCriticalException("FeatureUpsertEvent", rex);
                }
            }

            // A copy of the incoming Feature is staged as pending and flagged as needing a
            // restart.
            var wf = new InstalledFeature(new Feature(e.TargetFeature), installLocation, true);
            wf.TheFeature.RestartRequired = true;

            try {
                Directory.CreateDirectory(installLocation);
                File.Copy(file, Path.Combine(installLocation, e.TargetFeature.File.FilePath));
            }
            catch (IOException ioe) {
                ex = ioe;
                exLocation = Platform.Properties.Strings.CogPlatformFeatureStorageProblemUnableToInstallFeature;
                resourceError = true;
            }
            catch (UnauthorizedAccessException uex) {
                ex = uex;
                exLocation = Platform.Properties.Strings.CogPlatformFeatureAuthorizationProblemUnableToInstallFeature;
            }
            catch (Exception generalEx) {
                ex = generalEx;
            }

            if (ex != null) {
                e.ReturnError(exLocation, resourceError);
                TelvarenTrace.LogCriticalException(exLocation, ex);
                return;
            }

            // Success means the feature was added or replaced a pending entry; false means an
            // existing copy is already flagged for uninstall.
            if (UpdateFeatureAgainstExisting(wf)) {
                e.ReturnSuccess();
            }
            else {
                e.ReturnError(Platform.Properties.Strings.CogPlatformFeatureFeatureIsPendingUninstall, false);
            }

            UpdateState();
        }

        private bool UpdateFeatureAgainstExisting(InstalledFeature wf) {
            // For each entry with the same ID, a pending one takes over the new feature and
            // location and its old folder is deleted afterwards; a flagged one blocks the add; an
            // installed one gets flagged. E.g. installed v1 plus upsert v2 flags v1 and appends
            // v2, while pending v2 plus upsert v3 swaps v3 into that entry without appending.
            bool addfeature = true;
            string cleanRevision = null;

            lock (_syncRoot) {
                foreach (InstalledFeature feature in _features) {
                    if (feature.TheFeature.ID == wf.TheFeature.ID) {
                        // check for same or older revision to be upgraded
                        if (feature.PendingInstall) {
                            // if the feature was marked for install pending, remove it
                            cleanRevision = feature.InstalledLocation;
                            feature.NewPendingFeature(wf.TheFeature, wf.InstalledLocation);
                        }
                        else if (feature.TheFeature.RemoveOnNextRestart) {
                            // If the feature is marked to uninstall, do NOT replace it
                            addfeature = false;
                        }
                        else {
                            // mark the feature as to be removed on the next restart
                            feature.TheFeature.RemoveOnNextRestart = true;
                        }

                        SaveFeatureState(feature);
                    }
                }

                // A new entry is appended only when no pending entry was reused.
                if (cleanRevision == null && addfeature) {
                    _features.Add(wf);
                }

                if (addfeature) {
                    SaveFeatureState(wf);
                }
            }

            // Clean the directory asap
            if (cleanRevision != null && !string.Equals(cleanRevision, wf.InstalledLocation, StringComparison.OrdinalIgnoreCase)) {
                // This runs outside the lock, and the old folder is removed only when it differs
                // from the new one; the same ID and version share a staging folder, so deleting it
                // would lose the files just copied.
                try {
                    Directory.Delete(cleanRevision, true);
                }
                catch (Exception rex) {
                    TelvarenTrace.LogCriticalException("FeatureUpsertEvent - clean Pending", rex);
                }
            }

            return addfeature;
        }

        private void FeatureDeleteEvent(object sender, FeatureChangeEventArg e) {

            // Only the first entry with the target ID is handled: an installed one is flagged for
            // removal on restart and saved, and a pending one is refused with a non-resource
            // error. An unknown ID is a resource error, and a snapshot is published in every case.
            bool foundFeature = false;
            bool pendingNotInstalled = false;

            lock (_syncRoot) {
                foreach (InstalledFeature installedFeature in _features) {
                    if (installedFeature.TheFeature.ID == e.TargetFeature.ID) {
                        if (installedFeature.PendingInstall) {
                            e.ReturnError(Platform.Properties.Strings.CogPlatformFeatureFeatureNotFoundToUninstall, false);
                            pendingNotInstalled = true;
                        }
                        else {
                            installedFeature.TheFeature.RemoveOnNextRestart = true;
                            SaveFeatureState(installedFeature); // update setting file
                        }
                        foundFeature = true;
                        break;
                    }
                }
            }

            if (!foundFeature) {
                e.ReturnError(Platform.Properties.Strings.CogPlatformFeatureFeatureNotFoundToUninstall, true);
            }
            else {
                if (!pendingNotInstalled) {
                    e.ReturnSuccess();
                }
            }

            UpdateState();
        }
    }
}
