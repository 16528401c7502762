/*
 * Carries the result of a backup to event handlers. The producer calls ReturnSuccess with the
 * backup path and its files, or ReturnError with a message. Handlers then read Success,
 * BackupPath, Files and ErrorMsg.
 */
using System;
using System.Collections.Generic;

namespace Cognex.VisionView.Platform.Internal
{
    internal sealed class BackupEventArg : EventArgs
    {

        private string _backupPath = "";
        private readonly List<TransferFile> _files = new List<TransferFile>();

        #region {Public Methods}
        public void ReturnSuccess(string backupPath, IEnumerable<TransferFile> files)
        {
            _backupPath = backupPath;
            // Clearing first means a repeated call replaces the earlier file list rather than
            // appending to it.
            _files.Clear();
            foreach (var file in files)
            {
                _files.Add(new TransferFile(file));
            }
            Success = true;
        }

        public void ReturnError(string errorMsg)
        {
            Success = false;
            ErrorMsg = errorMsg;
        }
        #endregion

        #region {Public Properties}

        public string BackupPath
        {
            get { return _backupPath; }
        }

        public IEnumerable<TransferFile> Files
        {
            get { return _files;}
        }

        public string ErrorMsg { get; private set; }

        public bool Success { get; private set; } //success


        #endregion
    }

}
