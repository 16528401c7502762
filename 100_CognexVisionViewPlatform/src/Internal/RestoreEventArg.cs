using System;

using System.Windows;
using System.Windows.Automation;
using System.Windows.Forms;

namespace Cognex.VisionView.Platform.Internal
{
    /// <summary>
    /// Event argument for a backup or restore event.
    /// </summary>
    internal sealed class RestoreEventArg : System.EventArgs
    {
        public enum BackupType
        {
            Backup,
            RestoreAll,
            RestoreWithoutNetwork
        }

        /// <summary>
        /// Fully qualified file path to the area where the backup files can be found by the listener.
        /// </summary>
        public string Path { get; private set; }

        public BackupType Type { get; private set; }
        public string ErrorMsg { get; private set; }

        public bool Success { get; private set; }

        /// <summary>
        /// The path to where the backup zip file is stored.
        /// </summary>
        public RestoreEventArg( string path, BackupType type)
        {
            Type = type;
            Path = path;
        } 
        public void ReturnSuccess()
        {
            Success = true;
        }
        public void ReturnError(string errorMsg)
        {
            Success = false;
            ErrorMsg = errorMsg;
        }

    }
}
