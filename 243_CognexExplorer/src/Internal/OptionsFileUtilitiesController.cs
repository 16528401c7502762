#region Namespaces
using System;
using System.IO;
#endregion

namespace Cognex.Explorer.Internal
{
    /// <summary>
    /// Controller for the file utilities options page.
    /// </summary>
    public class OptionsFileUtilitiesController
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iControl">Reference to the controller's view object</param>
        public OptionsFileUtilitiesController(IOptionsFileUtilitiesView iControl)
        {
            mView = iControl;
        }
        #endregion

        #region Methods

        #region IOptionsControl Members
        /// <summary>
        /// Gets or sets the Explorer options.
        /// </summary>
        public ExplorerOptions Options
        {
            get
            {
                return mExplorerOptions;
            }
            set
            {
                // Setting the options loads them into the view first and only then marks
                // initialization complete, so the change handlers raised while the view is filled
                // do not report the page as modified. A null value skips loading but still
                // completes initialization.
                mExplorerOptions = value;
                if (mExplorerOptions != null)
                {
                    Init();
                }

                mInitializationComplete = true;
            }
        }

        /// <summary>
        /// Loads the current options into the view.
        /// </summary>
        public void Init()
        {
            InternalInit(mExplorerOptions);
        }
        #endregion

        /// <summary>
        /// Loads the default options into the view.
        /// </summary>
        public void RestoreDefaults()
        {
            InternalInit(new ExplorerOptions());
        }

        private void InternalInit(ExplorerOptions options)
        {
            mView.AllowOnlineBackups = options.BackupWhileOnline;
            mView.ExplorerFtpPort = options.FTPPort;
            mView.BackupDirectory = options.BackupDirectory;
            mView.EnablePassiveFTP = options.FTPPassive;
        }

        /// <summary>
        /// Stores the view's values in the options.
        /// </summary>
        public void Apply()
        {
            // Assumes Options has been set to a non-null value; otherwise this throws.
            mExplorerOptions.BackupWhileOnline = mView.AllowOnlineBackups;
            mExplorerOptions.FTPPort = mView.ExplorerFtpPort;
            mExplorerOptions.BackupDirectory = mView.BackupDirectory;
            mExplorerOptions.FTPPassive = mView.EnablePassiveFTP;
        }

        /// <summary>
        /// Called when the allow online backups setting changes.
        /// </summary>
        public void OnAllowOnlineBackupsChanged()
        {
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }

        /// <summary>
        /// Called when the passive FTP setting changes.
        /// </summary>
        public void OnEnablePassiveFTPChanged()
        {
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }

        /// <summary>
        /// Called when the FTP port changes.
        /// </summary>
        public void OnExplorerFtpPortChanged()
        {
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }

        /// <summary>
        /// Called when the backup directory text changes.
        /// </summary>
        public void OnBackupDirectoryChanged(string text)
        {
            // Simply test if the directory the user typed in is well-formed and
            // do not try to create it at this time.

            try
            {
                // The DirectoryInfo is built only to validate the path text; nothing is created on
                // disk. An empty string also raises ArgumentException and is shown as an invalid
                // format.
                var dir = new DirectoryInfo(text);

                // if we got this far without an exception, the directory name
                // is well-formed, so there is no error to show.
                mView.BackupDirectoryErrorString = string.Empty;
            }
            catch (PathTooLongException)
            {
                mView.BackupDirectoryErrorString = Resources.Explorer.OptionsBackupFolderNameTooLongError;
            }
            catch (ArgumentException)
            {
                mView.BackupDirectoryErrorString = Resources.Explorer.OptionsBackupFolderInvalidFormatError;
            }
            catch (NotSupportedException)
            {
                mView.BackupDirectoryErrorString = Resources.Explorer.OptionsBackupFolderInvalidFormatError;
            }

            // The change is reported even when the path is invalid, so the error text and the
            // modified state are updated separately.
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }

        #endregion

        #region Member Variables
        private readonly IOptionsFileUtilitiesView mView;
        private ExplorerOptions mExplorerOptions;
        private bool mInitializationComplete = false;
        #endregion
    }
}
