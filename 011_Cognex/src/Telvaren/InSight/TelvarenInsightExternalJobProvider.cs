/*
 * Lists, loads, saves and deletes job files in a mapped folder taken from the file-location
 * config, on behalf of an In-Sight system. A folder-entry provider is created lazily from that
 * config, and folder listing, navigation, refresh and error reporting all pass through to it. Load
 * and save branch on whether the mapped folder is FTP. FTP requests go to the device with the
 * config's user name and password, and local paths are built from the mapped root, the current
 * folder and the job name. Startup jobs are not supported.
 */
using System;
using System.IO;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.Telvaren.InSight
{
    internal class TelvarenInsightExternalJobProvider : TelvarenInsightJobProviderBase
    {
        private TelvarenMappedFolderEntryListProvider _folderEntryListProvider;

        internal TelvarenInsightExternalJobProvider(TelvarenFileLocation config, TelvarenInSightSystem inSightSystem)
            : base(config, inSightSystem)
        {

        }

        /// <summary>
        /// Created on first use, so Dispose only has something to release once a member has needed
        /// it.
        /// </summary>
        private TelvarenMappedFolderEntryListProvider FolderEntryListProvider
        {
            get
            {
                if (_folderEntryListProvider == null)
                {
                    _folderEntryListProvider = new TelvarenMappedFolderEntryListProvider(_config);
                }
                return _folderEntryListProvider;
            }

        }

        protected override string[] DoGetFileList()
        {
            return FolderEntryListProvider.Files;
        }

        protected override void DoLoadJob(string jobName)
        {
            // Does nothing when there is no mapped folder or no system.
            if (FolderEntryListProvider.MappedFolder == null || _inSight == null)
                return;

            string loadJobRequest;
            if (FolderEntryListProvider.MappedFolder.Ftp)
            {
                var uri = new Uri(jobName);
                loadJobRequest = string.Format("{0}://{1}{2}", uri.Scheme, uri.Host, uri.AbsolutePath);
                _inSight.GetInternalIsp().SendLoadFile(loadJobRequest, _config.UserName, _config.Password);
            }
            else
            {
                // A name with no root, such as "a.job", has an empty Path.GetPathRoot and is
                // resolved under the mapped root and current folder; a rooted name is used as
                // given.
                string jobPath = string.IsNullOrEmpty(Path.GetPathRoot(jobName)) ? FullPath(jobName) : jobName;
               _inSight.File.LoadJobFileLocallyUsingFtp(jobPath);
            }
        }

        protected override void DoSaveJob(string jobName)
        {

            if (FolderEntryListProvider.MappedFolder == null || _inSight == null)
                return;
            // The previous heartbeat setting is stored in the base-class field before extended
            // heartbeat is switched on. It is put back here only if saving throws.
            _originalUseExtendedReceiveHeartBeat = _inSight.GetInternalIsp().UseExtendedReceiveHeartBeat;
            _inSight.GetInternalIsp().UseExtendedReceiveHeartBeat = true;
            try
            {
                if (FolderEntryListProvider.MappedFolder.Ftp)
                {
                    var mappdedFilePath = new Uri(new Uri(new Uri(FolderEntryListProvider.MappedFolder.MappedPath), CurrentFolder), jobName);
                    var uri = string.Format("{0}://{1}{2}", mappdedFilePath.Scheme, mappdedFilePath.Host, mappdedFilePath.AbsolutePath);
                    _inSight.GetInternalIsp().SendFileSave(uri, _config.UserName, _config.Password);
                }
                else
                {
                    _inSight.File.SaveJobFileLocally(FullPath(jobName));
                }
            }
            catch
            {
                _inSight.GetInternalIsp().UseExtendedReceiveHeartBeat = _originalUseExtendedReceiveHeartBeat;
                throw;
            }
        }

        /// <summary>
        /// Example with separator '\': mapped path "C:\Jobs", current folder "\Sub" and job "a.job"
        /// give "C:\Jobs\Sub\a.job".
        /// </summary>
        private string FullPath(string jobName)
        {
            // Leading separators are trimmed from the current folder before Path.Combine, so the
            // mapped root before it is kept.
            return Path.Combine(
                FolderEntryListProvider.MappedFolder.MappedPath,
                Path.Combine(CurrentFolder.TrimStart(FolderEntryListProvider.MappedFolder.Separator), jobName));
        }

        public override void Dispose()
        {
            // Checks the field instead of the property, so disposing never creates a provider just
            // to dispose it.
            if (_folderEntryListProvider != null)
            {
                _folderEntryListProvider.Dispose();
            }
            base.Dispose();
        }
    

        public override void DeleteJob(string jobName)
        {
            if (FolderEntryListProvider.MappedFolder == null)
                return;

            // jobName is passed to the mapped file as given, and the file object is disposed after
            // the delete.
            using (var mappedFile = new TelvarenMappedFile(jobName))
            {
                mappedFile.Delete();
            }
        }

        public override bool DeleteJobEnabled
        {
            get { return true; }
        }

        #region folder management

        public override string[] Folders
        {
            get
            {
                return FolderEntryListProvider.Folders;
            }
        }

        public override void ChangeToFolder(string name)
        {
            FolderEntryListProvider.ChangeToFolder(name);
        }

        public override string CurrentFolder
        {
            get
            {
                return FolderEntryListProvider.CurrentFolder;
            }
        }

        public override string ErrorMessage
        {
            get
            {
                return FolderEntryListProvider.ErrorMessage;
            }
        }


        public override void Refresh()
        {
            FolderEntryListProvider.Refresh();
        }

        #endregion folder management

        #region ITelvarenSaveJobService

        public override bool SaveJobEnabled
        {
            // Saving is allowed only while the folder provider reports no error.
            get { return base.SaveJobEnabled && (ErrorMessage == null); }
        }

        #endregion ITelvarenSaveJobService

        #region ITelvarenChangeJobService

        public override bool ChangeJobEnabled
        {
            // Changing jobs also requires the device to report its FTP storage as writeable.
            get { return base.ChangeJobEnabled && _inSight.GetInternalIsp().IsFtpWriteable; }
        }

        #endregion

        #region ITelvarenStartupJobService

        public override bool SetStartupJobEnabled
        {
            get { return false; }
        }

        /// <summary>
        /// Always reads null, and assigned values are discarded.
        /// </summary>
        public override string StartupJob { get { return null; } set { } }

        #endregion ITelvarenStartupJobService
    }
}
