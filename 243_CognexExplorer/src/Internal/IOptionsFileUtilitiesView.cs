namespace Cognex.Explorer.Internal
{
    /// <summary>
    /// Interface for the Options File Utilities View.
    /// </summary>
    public interface IOptionsFileUtilitiesView
    {

        #region Properties

        /// <summary>
        /// Gets or sets the Port number that Explorer should use to export.
        /// </summary>
        int ExplorerFtpPort { get; set; }

        #region Backup Options

        /// <summary>
        /// Gets or sets a value indicating whether, by default online backups should be allowed.
        /// </summary>
        bool AllowOnlineBackups { get; set; }

        /// <summary>
        /// Gets or sets the backup directory.
        /// </summary>
        string BackupDirectory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the error string displayed to the user when a directory is invalid.
        /// </summary>
        string BackupDirectoryErrorString { get; set; }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Fires the Options Changed Event when the user has made a change.
        /// </summary>
        void FireOptionsChanged();
        #endregion

    }
}
