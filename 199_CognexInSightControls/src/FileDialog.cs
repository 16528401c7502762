using System.ComponentModel;
using System.Windows.Forms;

using Cognex.Common;
using Cognex.Explorer;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// Control to allow access to the FileList controls
    /// </summary>
    public sealed class FileDialog : Dialog, ITabOrderProvider, IHaveLayoutConstraints
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileDialog"/> class.  
        /// Used by the Controls package, not to be used by applications.
        /// </summary>
        public FileDialog()
            : this(null, null, null, 32)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileDialog"/> class.  
        /// Used by the devices package, not to be used by applications.
        /// </summary>
        /// <param name="sensors">The current connected sensors</param>
        /// <param name="currentSensor">The current selected sensor</param>
        /// <param name="maxFileNameLength">Maximum Valid file name.</param>
        public FileDialog(ISolmetorDeviceEnumerator sensors, object currentSensor, int maxFileNameLength)
            : this(sensors, currentSensor, null, maxFileNameLength)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileDialog"/> class.  
        /// Used by the devices package, not to be used by applications.
        /// </summary>
        /// <param name="sensors">The current connected sensors</param>
        /// <param name="currentSensor">The current selected sensor</param>
        /// <param name="jobServerStartDir">The job server root directory</param>
        /// <param name="maxFileNameLength">Maximum Valid file name.</param>
        public FileDialog(ISolmetorDeviceEnumerator sensors, object currentSensor, IFileNode jobServerStartDir, int maxFileNameLength)
        {
            InitializeComponent();

            // The designer size becomes the smallest allowed size, so the user can only enlarge
            // the dialog.
            this.MinimumSize = this.Size;

            FileListViewInitializeParams fileListViewParams = new FileListViewInitializeParams();
            fileListViewParams.InitialSensor = currentSensor as ISolmetorDevice;
            fileListViewParams.JobServerStartDir = jobServerStartDir;
            fileListViewParams.MaxFileNameLength = maxFileNameLength;
            fileListViewParams.Mode = FileListViewMode.FileBrowser;
            fileListViewParams.Sensors = sensors;

            // Parameters are passed once at construction. The Set*Mode methods called later only
            // change the title, the button text and the selection mode.
            this.lstFiles.InitializeView(fileListViewParams);

            // Every close is routed through the list view. This handler sets the flag that lets
            // OnFormClosing allow the close.
            this.lstFiles.CloseRequested += new DialogResultEventHandler(this.lstFiles_CloseRequested);

            // This replaces the designer's fixed "Cancel" text with the localized string.
            this.lstFiles.CancelText = EditControls.FileDialogCancel;
        }

        /// <summary>
        /// Gets or sets the default view for the file list.
        /// </summary>
        public FileViewOption ViewOption
        {
            get
            {
                return this.lstFiles.ViewOption;
            }

            set
            {
                this.lstFiles.ViewOption = value;
            }
        }

        /// <summary>
        /// Gets the name of the file the user selected
        /// </summary>
        public string FileName
        {
            get
            {
                return this.lstFiles.FileName;
            }
        }

        /// <summary>
        /// Gets or sets the filter to control what files are shown in the list.  (Ex: Bitmaps|*.bmp;*.jpg)
        /// </summary>
        public string Filter
        {
            get
            {
                return this.lstFiles.Filter;
            }

            set
            {
                this.lstFiles.Filter = value;
            }
        }

        /// <summary>
        /// Gets or sets the initial folder on the device to start at.
        /// </summary>
        public string InitialDirectory
        {
            get
            {
                return this.lstFiles.InitialDirectory;
            }

            set
            {
                this.lstFiles.InitialDirectory = value;
            }
        }

        /// <summary>
        /// Determines whether the current location is on a job server.
        /// </summary>
        public bool IsCurrentNodeOnJobServer
        {
            get
            {
                return this.lstFiles.IsCurrentNodeOnJobServer;
            }
        }

        /// <summary>
        /// Gets the file names the user selected.
        /// </summary>
        /// <seealso cref="FileNamesForDisplay"/>>
        public string[] FileNames
        {
            get
            {
                return this.lstFiles.FileNames;
            }
        }

        /// <summary>
        /// Gets the file names in a form suitable for display to a user.
        /// </summary>
        public string[] FileNamesForDisplay
        {
            get
            {
                return this.lstFiles.FileNamesForDisplay;
            }
        }

        /// <summary>
        /// Gets the file objects the user selected.
        /// </summary>
        public IFileNode[] FileNodes
        {
            get
            {
                return this.lstFiles.FileNodes;
            }
        }

        /// <summary>
        /// Gets or sets whether the encryption options should be visible or not.
        /// </summary>
        public bool ShowJobEncryption
        {
            get
            {
                return this.lstFiles.ShowJobEncryption;
            }

            set
            {
                this.lstFiles.ShowJobEncryption = value;
            }
        }

        /// <summary>
        /// Gets or sets the job encryption.
        /// </summary>
        public Cognex.InSight.Internal.SolmetorInSightJobEncryption JobEncryption
        {
            get
            {
                return this.lstFiles.JobEncryption;
            }

            set
            {
                this.lstFiles.JobEncryption = value;
            }
        }

        /// <summary>
        /// Sets the text to be entered into the filename edit box.
        /// </summary>
        /// <param name="name">The text to be entered into the filename edit box</param>
        public void SetFileName(string name)
        {
            this.lstFiles.SetFileName(name);
        }

        /// <summary>
        /// Opens the FileDialog for the user select a file to be opened.  This version is called internally.
        /// </summary>
        /// <param name="sensorName">The current sensors name</param>
        public void OpenFile(string sensorName)
        {
            this.SetOpenFileMode(sensorName);
            // The dialog result is discarded here. Callers read FileName or FileNames and
            // DialogResult afterwards.
            this.ShowDialog();
        }

        /// <summary>
        /// Sets the FileDialog for the user to select files to be opened. This version is called internally.
        /// </summary>
        /// <param name="sensorName">The current sensors name</param>
        public void SetOpenFileMode(string sensorName)
        {
            this.Text = string.Format(EditControls.FileDialog_OpenTitle, sensorName);
            this.lstFiles.OpenText = EditControls.FileDialog_OpenButton;
            // The two flags are (multi-select, open mode). This call means one file, opened.
            this.lstFiles.UpdateSelectionMode(false, true);
        }

        /// <summary>
        /// Opens the FileDialog for the user select multiple files.  This version is called internally.
        /// </summary>
        /// <param name="sensorName">The current sensors name</param>
        /// <returns>
        /// Result of the dialog
        /// </returns>
        public DialogResult SelectMultipleFiles(string sensorName)
        {
            this.SetMultiSelectFileMode(sensorName);
            return this.ShowDialog();
        }

        /// <summary>
        /// Sets the FileDialog for the user select multiple files.  This version is called internally.
        /// </summary>
        /// <param name="sensorName">The current sensors name</param>
        public void SetMultiSelectFileMode(string sensorName)
        {
            this.Text = string.Format(EditControls.FileDialog_SelectTitle, sensorName);
            this.lstFiles.OpenText = EditControls.FileDialog_SelectButton;
            // This means multiple files, opened.
            this.lstFiles.UpdateSelectionMode(true, true);
        }

        /// <summary>
        /// Shows the FileDialog for the user to provide a filename to save something as.  This version is called internally.
        /// </summary>
        /// <param name="sensorName">The sensor name</param>
        public void SaveFile(string sensorName)
        {
            this.SetSaveFileMode(sensorName);
            this.ShowDialog();
        }

        /// <summary>
        /// Sets the FileDialog for the user to provide a filename to save something as.  This version is called internally.
        /// </summary>
        /// <param name="sensorName">The current sensors name</param>
        public void SetSaveFileMode(string sensorName)
        {
            this.Text = string.Format(EditControls.FileDialog_SaveAsTitle, sensorName);
            this.lstFiles.OpenText = EditControls.FileDialog_SaveButton;
            // This means one file, saved rather than opened.
            this.lstFiles.UpdateSelectionMode(false, false);
        }

        /// <summary>
        /// Processes command keys to allow hotkeys to be processed
        /// </summary>
        /// <param name="msg">The window message</param>
        /// <param name="keyData">The key that was pressed</param>
        /// <returns>Is the key was processed here</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Check to see if the list processed the key
            if (this.lstFiles.ProcessCommandKey(keyData))
            {
                // The list gets the first chance at command keys, so its shortcuts take precedence
                // over the form's own.
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Informs the base class that does not know about our form to close by calling 
        /// PerformCancel on the underlying control.  We can not do that because PerformCancel
        /// will cause a close to occur which unhappily occurs during the closing of the
        /// form which messes up current thread invokes.
        /// </summary>
        /// <param name="e">used to cancel the form close.</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Need to cancel the call of the form so that we do not lose focus.
            if (!this.mCloseRequested)
            {
                // A close that did not come from the list, such as the title bar close or Escape,
                // is turned into a cancel on the list. The list then raises CloseRequested, and
                // that handler performs the real close.
                this.lstFiles.PerformCancel();
                // The first close attempt is always cancelled unless the list requested it.
                // Without this, the form would close before the list had processed its cancel.
                e.Cancel = true;
            }
            else
            {
                this.mCloseRequested = false;
            }

            base.OnFormClosing(e);
        }

        /// <inheritdoc/>
        protected override SpecificDialogOptions GetDialogOptions()
        {
            // The file list supplies its own Open and Cancel buttons, so the standard button panel
            // is left out.
            return new SpecificDialogOptions { ExcludeOkayCancelPanel = true };
        }

        /// <summary>
        /// Returns the children controls of the specified control in the order in which they should be tabbed.
        /// </summary>
        /// <param name="parentControl">
        /// The parent of the controls to be ordered.
        /// </param>
        /// <returns>
        /// An array of controls indicating the order of the controls.
        /// 
        /// If the array is empty, there is no prescribed order.
        /// If null, the default ordering from the control is used.
        /// </returns>
        Control[] ITabOrderProvider.GetChildrenInTabOrder(Control parentControl)
        {
            // Use defaults
            return null;
        }

        /// <inheritdoc /> 
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Buttons size to fit their localized text.
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }

        /// <summary>
        /// Handles the when the file list control wants the dialog to close
        /// </summary>
        /// <param name="sender">Who sent the message</param>
        /// <param name="e">Holds the result to return</param>
        private void lstFiles_CloseRequested(object sender, DialogResultEventArgs e)
        {
            // The flag must be set before Close so that OnFormClosing lets this close proceed
            // instead of cancelling it again.
            this.mCloseRequested = true;
            // Setting DialogResult on a modal form already closes it. The explicit Close call
            // covers the case where the form is shown modelessly.
            this.DialogResult = e.Result;
            this.Close();
        }

        /// <summary>
        /// Handles when HelpRequested is triggered
        /// </summary>
        /// <param name="sender">who sent the event.</param>
        /// <param name="hlpevent">help arguments.</param>
        private void FileDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, EditControls.FileDialogHelpTopic);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Non-Generated Code
        /// <summary>
        /// Keeps track of whether the close was requested by the form or the list view.
        /// </summary>
        private bool mCloseRequested;
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Required method for Designer support - do not modify the contents
        ///  of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileDialog));
            this.lstFiles = new FileListView();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lstFiles
            // 
            this.lstFiles.CancelEnabled = true;
            this.lstFiles.CancelText = "Cancel";
            resources.ApplyResources(this.lstFiles, "lstFiles");
            this.lstFiles.JobEncryption = Cognex.InSight.Internal.SolmetorInSightJobEncryption.None;
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.OpenEnabled = true;
            this.lstFiles.OpenText = "Open";
            this.lstFiles.ShowJobEncryption = false;
            // 
            // FileDialog
            // 
            this.AcceptButton = this.lstFiles.OpenButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.lstFiles.CancelButton;
            this.Controls.Add(this.lstFiles);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileDialog";
            // 
            // 
            // 
            this.RootElement.AccessibleDescription = resources.GetString("FileDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("FileDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("FileDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("FileDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("FileDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("FileDialog.RootElement.Margin")));
            this.RootElement.Text = resources.GetString("FileDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("FileDialog.RootElement.TextOrientation")));
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FileDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The list of files shown in the dialog.
        /// </summary>
        private FileListView lstFiles;
    }
}
