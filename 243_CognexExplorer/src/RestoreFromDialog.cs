/*
 * Shows a restore dialog in which the user picks one sensor and a source to restore from: either
 * the sensor's SD card option or a backup set found under a chosen folder. The constructor builds
 * the grid and fills the recent-folders dropdown. OnLoad then binds mItems to the grid and scans
 * the default directory. Any change to the folder text rebuilds mItems from the backup.dat XML in
 * each subdirectory, and sensor or radio button changes recompute which options and the restore
 * button are enabled. After an OK close, callers read the selection properties and
 * RecentlyUsedBackupDirectories, while mLookup keeps the SD card choice per sensor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Cognex.Controls.DataBinding;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    /// <summary>
    /// A dialog used to perform restoration from backup.
    ///
    /// This is derived from "Dialog", which is a common form base class.
    /// </summary>
    public class RestoreFromDialog : Dialog, IHaveLayoutConstraints
    {
        // Items bound to the mLstSensorList grid view.
        private readonly BindingList<RestoreFromItem> mItems = new BindingList<RestoreFromItem>();

        // Centralized preferences for UseSDCard
        private readonly RestoreFromDialogOptionsLookup mLookup = new RestoreFromDialogOptionsLookup();

        // Manages binding columns in the mLstSensorList gridview to the underlying items.
        private GridViewModelBinder<RestoreFromItem> mBackupSourceBinder;

        // Textbox columns in the mLstSensorList gridview
        private GridViewTextBoxColumn mColBackupSourceFolder;
        /// <summary>
        /// Both column fields are assigned through the out parameters of BindColumn in
        /// InitializeGrid.
        /// </summary>
        private GridViewTextBoxColumn mColBackupSourceDate;

        // Contains the valid backup directories detected under the number backup path.
        private string[] mBackupDirs;

        // Default directory is the predefined "My Documents" directory. 
        private readonly string mDefaultDirectory;
		
        // List of most recenty used backup directories. Max 10 entries.
        private readonly BackupRestoreMruFolders mMRUdirectories;

        /// <summary>
        /// These are designer-created controls; imageList and errorProvider1 are created with
        /// components as their container, so disposing components in Dispose disposes them too.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.Label lblSensors;
        private Cognex.InSight.Controls.UI.Label lblDirectories;
        private Cognex.InSight.Controls.UI.Button btnRestoreFrom;
        private Cognex.InSight.Controls.UI.Button btnCancel;
        private SensorSelectControl sensorList;
        private System.Windows.Forms.ImageList imageList;
        private Cognex.InSight.Controls.UI.DropDownList comboBackupLocation;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private Cognex.InSight.Controls.UI.ErrorProvider errorProvider1;
        private Cognex.InSight.Controls.UI.Button btnBrowse;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadSplitContainer radSplitContainer1;
        private Telerik.WinControls.UI.SplitPanel splitPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Telerik.WinControls.UI.SplitPanel splitPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private Cognex.InSight.Controls.UI.NamedItemGridView gridDirectories;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private Cognex.InSight.Controls.UI.RadioButton optSDCard;
        private Cognex.InSight.Controls.UI.RadioButton optBackupSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="RestoreFromDialog"/> class.
        /// </summary>
        public RestoreFromDialog(ISolmetorDeviceEnumerator[] sensorEnumerators, string baseDirectory, List<string> backupFolderList)
        {
            // InitializeComponent must run first, because InitializeGrid and the lines below use
            // controls it creates, such as gridDirectories, sensorList and imageList.
            InitializeComponent();
            InitializeGrid();            
            // Replaces the designer icon with the 16x16 icon built by CreateErrorProviderIcon.
            errorProvider1.Icon = CreateErrorProviderIcon();

            // Configure the sensor list
            mDefaultDirectory = baseDirectory;
            // The filter hides every sensor that does not allow the Restore action, so only
            // restorable sensors can be selected.
            sensorList.Filter = IsSensorVisible;
            sensorList.DeviceEnumerators = sensorEnumerators;

            // Fill in the icon sources for the grids
            if (ExplorerImageList.IsAlphaAllowed)
            {
                imageList.ColorDepth = ColorDepth.Depth32Bit; // supports alpha
            }
            else
            {
                // Without alpha support the image list uses 24-bit color, and magenta pixels are
                // drawn as transparent.
                imageList.ColorDepth = ColorDepth.Depth24Bit;
                imageList.TransparentColor = Color.Magenta;
            }

            // This folder icon becomes image index 0, which is the ImageIndex that
            // PopulateBackupDirectoryList gives every RestoreFromItem.
            ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(ExplorerIcons.FolderClosed, largeIcon: false, inSightStyleIcon: true), imageList, "FolderClosed");
            // Set up the most recently used list of folders. Start with the user provided list,
            // removing any items that are no longer valid folders. Also always add the default directory.
            mMRUdirectories = new BackupRestoreMruFolders(backupFolderList.Where(Directory.Exists), 10);
            // Pushing the default directory after the filtered list keeps it among the entries
            // even when backupFolderList is empty or every folder in it has disappeared.
            mMRUdirectories.Push(mDefaultDirectory);

            // The dropdown starts out showing the default directory, which matches the directory
            // that OnLoad scans.
            PopulateMRUBackupDirectoryCombo(mDefaultDirectory);
        }

        /// <summary>
        /// For use by the visual studio designer only.
        /// </summary>
        static private object CreateTestInstance()
        {
            // Builds an instance with no device enumerators, the current directory as the base and
            // an empty recent-folders list.
            return new RestoreFromDialog(new ISolmetorDeviceEnumerator[0], Environment.CurrentDirectory, new List<string>());
        }

        /// <summary>
        /// Initializes the backup source grid.
        /// </summary>
        private void InitializeGrid()
        {
            // Setting this up in code instead of the designer because of visual studio's lack of ability to localize column contents.

            // Creating a binder that specifies the mapping from columns to individual property values for RestoreFromItem.
            mBackupSourceBinder = new GridViewModelBinder<RestoreFromItem>(gridDirectories, Resources.Explorer.ResourceManager);
            // BindColumn maps each RestoreFromItem property to a grid column and hands the created
            // column back through the out parameter.
            mBackupSourceBinder.BindColumn(m => m.DirectoryName, out mColBackupSourceFolder);
            mBackupSourceBinder.BindColumn(m => m.BackupDate, out mColBackupSourceDate);
            gridDirectories.SetPropertiesToList(false);
            gridDirectories.UseSmallStyleGridView();
            gridDirectories.ShowColumnHeaders = true;
        }

        /// <summary>
        /// The chosen sensor-specific backup source dir that results from this dialog.
        /// </summary>
        public BackupRestoreItem SelectedItem
        {
            get
            {
                // SelectedSensors is read on every get, so the result always reflects the current
                // selection in sensorList.
                ISolmetorDevice[] sensorFiles = sensorList.SelectedSensors;
                ISolmetorDevice sensorFile = sensorFiles.Length == 1 ? sensorFiles[0] : null;

                if (sensorFile == null)
                {
                    // Exactly one sensor needed.
                    return null;
                }
                // mLookup is passed along with the device, so the returned item is built from the
                // same per-sensor options that the SD card radio button writes.
                return BackupRestoreItem.From(sensorFile, mLookup);
            }
        }
        
        /// <summary>
        /// Gets backup set directory of source data, e.g. "User-selected path"\[<sensor-name>. Null if not selected.
        /// </summary>
        public string SelectedBackupDirectory
        {
            get
            {
                RestoreFromItem selectedItem = null;

                // The SD card check comes first, so any grid selection is ignored while that
                // option is checked.
                if (optSDCard.Checked)
                {
                    // Callers receive this fixed marker instead of a path and must treat it
                    // separately from a directory.
                    return "SDCARD"; // special case of microSD within file open dialog
                }

                // Only the first selected row counts; the result is null when the grid is empty or
                // has no selection.
                GridViewRowInfo row = gridDirectories.SelectedRows.FirstOrDefault();
                if (row != null)
                {
                    selectedItem = row.DataBoundItem as RestoreFromItem;
                }

                if (selectedItem == null)
                {
                    return null;
                }

                // This is the full subdirectory path, not the folder shown in the dropdown.
                return selectedItem.BackupDirectory;
            }
        }

        /// <summary>
        /// Gets value whether currently selected restore item was FENVAVEL backup
        /// </summary>
        public bool IsBackupFenvavel
        {
            get
            {
                GridViewRowInfo row = gridDirectories.SelectedRows.FirstOrDefault();
                if (row == null)
                {
                    // With no selected row the backup is reported as not FENVAVEL.
                    return false;
                }
                
                RestoreFromItem selectedItem = row.DataBoundItem as RestoreFromItem;
                if (selectedItem == null)
                {
                    return false;
                }

                // A backup counts as FENVAVEL only when its FenvavelMode text equals FenvavelName exactly. An
                // empty or missing FenvavelMode gives false.
                return (selectedItem.FenvavelMode == SolmetorFenvavelSettingsManager.FenvavelName);
            }
        }

        /// <summary>
        /// Gets the FENVAVEL server of the currently selected restore item
        /// </summary>
        public string FenvavelServerOfBackup
        {
            get
            {
                GridViewRowInfo row = gridDirectories.SelectedRows.FirstOrDefault();
                if (row == null)
                {
                    // Returns an empty string rather than null when nothing is selected.
                    return string.Empty;
                }
                
                RestoreFromItem selectedItem = row.DataBoundItem as RestoreFromItem;
                if (selectedItem == null)
                {
                    return string.Empty;
                }

                // For items built by PopulateBackupDirectoryList this is never null, because a
                // missing FenvavelServer element is stored as an empty string.
                return selectedItem.FenvavelPrimaryServer;
            }
        }

        /// <summary>
        /// Returns the Name element read from the selected backup's backup.dat, or an empty string
        /// when no row is selected.
        /// </summary>
        public string SensorNameOfBackup
        {
            get
            {
                GridViewRowInfo row = gridDirectories.SelectedRows.FirstOrDefault();
                if (row == null)
                {
                    return string.Empty;
                }
                
                RestoreFromItem selectedItem = row.DataBoundItem as RestoreFromItem;
                if (selectedItem == null)
                {
                    return string.Empty;
                }

                return selectedItem.SensorName;
            }
        }
        
        /// <summary>
        /// Gets an array of backup paths that the user has recently used in this dialog. May include past sensor-specific directories.
        /// </summary>
        public string[] RecentlyUsedBackupDirectories
        {
            get
            {
                // Returns a snapshot array, so later pushes do not change what a caller already
                // holds.
                return mMRUdirectories.ToArray();
            }
        } 

        /// <summary>
        /// Returns an error provider icon
        /// </summary>
        /// <returns>
        /// error provider icon
        /// </returns>
        private Icon CreateErrorProviderIcon()
        {
            // This bit of silliness was required with VS2010 because the icon was using
            // color depths not supported by the error provider.
            using (Bitmap warningBitmap = SystemIcons.Warning.ToBitmap())
            using (Bitmap bitmap = new Bitmap(warningBitmap, new Size(16, 16))) // Icon width,height
            {
                // GetHicon creates an unmanaged icon handle, and Icon.FromHandle does not take
                // ownership of it, so the finally block destroys the handle itself.
                IntPtr hIcon = bitmap.GetHicon();
                try
                {
                    using (Icon tempIcon = Icon.FromHandle(hIcon))
                    {
                        // The clone is independent of hIcon, so it stays valid after DestroyIcon
                        // runs and after tempIcon is disposed.
                        Icon icon = (Icon)tempIcon.Clone();
                        return icon;
                    }
                }
                finally
                {
                    Win32.SafeNativeMethods.DestroyIcon(hIcon);
                }
            }
        }

        /// <summary>
        /// Predicate used as sensorList.Filter; it passes only sensors on which Restore is allowed.
        /// </summary>
        private static bool IsSensorVisible(ISolmetorDevice sensor)
        {
            return sensor.IsAllowed(SolmetorDeviceExplorerAction.Restore);
        } 
        
        private void UpdateBackupLocationOptions()
        {
            // sensorList is designed with MultiSelect set to false; if more than one sensor were
            // selected, SingleOrDefault would throw.
            ISolmetorDevice sensor = sensorList.SelectedSensors.SingleOrDefault();
            if (sensor == null)
            {
                // Never seen on install-based systems, seems to be happening at random online.
                // It seems innocuous during save cancels, when all the sensors are de-selected.
                optSDCard.Enabled = false;
                // With no sensor, both radio buttons and the folder-and-grid panel are disabled,
                // which also keeps the restore button off.
                optBackupSet.Enabled = false;
                tableLayoutPanel3.Enabled = false;
                return;
            }

            optBackupSet.Enabled = true;
            tableLayoutPanel3.Enabled = true;
            if (sensor.IsLocalStorageSupported)
            {
                optSDCard.Enabled = true;
                // Restores the SD card choice remembered for this sensor from an earlier
                // optSDCard_CheckedChanged.
                bool restoreFromSDCard = mLookup[sensor].UseSDCard;
                optSDCard.Checked = restoreFromSDCard;
                if (restoreFromSDCard == false)
                {
                    // Unchecking optSDCard alone leaves neither radio button checked, so the
                    // backup set option is checked explicitly.
                    optBackupSet.Checked = true;
                }
            }
            else
            {
                // Sensors without local storage are forced onto the backup set source, with the SD
                // card option unchecked and disabled.
                optSDCard.Checked = false;
                optSDCard.Enabled = false;
                optBackupSet.Checked = true;
            }
            // Radio buttons will be updated after this
            // so we don't need to call UpdateRestoreFromEnabled here.
        }

        
        private void UpdateRestoreFromEnabled()
        {
            // Enable restore-from button precisely when:
            // a) sensor is validly selected AND
            // b) choice of source is one of the following:
            //    (i) sdcard is chosen/enabled radio button
            //    (ii) files in backup path were enumerated, one was chosen
            btnRestoreFrom.Enabled =
                (sensorList.SelectedSensors.Length == 1) &&
                ((optBackupSet.Checked && gridDirectories.SelectedRows.Count == 1) || (optSDCard.Checked && (optSDCard.Enabled == true)));
        }

        /// <summary>
        /// Populates the recently used directories dropdown.
        /// </summary>
        private void PopulateMRUBackupDirectoryCombo(string initialSelection)
        {
            // Clears the old entries first, so calling this again rebuilds the list rather than
            // appending to it.
            comboBackupLocation.Items.SafeClear();
            // Add each directory in list to combo-box
            foreach (string mru in mMRUdirectories)
            {
                // Entries appear in the order in which mMRUdirectories enumerates them.
                comboBackupLocation.Items.Add(mru);
            }
            // Setting the Text property directly updates the combo-box's displayed text
            if (!string.IsNullOrEmpty(initialSelection))
            {
                // A null or empty selection leaves the displayed text unchanged.
                comboBackupLocation.Text = initialSelection;
            }
        }

        /// <summary>
        /// Populates the backup set list below 
        /// </summary>
        private void PopulateBackupDirectoryList(string directory)
        {
            // DeferRefresh holds grid redraws until the using block ends, so clearing and
            // refilling mItems repaints once.
            using (gridDirectories.DeferRefresh())
            {
                // Clearing first means an invalid path or a failed search leaves an empty grid
                // rather than stale rows.
                mItems.Clear();

                // Valid directory is one that has a backup.dat file underneath it.
                string error = string.Empty;
                // Whatever message ValidateBackupPath leaves in error is shown beside the dropdown
                // by the SetError call below.
                if (BackupRestoreHelpers.ValidateBackupPath(directory, ref error, false) == true)
                {
                    // Try to perform directory search
                    try
                    {
                        mBackupDirs = BackupRestoreHelpers.GetBackupDirectories(directory);
                    }
                    catch (Exception) // If directory search failed:
                    {
                        // Any exception from the directory search is swallowed here and results in
                        // an empty list.
                        mBackupDirs = new string[] {}; // abandon search, show empty dir list
                    }
                }
                else
                {
                    mBackupDirs = new string[] {}; // backup dir does not exist, show empty dir list
                }
                errorProvider1.SetError(comboBackupLocation, error);

                // A subdirectory becomes a row only when its backup.dat exists and parses as XML;
                // otherwise it is skipped silently.
                foreach (string subdir in mBackupDirs)
                {
                    string fenvavelMode = string.Empty;
                    string fenvavelServer = string.Empty;
                    string dateMaterial = string.Empty;
                    string backupName = string.Empty;
                    
                    string backupFile = Path.Combine(subdir, "backup.dat");
                    if (File.Exists(backupFile))
                    {
                        try
                        {
                            string contents = File.ReadAllText(backupFile);
                            XElement backupRoot;
                            // A DTD in the file makes the reader throw, which the catch below
                            // turns into a skipped entry; with a null resolver no external
                            // references are fetched.
                            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                            using (XmlReader reader = XmlReader.Create(new StringReader(contents), settings))
                            {
                                backupRoot = XElement.Load(reader);
                            }
                            
                            // Missing elements become empty strings; for example, a backup.dat
                            // holding only a Name element gives that SensorName, with empty date
                            // and FENVAVEL fields, so IsBackupFenvavel is false.
                            backupName = backupRoot.Element("Name")?.Value ?? string.Empty;
                            
                            fenvavelMode = backupRoot.Element("FenvavelMode")?.Value ?? string.Empty;
                            fenvavelServer = backupRoot.Element("FenvavelServer")?.Value ?? string.Empty;
                            dateMaterial = backupRoot.Element("DateAndTime")?.Value ?? string.Empty;
                            
                            // DirectoryName is the last path segment; for example, a subdir of
                            // C:\Backups\Set1 is shown as Set1.
                            mItems.Add(new RestoreFromItem
                                {
                                    BackupDate = dateMaterial,
                                    BackupDirectory = subdir,
                                    ImageIndex = 0,
                                    SensorName = backupName,
                                    DirectoryName = Path.GetFileName(subdir),
                                    FenvavelMode = fenvavelMode,
                                    FenvavelPrimaryServer = fenvavelServer
                                }
                            );
                        }
                        catch (Exception)
                        {
                            // don't display the file, backup.dat is corrupted
                        }
                    }
                }
            }
            // Runs after the refresh scope ends, because rebuilding mItems can clear the grid
            // selection that the button state depends on.
            UpdateRestoreFromEnabled();
        }
        protected override void OnLoad(EventArgs e)
        {
            // Binding and the first scan happen on load, after the constructor has configured the
            // grid and the dropdown.
            base.OnLoad(e);

            // Setting the data source to the BindingList lets every Clear and Add in
            // PopulateBackupDirectoryList update the grid.
            gridDirectories.DataSource = mItems;
            PopulateBackupDirectoryList(mDefaultDirectory);

            // Sets the radio buttons for any sensor already selected; with none selected it
            // disables them and the folder panel.
            UpdateBackupLocationOptions();
        }

        /// <summary>
        /// Only the DirectoryName column gets an icon; other cells and rows without a
        /// RestoreFromItem keep their default look.
        /// </summary>
        private void gridDirectories_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Supply magenta-colored file or folder icon to the left of the folder cells.
            if (e.Column.FieldName == "DirectoryName")
            {
                RestoreFromItem item = e.Row.DataBoundItem as RestoreFromItem;
                if (item != null)
                {
                    e.CellElement.TextImageRelation = TextImageRelation.ImageBeforeText;
                    e.CellElement.ImageAlignment = ContentAlignment.MiddleLeft;
                    // ImageIndex selects from imageList, where index 0 is the FolderClosed icon
                    // added in the constructor.
                    e.CellElement.Image = imageList.Images[item.ImageIndex];
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives btnCancel a Cancel DialogResult, so callers see Cancel here.
            this.Close();
        }

        private void btnRestoreFrom_Click(object sender, EventArgs e)
        {
            // for backup path, first record the user's backup set location in MRU list, if backup set used
            if (optBackupSet.Checked == true)
            {
                // The button is enabled in backup set mode only with one row selected, so this
                // pushes that set's full subdirectory path, not the folder shown in the dropdown.
                mMRUdirectories.Push(SelectedBackupDirectory);
            }
            // User has selected backup set folder and has clicked OK
            // Listbox code should have updated the SelectedBackupDirectory property to match the final target
            this.DialogResult = DialogResult.OK;
            // DialogResult is set before Close so the caller receives OK.
            this.Close();
        }
        private void sensorList_SelectedSensorsChanged(object sender, EventArgs e)
        {
            // Options are updated first because they can change the radio state, and the button
            // check depends on it.
            UpdateBackupLocationOptions();
            UpdateRestoreFromEnabled();
        }

        /// <summary>
        /// Wired to gridDirectories.SelectionChanged in InitializeComponent.
        /// </summary>
        private void lstDirectories_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateRestoreFromEnabled();
        }

        private void RestoreFromDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the help topic for this dialog when the user requests help.
            SolmetorHelpProvider.ShowHelp(hlpevent, Resources.Explorer.RestoreFromDialogHelpTopic);
        }

        protected override SpecificDialogOptions GetDialogOptions()
        {
            // The dialog uses its own Restore and Cancel buttons in tableLayoutPanel5 instead of
            // the base class's OK/Cancel panel.
            return SpecificDialogOptions.NoOkayCancelPanel;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The folder browser opens at whatever path the dropdown currently shows.
            folderBrowserDialog1.SelectedPath = comboBackupLocation.Text;
            if (DialogResult.OK == folderBrowserDialog1.ShowDialog())
            {
                comboBackupLocation.Text = folderBrowserDialog1.SelectedPath;
                PopulateBackupDirectoryList(folderBrowserDialog1.SelectedPath);
            }
        }

        /// <summary>
        /// Rescans on each text change, whether typed, chosen from the list or set in code, so
        /// every intermediate typed path is validated and searched.
        /// </summary>
        private void comboBackupLocation_TextChanged(object sender, EventArgs e)
        {
            PopulateBackupDirectoryList(comboBackupLocation.Text);
        }
        
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Asks the layout to autosize the dialog's buttons.
            return new LayoutConstraints()
            {
                // Force equal widths. It improves appearance when the right panel has extra space.
                ButtonsShouldAutosize = true,
            };
        }

        private void optSDCard_CheckedChanged(object sender, EventArgs e)
        {
            // The folder dropdown and grid stay usable only when the backup set option is enabled
            // and the SD card option is not checked.
            tableLayoutPanel3.Enabled = optBackupSet.Enabled && !optSDCard.Checked;

            ISolmetorDevice sensor = sensorList.SelectedSensors.SingleOrDefault();
            if (sensor != null)
            {
                // Saves the choice per sensor, so UpdateBackupLocationOptions can restore it the
                // next time that sensor is selected.
                mLookup[sensor].UseSDCard = optSDCard.Checked;
            }
            UpdateRestoreFromEnabled();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks formatting and drops the data source before disposal, so the grid stops
                // reading mItems.
                gridDirectories.CellFormatting -= gridDirectories_CellFormatting;
                gridDirectories.DataSource = null;
                if (folderBrowserDialog1 != null)
                {
                    folderBrowserDialog1.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-generated setup: creates the controls, applies localized resources, nests the
        /// layout panels and wires the event handlers that the methods above rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreFromDialog));
            this.lblSensors = new Cognex.InSight.Controls.UI.Label();
            this.lblDirectories = new Cognex.InSight.Controls.UI.Label();
            this.sensorList = new SensorSelectControl();
            this.btnRestoreFrom = new Cognex.InSight.Controls.UI.Button();
            this.btnCancel = new Cognex.InSight.Controls.UI.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.comboBackupLocation = new Cognex.InSight.Controls.UI.DropDownList();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.errorProvider1 = new Cognex.InSight.Controls.UI.ErrorProvider(this.components);
            this.btnBrowse = new Cognex.InSight.Controls.UI.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radSplitContainer1 = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel1 = new Telerik.WinControls.UI.SplitPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.splitPanel2 = new Telerik.WinControls.UI.SplitPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.gridDirectories = new Cognex.InSight.Controls.UI.NamedItemGridView();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.optSDCard = new Cognex.InSight.Controls.UI.RadioButton();
            this.optBackupSet = new Cognex.InSight.Controls.UI.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDirectories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRestoreFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBackupLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).BeginInit();
            this.radSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).BeginInit();
            this.splitPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).BeginInit();
            this.splitPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDirectories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDirectories.MasterTemplate)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optSDCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optBackupSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSensors
            // 
            resources.ApplyResources(this.lblSensors, "lblSensors");
            this.lblSensors.BackColor = System.Drawing.Color.Transparent;
            this.lblSensors.Name = "lblSensors";
            // 
            // lblDirectories
            // 
            resources.ApplyResources(this.lblDirectories, "lblDirectories");
            this.lblDirectories.BackColor = System.Drawing.Color.Transparent;
            this.lblDirectories.Name = "lblDirectories";
            // 
            // sensorList
            // 
            resources.ApplyResources(this.sensorList, "sensorList");
            this.sensorList.MultiSelect = false;
            this.sensorList.Name = "sensorList";
            this.sensorList.SelectedSensorsChanged += new System.EventHandler(this.sensorList_SelectedSensorsChanged);
            // 
            // btnRestoreFrom
            // 
            resources.ApplyResources(this.btnRestoreFrom, "btnRestoreFrom");
            this.btnRestoreFrom.Name = "btnRestoreFrom";
            this.btnRestoreFrom.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRestoreFrom.Click += new System.EventHandler(this.btnRestoreFrom_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList, "imageList");
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // comboBackupLocation
            // 
            resources.ApplyResources(this.comboBackupLocation, "comboBackupLocation");
            this.comboBackupLocation.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.errorProvider1.SetIconPadding(this.comboBackupLocation, ((int)(resources.GetObject("comboBackupLocation.IconPadding"))));
            this.comboBackupLocation.MaxDropDownItems = 10;
            this.comboBackupLocation.Name = "comboBackupLocation";
            this.comboBackupLocation.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.comboBackupLocation.SelectedTextValue = null;
            this.comboBackupLocation.SuspendSelectionEvents = false;
            this.comboBackupLocation.TabStop = false;
            this.comboBackupLocation.TextChanged += new System.EventHandler(this.comboBackupLocation_TextChanged);
            // 
            // folderBrowserDialog1
            // 
            resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.radSplitContainer1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // radSplitContainer1
            // 
            this.radSplitContainer1.Controls.Add(this.splitPanel1);
            this.radSplitContainer1.Controls.Add(this.splitPanel2);
            resources.ApplyResources(this.radSplitContainer1, "radSplitContainer1");
            this.radSplitContainer1.Name = "radSplitContainer1";
            this.radSplitContainer1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.radSplitContainer1.SplitterWidth = 4;
            this.radSplitContainer1.TabStop = false;
            // 
            // splitPanel1
            // 
            this.splitPanel1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.splitPanel1, "splitPanel1");
            this.splitPanel1.Name = "splitPanel1";
            this.splitPanel1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel1.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.sensorList, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblSensors, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // splitPanel2
            // 
            this.splitPanel2.Controls.Add(this.tableLayoutPanel6);
            resources.ApplyResources(this.splitPanel2, "splitPanel2");
            this.splitPanel2.Name = "splitPanel2";
            this.splitPanel2.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel2.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.gridDirectories, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.comboBackupLocation, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnBrowse, 2, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // gridDirectories
            // 
            resources.ApplyResources(this.gridDirectories, "gridDirectories");
            this.gridDirectories.MasterTemplate.AllowCellContextMenu = false;
            this.gridDirectories.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gridDirectories.Name = "gridDirectories";
            this.gridDirectories.ShowNoDataText = false;
            this.gridDirectories.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gridDirectories_CellFormatting);
            this.gridDirectories.SelectionChanged += new System.EventHandler(this.lstDirectories_SelectedIndexChanged);
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.btnRestoreFrom, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnCancel, 2, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.lblDirectories, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel3, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.optSDCard, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.optBackupSet, 0, 2);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // optSDCard
            // 
            this.optSDCard.Checked = false;
            resources.ApplyResources(this.optSDCard, "optSDCard");
            this.optSDCard.Name = "optSDCard";
            this.optSDCard.CheckedChanged += new System.EventHandler(this.optSDCard_CheckedChanged);
            // 
            // optBackupSet
            // 
            this.optBackupSet.Checked = false;
            resources.ApplyResources(this.optBackupSet, "optBackupSet");
            this.optBackupSet.Name = "optBackupSet";
            // 
            // RestoreFromDialog
            // 
            this.AcceptButton = this.btnRestoreFrom;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RestoreFromDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RestoreFromDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.lblSensors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDirectories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRestoreFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBackupLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).EndInit();
            this.radSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).EndInit();
            this.splitPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).EndInit();
            this.splitPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDirectories.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDirectories)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optSDCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optBackupSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// A backup set entry shown in the directory grid.
        /// </summary>
        private class RestoreFromItem
        {
            /// <summary>
            /// Bound as a read-only grid column of width 164 by InitializeGrid.
            /// </summary>
            [GridViewProperty("NameColumn", ColumnWidth = 164, IsReadOnly = true)]
            public string DirectoryName { get; set; }

            /// <summary>
            /// Full path of the backup set subdirectory; this is what SelectedBackupDirectory
            /// returns.
            /// </summary>
            public string BackupDirectory { get; set; }

            /// <summary>
            /// Index into imageList, read by gridDirectories_CellFormatting;
            /// PopulateBackupDirectoryList always sets it to 0.
            /// </summary>
            public int ImageIndex { get; set; }

            /// <summary>
            /// Value of the Name element in backup.dat, or an empty string when that element is
            /// missing.
            /// </summary>
            public string SensorName { get; set; }

            /// <summary>
            /// Raw DateAndTime text from backup.dat, shown as is in a read-only column of width
            /// 150.
            /// </summary>
            [GridViewProperty("BackupDateColumn", ColumnWidth = 150, IsReadOnly = true)]
            public string BackupDate { get; set; }

            /// <summary>
            /// Value of the FenvavelServer element, returned by FenvavelServerOfBackup.
            /// </summary>
            public string FenvavelPrimaryServer { get; set; }

            /// <summary>
            /// Value of the FenvavelMode element, compared with FenvavelName by IsBackupFenvavel.
            /// </summary>
            public string FenvavelMode { get; set; }
        }
    }
}
