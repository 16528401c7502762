/*
 * Lets the user pick the installation folder, loaded from and saved to the "InstallationFolder"
 * setting. Initialize must run before anything else because it stores both services, fills the
 * text box and enables editing only when the install service allows it. The button opens a folder
 * browser that writes into the text box. OnGoNext checks the trimmed text with ValidatePath and
 * either saves it or restores the saved value and keeps the page.
 */
namespace Pylon.Setup.Redistributable.BA
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Model;
    using Model.Services;
    using Properties;
    using Pages;

    public partial class DestinationPage : Page
    {
        public DestinationPage()
        {
            this.InitializeComponent();
        }

        private void OnChangePathButtonClick(object sender, EventArgs e)
        {
            // The dialog opens at the current text, so the browser starts near the path already
            // typed; cancelling leaves the text box unchanged.
            using (var dlg = new FolderBrowserDialog())
            {
                dlg.RootFolder = Environment.SpecialFolder.MyComputer;
                dlg.SelectedPath = this.pathTextBox.Text;
                dlg.ShowNewFolderButton = true;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.pathTextBox.Text = dlg.SelectedPath;
                }
            }
        }

        public override void Initialize(ISettingsService settingsService, IInstallService installService)
        {
            this.installService = installService;
            this.settingsService = settingsService;

            this.SetPathFromSettings();
            this.pathTextBox.Enabled = installService.IsInstallationDirectoryEditable;
            this.changePathButton.Enabled = installService.IsInstallationDirectoryEditable;
        }

        private void SetPathFromSettings()
        {
            // Invoke reruns this method on the control's thread and blocks until it ends, so the
            // text box is only written from that thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.SetPathFromSettings));
                return;
            }

            this.pathTextBox.Text = this.settingsService.GetSetting("InstallationFolder");
        }

        public override void Activate()
        {
        }

        public override bool OnGoNext()
        {
            var localPath = this.pathTextBox.Text.Trim();

            if (!this.ValidatePath(localPath))
            {
                MessageBox.Show(string.Format(Redistributable.BA.Properties.Resources.InvalidDestinationFolderFormat, localPath),
                    Redistributable.BA.Properties.Resources.InvalidPathTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Replacing the rejected text with the saved setting means the box never keeps a
                // path that failed validation.
                this.SetPathFromSettings();
                return false;
            }

            this.settingsService.SetSetting("InstallationFolder", localPath);
            return true;
        }

        public override string Title
        {
            get
            {
                return Redistributable.BA.Properties.Resources.DestinationPageTitle;
            }
        }

        public override string Subtitle
        {
            get
            {
                return Redistributable.BA.Properties.Resources.DestinationPageSubtitle;
            }
        }

        public override string NextButtonText
        {
            get
            {
                // The leading ampersand turns the first letter of the text into the button's
                // keyboard mnemonic.
                return "&" + Model.Properties.Resources.Install;
            }
        }

        public override bool NextRequiresElevation
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// A path is valid when it is non-empty, rooted, on a ready drive and accepted by
        /// GetFullPath, and any exception counts as invalid. Example: "E:\Pylon" has root "E:\", so
        /// DriveInfo("E") is checked, and a drive that is not ready fails. A root that starts with
        /// a backslash, as a network share does, makes DriveInfo throw.
        /// </summary>
        private bool ValidatePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            try
            {
                if (!Path.IsPathRooted(path))
                {
                    return false;
                }

                var driveInfo = new DriveInfo(Path.GetPathRoot(path).Substring(0, 1));
                if (!driveInfo.IsReady)
                {
                    return false;
                }

                // The result is discarded; the call is made only so that malformed paths throw
                // into the catch.
                Path.GetFullPath(path);
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
