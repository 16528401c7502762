/*
 * Manages add-on features kept as folders on the device; each folder holds a FeatureDef.cxs XML
 * description that is read at startup and rewritten whenever its flags change. On construction
 * FeatureUpdateService scans the pending and installed roots, drops duplicates and entries marked
 * for removal, unpacks pending archives into the installed root, checks each feature's
 * requirements against the platform's, and publishes the result through FeatureUpdateServiceAPI.
 * Upserts and deletes then arrive as events from that API; they only stage files in the pending
 * root or set RemoveOnNextRestart, and the next construction of the service applies them.
 * FeatureChangeEventArg carries each request and its outcome, and FeatureState is the published
 * snapshot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Cognex.Telvaren.Diagnostics;
using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Platform.Internal
{
    /// <summary>
    /// Passed to the upsert and delete handlers: TargetFeature and Path describe the request, and
    /// the handler writes its outcome back through ReturnSuccess or ReturnError. Success starts
    /// false, so a handler that calls neither reads as failed.
    /// </summary>
    internal sealed class FeatureChangeEventArg : EventArgs
    {
        public Feature TargetFeature { get; private set; }
        public string Path { get; private set; }

        public string ErrorMsg { get; private set; }
        public bool Success { get; private set; }
        public bool ResourceError { get; private set; }

        public FeatureChangeEventArg(Feature f, string path)
        {
            TargetFeature = f;
            Path = path;
        }

        /// <summary>
        /// Only sets Success; an ErrorMsg or ResourceError left by an earlier ReturnError on the
        /// same object stays in place.
        /// </summary>
        public void ReturnSuccess()
        {
            Success = true;
        }

        /// <summary>
        /// In this file resourceError is true for a missing source file, a storage IOException
        /// while copying, or a delete of an unknown ID.
        /// </summary>
        public void ReturnError(string errorMsg, bool resourceError)
        {
            Success = false;
            ErrorMsg = errorMsg;
            ResourceError = resourceError;
        }
    }

    /// <summary>
    /// Snapshot handed to device settings and to FeatureUpdateServiceAPI; the requirement sequence
    /// is copied into a new list, so later changes to the passed sequence do not reach it, while
    /// Features starts empty and is filled by the service.
    /// </summary>
    internal sealed class FeatureState
    {
        public string DeviceId { get; private set; }
        public List<Feature> Features { get; private set; }
        public IEnumerable<FeatureRequirement> SupportRequirements { get; private set; }

        public FeatureState(string deviceId, IEnumerable<FeatureRequirement> supported)
        {
            DeviceId = deviceId;
            Features = new List<Feature>();
            SupportRequirements = new List<FeatureRequirement>(supported);
        }
    }

    internal sealed class FeatureUpdateService
    {
        const string FeatureSettingsFile = "FeatureDef.cxs";
        const string FeaturePackHeader = "JALMEBEX";
        const string FeatureXmlExtension = "cxs";
        const string PlatformTypeFeatureName = "VisionViewType";
        const string FeatureUpdateNamespace = "http://maker.example/2011/03/featureupdate.html";
        /// <summary>
        /// Depth limit for LocateFeatures: with 3, the root and folders up to three levels below it
        /// are checked for FeatureDef.cxs.
        /// </summary>
        const int MaxFeatureRecursion = 3;

        /// <summary>
        /// Every feature known to the service, installed or pending; the handlers and public
        /// methods take _syncRoot before touching it, but FindAndProcessFeatures fills it without
        /// the lock.
        /// </summary>
        readonly List<InstalledFeature> _features = new List<InstalledFeature>();
        readonly object _syncRoot = new object();
        readonly IPermissionsService _permissionsService;
        readonly CogPlatform _device;

        /// <summary>
        /// After UpdateState, _state.Features holds the same Feature objects as the entries of
        /// _features, so flag changes made on those entries show in it without copying.
        /// </summary>
        readonly FeatureState _state;

        public FeatureUpdateService(CogPlatform device, string hostName, IEnumerable<FeatureRequirement> features, IPermissionsService permissionsService)
        {
            _device = device;
            _permissionsService = permissionsService;
            _state = new FeatureState(hostName, features);
            device.DeviceSettings.FeatureState = _state;
            // FindAndProcessFeatures works on _features without locking, so it runs before any API
            // handler is attached; UpdateState then publishes the result.
            FindAndProcessFeatures();

            FeatureUpdateServiceAPI api = FeatureUpdateServiceAPI.Instance;
            api.Init(hostName);
            api.VerifyUserCredentialsEvent += VerifyUserCredentials;
            api.UpsertEvent += FeatureUpsertEvent;
            api.DeleteEvent += FeatureDeleteEvent;
            UpdateState();
        }

        public void BackupFeatures(string destPath, List<string> backupFeatureFiles, List<string> backupRecordFiles)
        {
            InstalledFeature[] snapshot;
            // Copying under the lock lets the slow compression run without holding it while
            // handlers change the list.
            lock (_syncRoot) snapshot = _features.ToArray();
            foreach (InstalledFeature wf in snapshot)
            {
                string filePath = wf.TheFeature.File.FilePath;
                string destFile = Path.Combine(destPath, filePath);
                // Each feature folder becomes one archive named after its FilePath; the matching
                // record path under "feature" is appended in the same step, so both caller lists
                // keep the same length and order.
                CCRUtils.CompressArchive(wf.InstalledLocation, destFile, FeaturePackHeader);
                backupFeatureFiles.Add(destFile);
                backupRecordFiles.Add(Path.Combine("feature", filePath));
            }
        }

        public void RestoreFeatures(IList<string> files)
        {
            Exception exc= null;
            // First pass: copy each archive into its own pending folder named after the file
            // without extension, wiping a folder left by an earlier restore. Every file is tried,
            // and only the last exception is rethrown afterwards, before any unpacking starts.
            foreach (string file in files)
            {
                try
                {
                    string dstFolder = Path.Combine(_device.DeviceSettings.FeatureRootPendingFolder,
                    Path.GetFileNameWithoutExtension(file));
                    if (Directory.Exists(dstFolder))
                        Directory.Delete(dstFolder, true);  // if already restored, clean PendingInstall folder
                    Directory.CreateDirectory(dstFolder);
                    File.Copy(file, Path.Combine(dstFolder, Path.GetFileName(file)));  
                }
                catch (Exception e)
                {
                    exc = e;
                }
            }
            if (exc != null) throw exc;
                                    
            List<string> newFeatureDirs = new List<string>();
            List<FileNotFoundException> failedFeatureDirs = new List<FileNotFoundException>();
            ManualResetEvent doneEvt = new ManualResetEvent(false);
            // The archives are unpacked on a worker thread so the wait below can give up after
            // 240000 ms (four minutes); RestoreFeature turns each failure into a
            // FileNotFoundException whose message is the folder to delete later.
            new Thread(new ThreadStart(delegate
            {
                foreach (string file in files)
                {
                    try
                    {
                        newFeatureDirs.Add(RestoreFeature(file));
                    }
                    catch (FileNotFoundException fe)
                    {
                        failedFeatureDirs.Add(fe);
                    }
                }
                doneEvt.Set();
            })).Start();
            // On timeout the whole pending root is deleted, which also removes anything staged
            // there by earlier upserts, and the method returns without merging anything.
            if (!doneEvt.WaitOne(240000, false))
            {
                // Something is wrong with restoring feature properlly
                // Delete Pending folder as a fail safe.

                try
                {
                    Directory.Delete(_device.DeviceSettings.FeatureRootPendingFolder, true);
                }
                catch
                {
                }
                TelvarenTrace.LogCriticalException("Timeout restoring features", new Exception());
                return;
            }

            List<InstalledFeature> newFeatures = new List<InstalledFeature>();
            // The whole pending root is rescanned, so entries staged before this restore are found
            // again alongside the newly unpacked ones.
            LocateFeatures(_device.DeviceSettings.FeatureRootPendingFolder, true, MaxFeatureRecursion, newFeatures);
            FeatureRequirement hostFplugRequirement =  _state.SupportRequirements.FirstOrDefault(mr => mr.FeatureName == PlatformTypeFeatureName);
        
            foreach (InstalledFeature wf in newFeatures)
            {
                FeatureRequirement featureFplugRequirement = wf.TheFeature.SupportRequirements.Find(mr => mr.FeatureName == PlatformTypeFeatureName);
                // A feature is accepted only if it declares a VisionViewType requirement whose
                // value equals the host's, compared case-sensitively: host value A accepts A but
                // not a, and a feature without that requirement is rejected. Rejected folders join
                // the delete list.
                if (featureFplugRequirement != null && hostFplugRequirement.FeatureValue == featureFplugRequirement.FeatureValue)
                {
                    wf.PendingInstall = true;
                    UpdateFeatureAgainstExisting(wf);
                }
                else
                {
                    failedFeatureDirs.Add(new FileNotFoundException(wf.InstalledLocation));
                }
            }

            // delete leftover feature folders ("singles") of wrong product type
            foreach (FileNotFoundException fe in failedFeatureDirs)
            {
                try
                {
                    // Message is the folder path, set either by RestoreFeature or by the rejection
                    // above.
                    Directory.Delete(fe.Message, true);
                }
                catch (Exception e)
                {
                    TelvarenTrace.LogCriticalException("Unable to delete feature for the wrong product", e);
                }
            }
        }

        /// <summary>
        /// Marks every feature for removal and rewrites its FeatureDef.cxs, so
        /// FindAndProcessFeatures deletes the folders on the next start. The published copy shares
        /// the same Feature objects and so shows the new flags; _state.Features itself is not
        /// rebuilt here.
        /// </summary>
        public void ClearFeatures()
        {
            FeatureState state = new FeatureState(_state.DeviceId, _state.SupportRequirements);
            lock (_syncRoot)
            {
                foreach (InstalledFeature wf in _features)
                {
                    wf.TheFeature.RemoveOnNextRestart = true;
                    SaveFeatureState(wf);
                }
                state.Features.AddRange(_state.Features);
            }

            FeatureUpdateServiceAPI.Instance.UpdateState(state);
        }

        /// <summary>
        /// Startup pass, in order: gather, drop duplicates, delete marked folders, install pending
        /// archives, check compatibility, persist, publish. Any exception, such as malformed XML
        /// met by LocateFeatures, skips the remaining steps and is only logged.
        /// </summary>
        void FindAndProcessFeatures()
        {
            try
            {
                // locate all the features
                LocateFeatures(_device.DeviceSettings.FeatureRootPendingFolder, true, MaxFeatureRecursion, _features);
                // Pending entries are added before installed ones; InstallFeatureComparer then
                // sets the order that the duplicate pass below depends on.
                LocateFeatures(_device.DeviceSettings.FeatureRootFolder, false, MaxFeatureRecursion, _features);

                // sort the features by version number to get the most recent version first
                _features.Sort(new InstallFeatureComparer());

                // make sure that all other features (except the most recent) are removed
                // if a feature is set to be removed from a prior pass then we don't need to
                // remove it again
                List<InstalledFeature> deleted = new List<InstalledFeature>();
                foreach (InstalledFeature wf in _features)
                {
                    // Pending entries are never marked here. An installed entry is marked when
                    // another entry with its ID is visited while still unmarked: with two
                    // installed copies A then B in sorted order, A marks B and B is skipped; with
                    // one installed and one pending copy, the installed one is marked.
                    List<InstalledFeature> dups = _features.FindAll(delegate(InstalledFeature ff) { return ff.TheFeature.ID == wf.TheFeature.ID && !object.ReferenceEquals(wf, ff); });
                    if (dups.Count > 0 && !wf.TheFeature.RemoveOnNextRestart)
                        foreach (InstalledFeature f in dups)
                            if (!f.PendingInstall) f.TheFeature.RemoveOnNextRestart = true;
                }
                // remove any features that are marked for removal
                foreach (InstalledFeature wf in _features)
                {
                    // The entry is dropped from the list even when deleting its folder fails; that
                    // failure is only logged.
                    if (wf.TheFeature.RemoveOnNextRestart)
                    {
                        APIUtils.EnsureDirectoryIsWritable(wf.InstalledLocation);
                        try
                        {
                            Directory.Delete(wf.InstalledLocation, true);
                        }
                        catch (Exception e)
                        {
                            TelvarenTrace.LogCriticalException("Unable to delete feature directory", e);
                        }
                        deleted.Add(wf);
                    }
                }
                // remove the entries that were deleted from our enumeration

                foreach (InstalledFeature wf in deleted)
                {
                    // Removal waits until after the loop because changing a List<T> during foreach
                    // makes its enumerator throw.
                    _features.Remove(wf);
                }
                deleted = null;

                // process all the pending features that may be there
                foreach (InstalledFeature wf in _features)
                {
                    // if this is one that is pending installation, then we should try to install it
                    if (wf.PendingInstall)
                    {
                        bool pendingInstall = true;
                        // Location comes from the feature's XML and FilePath from its transfer
                        // record, and both are checked below to stay inside their roots; a
                        // Location of ..\x resolves outside FeatureRootFolder and is refused as
                        // UnauthorizedAccessException.
                        string destPath = Path.Combine(_device.DeviceSettings.FeatureRootFolder, wf.TheFeature.Location);
                        string srcPath = Path.Combine(wf.InstalledLocation, wf.TheFeature.File.FilePath);
                        string pendingLocation = wf.InstalledLocation;
                        try
                        {
                            if (!IsPathInside(_device.DeviceSettings.FeatureRootFolder, destPath) ||
                                !IsPathInside(wf.InstalledLocation, srcPath))
                            {
                                throw new UnauthorizedAccessException();
                            }

                            // A folder already at the destination is replaced, not merged.
                            if (Directory.Exists(destPath))
                            {
                                Directory.Delete(destPath, true);
                            }

                            Directory.CreateDirectory(destPath);
                            // A decompression timeout arrives as IOException and is reported by
                            // the storage branch below.
                            Decompress(srcPath, destPath);
                            wf.Installed(destPath);
                            pendingInstall = false;
                        }
                        catch (IOException ioE)
                        {
                            wf.TheFeature.FailureMessage = Platform.Properties.Strings.CogPlatformStorageProblemUnableToInstallFeature;
                             // SPARS-61, Some IO exceptions might be more useful, thus adding exception message to the failure notice 
                            if (!string.IsNullOrEmpty(ioE.Message)) {
                                // CogPlatformFeatureMoreInformation is formatted with the base
                                // message and the exception text.
                                wf.TheFeature.FailureMessage = string.Format(Properties.Strings.CogPlatformFeatureMoreInformation, wf.TheFeature.FailureMessage, ioE.Message); 
                            }
                            TelvarenTrace.LogCriticalException(wf.TheFeature.FailureMessage, ioE);
                        }
                        catch (UnauthorizedAccessException uaE)
                        {
                            wf.TheFeature.FailureMessage = Platform.Properties.Strings.CogPlatformFeatureAuthorizationProblemUnableToInstallFeature;
                            TelvarenTrace.LogCriticalException(wf.TheFeature.FailureMessage, uaE);
                        }
                        catch (Exception e)
                        {
                            wf.TheFeature.FailureMessage = Platform.Properties.Strings.CogPlatformFeatureProblemOccurredUnableToInstallFeature;
                            TelvarenTrace.LogCriticalException(wf.TheFeature.FailureMessage, e);
                        }
                        // A failed install is flagged both as failed and for removal, so the next
                        // start deletes the entry's folder.
                        if (pendingInstall)
                        {
                            wf.TheFeature.RemoveOnNextRestart = true;
                            wf.TheFeature.Failure = true;
                        }
                        // get rid of a pending install feature no matter what happened.
                        try
                        {
                            // Deletes only the folder holding the archive when that folder lies
                            // inside the pending location, otherwise the whole pending location;
                            // FilePath sub\a, for example, removes pendingLocation\sub.
                            Directory.Delete(IsPathInside(pendingLocation, srcPath) ? Path.GetDirectoryName(srcPath) : pendingLocation, true);
                        }
                        catch (Exception e)
                        {
                            TelvarenTrace.LogCriticalException("Failed to clean up pending feature", e);
                        }
                    }
                    // Location is set to the folder the feature now lives in, and
                    // CheckCompatablities can still set Failure for an unmatched requirement.
                    if (!wf.TheFeature.Failure)
                    {
                        wf.TheFeature.Location = wf.InstalledLocation;
                        CheckCompatablities(wf);
                    }
                    // SaveFeatureState returns without writing when the folder no longer exists.
                    SaveFeatureState(wf);            
                }
                // Push the features into the state
                foreach (InstalledFeature wf in _features)
                {
                    // Failed entries stay in the published list with their Failure and
                    // FailureMessage.
                    _state.Features.Add(wf.TheFeature);
                }
            }
            catch (Exception ef)
            {
                TelvarenTrace.LogCriticalException("GetAllFeatures", ef);
            }
        }

        /// <summary>
        /// Rebuilds _state.Features from _features under the lock and fills a separate list for
        /// publishing, so the published FeatureState does not change when _state.Features is
        /// rebuilt later; the API call runs after the lock is released.
        /// </summary>
        void UpdateState()
        {
            FeatureState state;
            lock (_syncRoot)
            {
                state = new FeatureState(_state.DeviceId, _state.SupportRequirements);
                _state.Features.Clear();
                foreach (InstalledFeature wf in _features)
                {
                    _state.Features.Add(wf.TheFeature);
                }
                state.Features.AddRange(_state.Features);
            }

            FeatureUpdateServiceAPI.Instance.UpdateState(state);
        }

        // We return false if it isn't compatible.
        bool CheckCompatablities(InstalledFeature wf)
        {
            bool foundOne;
            // Every requirement of the feature must match some platform requirement on both name
            // and value, ignoring case, and a feature with no requirements passes. The first
            // unmatched one sets NotSupported and Failure and ends the check; a pass clears
            // NotSupported but leaves Failure as it was.
            foreach (FeatureRequirement featureReq in wf.TheFeature.SupportRequirements)
            {
                foundOne = false;
                foreach (FeatureRequirement platReq in _state.SupportRequirements)
                {
                    if (String.Equals(platReq.FeatureName, featureReq.FeatureName, StringComparison.OrdinalIgnoreCase) &&
                        String.Equals(platReq.FeatureValue, featureReq.FeatureValue, StringComparison.OrdinalIgnoreCase))
                    {
                        foundOne = true;
                        break;
                    }
                }
                if (!foundOne)
                {
                    wf.TheFeature.NotSupported = true;
                    wf.TheFeature.Failure = true;
                    wf.TheFeature.FailureMessage = Platform.Properties.Strings.CogPlatformFeatureNotCompatible;
                    return false;
                }
            }
            wf.TheFeature.NotSupported = false;
            return true;
        }

        /// <summary>
        /// Unpacks into the pending folder named after the file without extension, the one
        /// RestoreFeatures already prepared; any failure becomes a FileNotFoundException carrying
        /// that folder so the caller can delete it.
        /// </summary>
        string RestoreFeature(string fromPath)
        {
            string dstFolder = Path.Combine(_device.DeviceSettings.FeatureRootPendingFolder, Path.GetFileNameWithoutExtension(fromPath));
            try
            {
                CCRUtils.DecompressArchive(fromPath, dstFolder, FeaturePackHeader, FeatureXmlExtension);
                return dstFolder;
            }
            catch (Exception)
            {
                throw new FileNotFoundException(dstFolder);
            }
        }

        /// <summary>
        /// Runs DoDecompress on a worker thread and waits at most 50 seconds; a timeout throws
        /// IOException with the transfer-timeout message, and an exception from the worker is kept
        /// and rethrown on the calling thread.
        /// </summary>
        void Decompress(string path, string destPath)
        {
            ManualResetEvent done = new ManualResetEvent(false);
            Exception error = null;
            new Thread(new ThreadStart(delegate
            {
                try
                {
                    DoDecompress(path, destPath);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                done.Set();
            })).Start();

            if (!done.WaitOne(50 * 1000, false))
            {
                throw new IOException(Platform.Properties.Strings.TimeoutTransferringTheFeature);
            }
            if (error != null)
                throw error;
        }

        static void DoDecompress(string path, string destPath)
        {
            CCRUtils.DecompressArchive(path, destPath, FeaturePackHeader);
        }

        // This only looks for FeatureDef.cxs in a directory below or equal to
        // the directory for feature.  Only FeatureDef.cxs should be in the
        // outer directory.
        static void LocateFeatures(string directory, bool pending, int recursionCnt, ICollection<InstalledFeature> features)
        {
            // A folder holding FeatureDef.cxs counts as one feature and its subfolders are not
            // searched; otherwise each subfolder is searched with one less depth. With depth 3
            // from root R, R\a\b\c is still checked but R\a\b\c\d is not.
            string dataFile = Path.Combine(directory, FeatureSettingsFile);
            if (File.Exists(dataFile))
            {
                using (FileStream fs = new FileStream(dataFile, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(Feature), FeatureUpdateNamespace);
                    // Deserialization errors are not caught here and pass to the caller.
                    Feature f = (Feature)xs.Deserialize(fs);
                    features.Add(new InstalledFeature(f, directory, pending));
                    fs.Close();
                }
            }
            else if (recursionCnt > 0)
            {
                recursionCnt--;
                foreach (String dir in Directory.GetDirectories(directory))
                    LocateFeatures(dir, pending, recursionCnt, features);
            }
        }

        /// <summary>
        /// Compares both paths, ignoring case, after NormalizePath has resolved . and .. segments;
        /// the path must lie strictly below the base, so the base itself gives false. With base
        /// C:\F, the path C:\F\..\x gives false while C:\F\a gives true.
        /// </summary>
        static bool IsPathInside(string baseFolder, string path)
        {
            string normalizedBase = NormalizePath(baseFolder ?? string.Empty);
            string normalizedPath = NormalizePath(path ?? string.Empty);
            // A .. that climbs above the start of either path yields null, which counts as
            // outside.
            if (normalizedBase == null || normalizedPath == null || normalizedPath.Length == 0)
                return false;
            // With an empty base, only a path that does not start with a separator, that is a
            // relative one, counts as inside.
            if (normalizedBase.Length == 0)
                return normalizedPath[0] != Path.DirectorySeparatorChar;
            // The trailing separator keeps C:\Foo from matching C:\FooBar.
            string prefix = normalizedBase[normalizedBase.Length - 1] == Path.DirectorySeparatorChar
                ? normalizedBase : normalizedBase + Path.DirectorySeparatorChar;
            return normalizedPath.Length > prefix.Length &&
                normalizedPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Splits on both separator characters, drops empty and . parts and lets .. remove the
        /// previous part, returning null when there is nothing left to remove; a/./b/../c becomes
        /// a\c on Windows. A rooted input gets one leading separator, so C:\x becomes \C:\x, and
        /// IsPathInside applies the same rule to both sides.
        /// </summary>
        static string NormalizePath(string path)
        {
            List<string> parts = new List<string>();
            foreach (string part in path.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar))
            {
                if (part.Length == 0 || part == ".")
                    continue;
                if (part == "..")
                {
                    if (parts.Count == 0)
                        return null;
                    parts.RemoveAt(parts.Count - 1);
                }
                else
                {
                    parts.Add(part);
                }
            }
            string joined = string.Join(Path.DirectorySeparatorChar.ToString(), parts.ToArray());
            return Path.IsPathRooted(path) ? Path.DirectorySeparatorChar + joined : joined;
        }

        /// <summary>
        /// Overwrites FeatureDef.cxs in the entry's folder with the current Feature, using the XML
        /// namespace LocateFeatures reads, after making the file writable; nothing is written if
        /// the folder is missing.
        /// </summary>
        static void SaveFeatureState(InstalledFeature wf)
        {
            string verFile = Path.Combine(wf.InstalledLocation, FeatureSettingsFile);
            if (!Directory.Exists(Path.GetDirectoryName(verFile)))
                return;
            APIUtils.EnsureFileIsWritable(verFile);
            using (FileStream fs = new FileStream(verFile, FileMode.Create, FileAccess.Write))
            {
                XmlSerializer xs = new XmlSerializer(typeof(Feature), FeatureUpdateNamespace);
                xs.Serialize(fs, wf.TheFeature);
            }
        }

        void VerifyUserCredentials(object sender, VerifyUserCredentialsArgs e)
        {
            CredentialSecurity unwrappedCredentials = new CredentialSecurity(new Credentials(e.UserName, e.Password));
            // The user name and the password taken from CredentialSecurity go to the permissions
            // service, and its answer is written back into the event argument.
            e.ValidCredentials = _permissionsService.VerifyCredentials(unwrappedCredentials.UserName, unwrappedCredentials.InternalPassword);
        }

        void FeatureUpsertEvent(object sender, FeatureChangeEventArg e)
        {
            // Path.Combine returns its second argument when that argument is rooted, so a rooted
            // e.Path or FilePath would leave WebRootFolder; IsPathInside rejects that before the
            // existence check. A missing file is reported with resourceError true.
            if (string.IsNullOrEmpty(e.Path) ||
                !IsPathInside(_device.DeviceSettings.WebRootFolder, Path.Combine(_device.DeviceSettings.WebRootFolder,
                Path.Combine(e.Path, e.TargetFeature.File.FilePath))) ||
                !File.Exists(Path.Combine(_device.DeviceSettings.WebRootFolder, 
                Path.Combine(e.Path, e.TargetFeature.File.FilePath))))
            {
                e.ReturnError(Platform.Properties.Strings.CogPlatformFeatureTheFeaturesFileNotFound, true);
                return;
            }

             string relativeFilePath = Path.Combine(e.Path, e.TargetFeature.File.FilePath);
             string srcPath = Path.Combine(_device.DeviceSettings.WebRootFolder, relativeFilePath);

             #region verify File CRC
             // A FileCRC of zero, or one whose conversion throws, leaves crc at 0 and skips the
             // check.
             int crc = 0;
             try
             {
                 crc = Convert.ToInt32(e.TargetFeature.File.FileCRC);
             }
             catch (Exception ex)
             {
                 TelvarenTrace.LogCriticalException("FeatureUpsertEvent - Unable to check crc", ex);
             }
             if (crc != 0)
             {
                 Crc32 crc32CodeNew = new Crc32();
                 using (FileStream fs = File.Open(srcPath, FileMode.Open))
                 {
                     crc32CodeNew.ComputeHash(fs);
                 }
                 // A mismatch is reported as a corrupted file with resourceError false.
                 if (crc32CodeNew.CrcValue != crc)
                 {
                     e.ReturnError(Platform.Properties.Strings.CogPlatformFeatureFileCorrupted, false);
                     return;
                 }
             }
             #endregion            

            Exception installException = null;
            string errorString = Platform.Properties.Strings.CogPlatformFeatureProblemOccurredUnableToInstallFeature;
            bool resourceError = false;
 
            // The staging folder is the ID followed by the Version with dots turned into dashes:
            // ID Abc with Version 1.2.3 gives Abc1-2-3 under the pending root.
            string sDestDir = Path.Combine(_device.DeviceSettings.FeatureRootPendingFolder, e.TargetFeature.ID +
                e.TargetFeature.Version.Replace('.', '-'));
            // Both the folder name and FilePath come from the request, so each is checked to stay
            // within its parent.
            if (!IsPathInside(_device.DeviceSettings.FeatureRootPendingFolder, sDestDir) ||
                !IsPathInside(sDestDir, Path.Combine(sDestDir, e.TargetFeature.File.FilePath)))
            {
                e.ReturnError(errorString, false);
                return;
            }
            if (Directory.Exists(sDestDir))
            {
                try
                {
                    // A failed delete is only logged; File.Copy below does not overwrite, so a
                    // file left behind makes the copy fail with IOException.
                    Directory.Delete(sDestDir, true);
                }
                catch (Exception ex)
                {
                    TelvarenTrace.LogCriticalException("FeatureUpsertEvent", ex);
                }
            }
            // The request's Feature is copied before being stored, and the copy is flagged as
            // needing a restart.
            InstalledFeature wf = new InstalledFeature(new Feature(e.TargetFeature), sDestDir, true);
            wf.TheFeature.RestartRequired = true;

            try
            {
                Directory.CreateDirectory(sDestDir);
                File.Copy(srcPath, Path.Combine(sDestDir, e.TargetFeature.File.FilePath));
            }
            catch (IOException ioE)
            {
                // IOException is reported as a storage problem with resourceError true;
                // UnauthorizedAccessException and any other exception keep resourceError false.
                installException = ioE;
                errorString = Platform.Properties.Strings.CogPlatformFeatureStorageProblemUnableToInstallFeature;
                resourceError = true;
            }
            catch (UnauthorizedAccessException uaE)
            {
                installException = uaE;
                errorString = Platform.Properties.Strings.CogPlatformFeatureAuthorizationProblemUnableToInstallFeature;
            }
            catch (Exception eE)
            {
                installException = eE;
            }

            if (installException != null)
            {
                e.ReturnError(errorString, resourceError);
                TelvarenTrace.LogCriticalException(errorString, installException);
            }
            else
            {
                // False means an entry with this ID is already marked for removal, so the upload
                // is refused with the pending-uninstall message.
                if (UpdateFeatureAgainstExisting(wf))
                {
                    e.ReturnSuccess();
                }
                else
                {
                    e.ReturnError(Platform.Properties.Strings.CogPlatformFeatureFeatureIsPendingUninstall, false);
                }

                // Republished only once the file was staged; a failed copy returns without it.
                UpdateState();
            }
        }

        /// <summary>
        /// Merges a newly staged entry into _features by ID: a pending entry with the same ID takes
        /// over the new Feature and folder, an installed one is marked for removal, and one already
        /// marked for removal makes the merge fail. Every matching entry, and the new one when
        /// accepted, is persisted to its FeatureDef.cxs. Returns whether the new entry stays
        /// pending.
        /// </summary>
        bool UpdateFeatureAgainstExisting(InstalledFeature wf)
        {
            bool installPending = true;
            string pendingInstallLocation = null;
            lock (_syncRoot)
            {
                foreach (InstalledFeature f in _features)
                {
                    if (f.TheFeature.ID == wf.TheFeature.ID)
                    {
                        if (f.PendingInstall)
                        {
                            // update the other pending installed feature and stuff it so we don't forget about it.
                            pendingInstallLocation = f.InstalledLocation;
                            f.NewPendingFeature(wf.TheFeature, wf.InstalledLocation);
                        }
                        else if (f.TheFeature.RemoveOnNextRestart)
                        {
                            installPending = false;
                        }
                        else
                        {
                            f.TheFeature.RemoveOnNextRestart = true;
                        }
                        SaveFeatureState(f);
                    }
                }
                // The new entry is added only when no pending entry absorbed it and nothing
                // refused it, so this path never adds a second pending entry for one ID.
                if (pendingInstallLocation == null && installPending)
                {
                    _features.Add(wf);
                }
                if (installPending)
                {
                    SaveFeatureState(wf);
                }
            }
            // The replaced pending folder is deleted after the lock is released, but not when it
            // is the folder the new entry uses, as when RestoreFeatures rescans a folder already
            // pending; deleting it then would remove the files just staged.
            if (pendingInstallLocation != null &&
                !string.Equals(pendingInstallLocation, wf.InstalledLocation, StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    Directory.Delete(pendingInstallLocation, true);
                }
                catch (Exception e)
                {
                    TelvarenTrace.LogCriticalException("FeatureUpsertEvent - clean Pending", e);
                }
            }
            return installPending;
        }

        /// <summary>
        /// Acts on the first entry with the requested ID. An installed one is marked for removal
        /// and persisted, so the next start deletes its folder; a pending one is left alone and
        /// answered with the not-found message and resourceError false. An unknown ID gets the same
        /// message with resourceError true, and the state is republished in every case.
        /// </summary>
        void FeatureDeleteEvent(object sender, FeatureChangeEventArg e)
        {
            bool foundIt = false;
            bool pendingInstall = false;
            lock (_syncRoot)
            {
                foreach (InstalledFeature f in _features)
                {
                    if (f.TheFeature.ID == e.TargetFeature.ID)
                    {
                        if (f.PendingInstall)
                        {
                            // Just ignore a delete of a feature pending installation.
                            e.ReturnError(Platform.Properties.Strings.CogPlatformFeatureFeatureNotFoundToUninstall, false);
                            pendingInstall = true;
                        }
                        else
                        {
                            f.TheFeature.RemoveOnNextRestart = true;
                            SaveFeatureState(f);
                        }
                        foundIt = true;
                        break;
                    }
                }
            }

            if (!foundIt)
            {
                e.ReturnError(Platform.Properties.Strings.CogPlatformFeatureFeatureNotFoundToUninstall, true);
            }
            else
            {
                if (!pendingInstall)
                {
                    e.ReturnSuccess();
                }
            }

            UpdateState();

        }

    }
}
