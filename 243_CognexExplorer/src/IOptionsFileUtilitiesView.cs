namespace Cognex.Explorer
{
    /// <summary>
    ///  Guts of the GUI/dialog for setting the FTP port number used for Online Backups
    /// </summary>
    public interface IOptionsFileUtilitiesView
    {
        /// <summary>
        /// FTP port used for online backups.
        /// </summary>
        int ExplorerFtpPort
        {
            get;
            set;
        }

        /// <summary>
        /// Whether online backups are allowed at all.
        /// </summary>
        bool AllowOnlineBackups
        {
            get;
            set;
        }

        string BackupDirectory
        {
            get;
            set;
        }

        /// <summary>
        /// Error text shown for BackupDirectory; empty when valid.
        /// </summary>
        string BackupDirectoryErrorString
        {
            get;
            set;
        }

        bool EnablePassiveFTP
        {
            get;
            set;
        }


        /// <summary>
        /// Tells listeners the options on this page changed.
        /// </summary>
        void FireOptionsChanged();
    }
}
