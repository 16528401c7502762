/*
 * Shows a settings screen for test-run logging and repair options, and edits a private settings
 * object built from the one passed in. The constructor loads the repair checkboxes and the count
 * list from that object. UpdateControls then decides which log controls are enabled and fills in
 * the name and location labels. The name editor and the location screen write straight into the
 * working settings and refresh the screen. The count choice and the repair checkboxes are written
 * back only in btnOk_Click, and callers read the result through Settings.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.PlugIn.TestRun.Properties;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.PlugIn.TestRun
{
    public class TelvarenTestRunOptionsScreen : TelvarenScreen
    {
        /// <summary>
        /// Working settings for this screen, returned by Settings. btnEditLocation_Click replaces
        /// the whole object, so other code must not keep a reference to it across that call.
        /// </summary>
        private TelvarenTestRunPlugInSettings _settings;

        /// <summary>
        /// Binds btnOk and btnCancel to this screen and receives btnOk_Click as its cancelable OK
        /// handler.
        /// </summary>
        private TelvarenOKCancelPresenter _closePresenter;
        private TelvarenGroupAlignmentPresenter _alignmentPresenter;

        public TelvarenTestRunOptionsScreen(TelvarenTestRunPlugInSettings settings, bool licensed)
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //
            // create presenters
            //
            _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel, new System.ComponentModel.CancelEventHandler(btnOk_Click), null, true);

            // LoadControlFromSettings must run before UpdateControls, because UpdateControls reads
            // optNumberToSave.Value, which is only meaningful once the option list has been
            // rebuilt and its selection set from these settings.
            _settings = new TelvarenTestRunPlugInSettings(settings);
            LoadControlFromSettings();
            UpdateControls();
            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpPanel, false);
            lblNotLicensed.Visible = !licensed;
        }

        /// <summary>
        /// The count choice and the repair checkboxes reach this object only when btnOk_Click runs.
        /// Before that, it holds the loaded values plus whatever the name and location editors
        /// stored.
        /// </summary>
        public TelvarenTestRunPlugInSettings Settings
        {
            get
            {
                return _settings;
            }
        }

        private void btnOk_Click(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // The list index maps through __NumToSaveChoices to a file count. For example,
                // index 3 gives 5, so SaveLog becomes Automatic with MaxNumberOfLogFiles 5. Index
                // 0 gives 0, which selects Never and leaves MaxNumberOfLogFiles as it was.
                int saveLogIndex = __NumToSaveChoices[optNumberToSave.Value];
                if (saveLogIndex == 0)
                {
                    _settings.SaveLog = TelvarenTestRunPlugInSettings.SaveLogTrigger.Never;
                }
                else
                {
                    _settings.SaveLog = TelvarenTestRunPlugInSettings.SaveLogTrigger.Automatic;
                    _settings.MaxNumberOfLogFiles = saveLogIndex;
                }

                _settings.AllowValueRepair = chkAllowValueRepair.Checked;
                _settings.AllowTestRepair = chkAllowTestRepair.Checked;
            }
            catch (Exception exc)
            {
                // An exception is only logged and e is not touched, so fields assigned before the
                // failure keep their new values.
                TelvarenApplication.LogCriticalException("btnOk_Click", exc);
            }
        }


        private void btnEditLogName_Click(object sender, EventArgs e)
        {
            try
            {
                // The edit service is looked up through this screen's own service provider
                // interface. If none is found, the click does nothing.
                ITelvarenEditService imageNameEditor = ((ITelvarenServiceProvider)this).GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
                if (imageNameEditor != null)
                {
                    // Both the starting text and the second value come from the current base file
                    // name, and LogName_Validator checks each entry before it can be accepted.
                    ITelvarenEditableString eStr = new TelvarenEditableString(null, _settings.SaveLogBaseFileName,
                        _settings.SaveLogBaseFileName, Strings.EnterFileNameForTestRunLogFile, -1, '\0',
                        LogName_Validator);

                    imageNameEditor.BeginEdit(eStr, TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, null,
                        result =>
                        {
                            // The callback refreshes the screen on any result, but only OK stores
                            // the edited text.
                            if (result == TelvarenDialogResult.OK)
                            {
                                _settings.SaveLogBaseFileName = eStr.GetValue().ToString();
                            }
                            UpdateControls();
                        });
                }
            }
            catch (Exception exc)
            {
                TelvarenApplication.LogCriticalException("btnEditLogName_Click", exc);
            }
        }

        /// <summary>
        /// Returns an error message for a rejected name, or null to accept it. It rejects "..",
        /// slashes, colons, '*', '?' and any invalid path character, so the name cannot leave the
        /// chosen folder or act as a wildcard.
        /// </summary>
        private string LogName_Validator(string location)
        {
            // A name such as run..1 or logs/run fails here, because each check matches the
            // characters anywhere in the string.
            if ((location.IndexOf("..") != -1) || (location.IndexOf("\\") != -1) || (location.IndexOf('/') != -1) || (location.IndexOf(':') != -1))
            {
                return Strings.ImageNameContainsInvalidChars;
            }

            if ((location.IndexOf('*') != -1) || (location.IndexOf('?') != -1))
            {
                return Strings.ImageNameContainsInvalidChars;
            }

            foreach (char c in Path.GetInvalidPathChars())
            {
                if (location.IndexOf(c) != -1)
                {
                    return Strings.ImageNameContainsInvalidChars;
                }
            }

            // Names of up to 255 characters pass. Longer ones get a different message from the
            // character checks above.
            if (location.Length > 255)
            {
                return Strings.ThisFeatureIsNotYetSupported;
            }

            return null;
        }

        private void btnEditLocation_Click(object sender, EventArgs e)
        {
            try
            {
                // The save screen starts from the current working settings. On OK, a new object
                // built from its result replaces _settings, so the name and location shown
                // afterwards come from that result.
                TelvarenTestRunSaveScreen saveImagesScreen = new TelvarenTestRunSaveScreen(_settings);
                ScreenContainer.ShowScreen(saveImagesScreen, (rslt) =>
                {
                    if (rslt == TelvarenDialogResult.OK)
                    {
                        _settings = new TelvarenTestRunPlugInSettings(saveImagesScreen.Settings);
                        UpdateControls();
                    }
                });
            }
            catch (Exception exc)
            {
                TelvarenApplication.LogCriticalException("btnEditLocation_Click", exc);
            }
        }

        /// <summary>
        /// Handler for optNumberToSave.ValueEdited, so every change of count re-runs the enable and
        /// OK rules.
        /// </summary>
        private void UpdateControls(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void UpdateControls()
        {
            try
            {
                int numberToSave = __NumToSaveChoices[optNumberToSave.Value];
                // With None selected, the name and location controls are disabled and OK is
                // allowed without a location.
                bool enable = numberToSave != 0;
                lblLogName.Enabled = txtLogName.Enabled = btnEditLogName.Enabled = enable;
                lblLogLocation.Enabled = txtLogLocation.Enabled = btnEditLocation.Enabled = enable;

                if (_settings.SaveLogToRemovableStorage)
                {
                    // The hardware service picks the label: removable-media wording when
                    // supported, otherwise USB drive wording.
                    string media = TelvarenPlatformServices.GetService<IHardwareService>().SupportsRemovableMedia()
                                       ? Strings.RemovableMedia
                                       : Strings.USBDrive;

                    // With a removable location of logs, the text becomes the media label, a
                    // colon, then logs. With an empty location, only the media label is shown.
                    txtLogLocation.Text = media + (string.IsNullOrEmpty(_settings.SaveLogRemovableLocation)
                                                            ? string.Empty
                                                            : ":" + _settings.SaveLogRemovableLocation);

                    btnOk.Enabled = true;
                }
                else
                {
                    txtLogLocation.Text = _settings.SaveLogNetworkLocation;
                    // For a network target with saving on, OK stays disabled until a location is
                    // set. The removable target always allows OK.
                    btnOk.Enabled = !enable || !string.IsNullOrEmpty(txtLogLocation.Text);
                }

                // The name label is refreshed even when disabled, so it always shows the stored
                // base file name.
                txtLogName.Text = _settings.SaveLogBaseFileName;
            }
            catch (Exception exc)
            {
                TelvarenApplication.LogCriticalException("UpdateControls", exc);
            }
        }

        /// <summary>
        /// Option list index equals the index in this array. 0 is shown as None and means no
        /// saving, -1 would be shown as All, and other values are file counts shown as numbers.
        /// </summary>
        private static int[] __NumToSaveChoices = {0, 1, 2, 5, 10, 20, 50, 100};
        private void LoadControlFromSettings()
        {
            chkAllowTestRepair.Checked = _settings.AllowTestRepair;
            chkAllowValueRepair.Checked = _settings.AllowValueRepair;

            int numChoices = __NumToSaveChoices.Length;
            // Stays -1 unless the array holds a -1 entry. The selection step below then falls back
            // to the last choice.
            int indexOfAll = -1;
            var options = new string[numChoices];
            for (int idx = 0; idx < numChoices; idx++)
            {
                int count = __NumToSaveChoices[idx];
                switch (count)
                {
                    case 0: options[idx] = Strings.None;
                        continue;
	                case -1: options[idx] = Strings.All; indexOfAll = idx;
	                    continue;
                    default: options[idx] = count.ToString();
	                    break;
                }
            }
            // Replaces the option list set by the designer, so the labels and their order always
            // follow __NumToSaveChoices.
            optNumberToSave.Options = options;

            int selectedIdx = 0;
            int maxNumberOfLogFiles = _settings.MaxNumberOfLogFiles;
            if (_settings.SaveLog == TelvarenTestRunPlugInSettings.SaveLogTrigger.Never)
            {
                selectedIdx = 0;
            }
            else if (maxNumberOfLogFiles == -1)
            {
                // An unlimited setting of -1 selects the All entry when one exists. Otherwise it
                // selects the last index, 7, shown as 100.
                selectedIdx = indexOfAll > 0 ? indexOfAll : numChoices - 1;
            }
            else
            {
                // Picks the largest choice not above the stored maximum. For a maximum of 7:
                // indexes 1, 2 and 3 (counts 1, 2 and 5) qualify, then 10 stops the loop, so index
                // 3 is chosen. A maximum of 0 stops at once and leaves None, and 500 ends at index
                // 7.
                for (int idx = 1; idx < numChoices; ++idx)
                {
                    int imageCount = __NumToSaveChoices[idx];
                    if (imageCount <= maxNumberOfLogFiles)
                        selectedIdx = idx;
                    else if (imageCount != -1)
                        break;
                }
            }
            optNumberToSave.Value = selectedIdx;
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenTestRunOptionsScreen));
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpPanel = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpAutoSave = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.optNumberToSave = new Cognex.Telvaren.Controls.TelvarenEditOptionListControl();
            this.txtLogLocation = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.txtLogName = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.lblLogLocation = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnEditLogName = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblLogName = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnEditLocation = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblNumberToSave = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpRepair = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkAllowTestRepair = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.chkAllowValueRepair = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.lblNotLicensed = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpPanel.SuspendLayout();
            this.grpAutoSave.SuspendLayout();
            this.grpRepair.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            //
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.HCenter)));
            // 
            // btnOk
            //
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.btnOk.TextDecoration.DropShadow = true;
            // 
            // btnCancel
            //
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.btnCancel.TextDecoration.DropShadow = true;
            // 
            // grpPanel
            // 
            resources.ApplyResources(this.grpPanel, "grpPanel");
            this.grpPanel.BackColor = System.Drawing.Color.Gray;
            this.grpPanel.Border.Margin = 0;
            this.grpPanel.Controls.Add(this.grpAutoSave);
            this.grpPanel.Controls.Add(this.grpRepair);
            this.grpPanel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.grpPanel.Name = "grpPanel";
            this.grpPanel.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Top | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            // 
            // grpAutoSave
            // 
            resources.ApplyResources(this.grpAutoSave, "grpAutoSave");
            this.grpAutoSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpAutoSave.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpAutoSave.Border.Margin = 0;
            this.grpAutoSave.Controls.Add(this.optNumberToSave);
            this.grpAutoSave.Controls.Add(this.txtLogLocation);
            this.grpAutoSave.Controls.Add(this.txtLogName);
            this.grpAutoSave.Controls.Add(this.lblLogLocation);
            this.grpAutoSave.Controls.Add(this.btnEditLogName);
            this.grpAutoSave.Controls.Add(this.lblLogName);
            this.grpAutoSave.Controls.Add(this.btnEditLocation);
            this.grpAutoSave.Controls.Add(this.lblNumberToSave);
            this.grpAutoSave.ForeColor = System.Drawing.Color.Black;
            this.grpAutoSave.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.grpAutoSave.Name = "grpAutoSave";
            this.grpAutoSave.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Top | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.grpAutoSave.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // optNumberToSave
            // 
            resources.ApplyResources(this.optNumberToSave, "optNumberToSave");
            this.optNumberToSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.optNumberToSave.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.optNumberToSave.Icon = null;
            this.optNumberToSave.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.optNumberToSave.Name = "optNumberToSave";
            this.optNumberToSave.Options = new string[] { "None", "All", "1", "2", "5", "10", "20", "50", "100" };
            this.optNumberToSave.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.HCenter)));
            this.optNumberToSave.TextDecoration.DropShadow = true;
            this.optNumberToSave.Value = 0;
            this.optNumberToSave.ValueEdited += new System.EventHandler(this.UpdateControls);
            // 
            // txtLogLocation
            // 
            resources.ApplyResources(this.txtLogLocation, "txtLogLocation");
            this.txtLogLocation.BackColor = System.Drawing.Color.LightGray;
            this.txtLogLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.txtLogLocation.Border.IndentSize = 2;
            this.txtLogLocation.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.txtLogLocation.Name = "txtLogLocation";
            this.txtLogLocation.Text = null;
            this.txtLogLocation.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.txtLogLocation.Click += new System.EventHandler(this.btnEditLocation_Click);
            // 
            // txtLogName
            // 
            resources.ApplyResources(this.txtLogName, "txtLogName");
            this.txtLogName.BackColor = System.Drawing.Color.LightGray;
            this.txtLogName.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.txtLogName.Border.IndentSize = 2;
            this.txtLogName.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.txtLogName.Name = "txtLogName";
            this.txtLogName.Text = null;
            this.txtLogName.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.txtLogName.Click += new System.EventHandler(this.btnEditLogName_Click);
            // 
            // lblLogLocation
            // 
            resources.ApplyResources(this.lblLogLocation, "lblLogLocation");
            this.lblLogLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblLogLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblLogLocation.Border.IndentSize = 0;
            this.lblLogLocation.Border.Margin = 0;
            this.lblLogLocation.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblLogLocation.Border.Size = 0;
            this.lblLogLocation.TelvarenImage = null;
            this.lblLogLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblLogLocation.Image = null;
            this.lblLogLocation.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.lblLogLocation.Name = "lblLogLocation";
            this.lblLogLocation.TabStop = false;
            this.lblLogLocation.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.lblLogLocation.TextDecoration.GlowSize = 0;
            // 
            // btnEditLogName
            // 
            resources.ApplyResources(this.btnEditLogName, "btnEditLogName");
            this.btnEditLogName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditLogName.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditLogName.DisabledImage = null;
            this.btnEditLogName.TelvarenDisabledImage = null;
            this.btnEditLogName.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditLogName.Image = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.BlueCaret;
            this.btnEditLogName.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.btnEditLogName.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEditLogName.Latched = false;
            this.btnEditLogName.Name = "btnEditLogName";
            this.btnEditLogName.Pushed = false;
            this.btnEditLogName.PushedBackgroundImage = null;
            this.btnEditLogName.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.btnEditLogName.TextDecoration.DropShadow = true;
            this.btnEditLogName.Click += new System.EventHandler(this.btnEditLogName_Click);
            // 
            // lblLogName
            // 
            resources.ApplyResources(this.lblLogName, "lblLogName");
            this.lblLogName.BackColor = System.Drawing.Color.Transparent;
            this.lblLogName.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblLogName.Border.IndentSize = 0;
            this.lblLogName.Border.Margin = 0;
            this.lblLogName.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblLogName.Border.Size = 0;
            this.lblLogName.TelvarenImage = null;
            this.lblLogName.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblLogName.Image = null;
            this.lblLogName.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.lblLogName.Name = "lblLogName";
            this.lblLogName.TabStop = false;
            this.lblLogName.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.lblLogName.TextDecoration.GlowSize = 0;
            // 
            // btnEditLocation
            // 
            resources.ApplyResources(this.btnEditLocation, "btnEditLocation");
            this.btnEditLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditLocation.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditLocation.DisabledImage = null;
            this.btnEditLocation.TelvarenDisabledImage = null;
            this.btnEditLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditLocation.Image = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.BlueCaret;
            this.btnEditLocation.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.btnEditLocation.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEditLocation.Latched = false;
            this.btnEditLocation.Name = "btnEditLocation";
            this.btnEditLocation.Pushed = false;
            this.btnEditLocation.PushedBackgroundImage = null;
            this.btnEditLocation.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.btnEditLocation.TextDecoration.DropShadow = true;
            this.btnEditLocation.Click += new System.EventHandler(this.btnEditLocation_Click);
            // 
            // lblNumberToSave
            // 
            resources.ApplyResources(this.lblNumberToSave, "lblNumberToSave");
            this.lblNumberToSave.BackColor = System.Drawing.Color.Transparent;
            this.lblNumberToSave.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblNumberToSave.Border.IndentSize = 0;
            this.lblNumberToSave.Border.Margin = 0;
            this.lblNumberToSave.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblNumberToSave.Border.Size = 0;
            this.lblNumberToSave.TelvarenImage = null;
            this.lblNumberToSave.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblNumberToSave.Image = null;
            this.lblNumberToSave.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.lblNumberToSave.Name = "lblNumberToSave";
            this.lblNumberToSave.TabStop = false;
            this.lblNumberToSave.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.lblNumberToSave.TextDecoration.GlowSize = 0;
            // 
            // grpRepair
            // 
            resources.ApplyResources(this.grpRepair, "grpRepair");
            this.grpRepair.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpRepair.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpRepair.Border.Margin = 0;
            this.grpRepair.Controls.Add(this.chkAllowTestRepair);
            this.grpRepair.Controls.Add(this.chkAllowValueRepair);
            this.grpRepair.ForeColor = System.Drawing.Color.Black;
            this.grpRepair.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.grpRepair.Name = "grpRepair";
            this.grpRepair.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Top | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.grpRepair.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // chkAllowTestRepair
            // 
            resources.ApplyResources(this.chkAllowTestRepair, "chkAllowTestRepair");
            this.chkAllowTestRepair.BackColor = System.Drawing.Color.Transparent;
            this.chkAllowTestRepair.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkAllowTestRepair.Border.IndentSize = 0;
            this.chkAllowTestRepair.Border.Margin = 2;
            this.chkAllowTestRepair.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.chkAllowTestRepair.Border.Size = 0;
            this.chkAllowTestRepair.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkAllowTestRepair.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkAllowTestRepair.BoxSize = 50;
            this.chkAllowTestRepair.Checked = true;
            this.chkAllowTestRepair.CheckImage = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.BoxCheck;
            this.chkAllowTestRepair.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkAllowTestRepair.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.HCenter)));
            this.chkAllowTestRepair.Name = "chkAllowTestRepair";
            this.chkAllowTestRepair.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            // 
            // chkAllowValueRepair
            // 
            this.chkAllowValueRepair.BackColor = System.Drawing.Color.Transparent;
            this.chkAllowValueRepair.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chkAllowValueRepair.Border.IndentSize = 0;
            this.chkAllowValueRepair.Border.Margin = 2;
            this.chkAllowValueRepair.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.chkAllowValueRepair.Border.Size = 0;
            this.chkAllowValueRepair.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkAllowValueRepair.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkAllowValueRepair.BoxSize = 50;
            this.chkAllowValueRepair.Checked = true;
            this.chkAllowValueRepair.CheckImage = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkAllowValueRepair, "chkAllowValueRepair");
            this.chkAllowValueRepair.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkAllowValueRepair.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.HCenter)));
            this.chkAllowValueRepair.Name = "chkAllowValueRepair";
            this.chkAllowValueRepair.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            // 
            // lblNotLicensed
            // 
            resources.ApplyResources(this.lblNotLicensed, "lblNotLicensed");
            this.lblNotLicensed.BackColor = System.Drawing.Color.Transparent;
            this.lblNotLicensed.Border.IndentSize = 0;
            this.lblNotLicensed.Border.Margin = 0;
            this.lblNotLicensed.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblNotLicensed.Border.Size = 0;
            this.lblNotLicensed.TelvarenImage = null;
            this.lblNotLicensed.ForeColor = System.Drawing.Color.Red;
            this.lblNotLicensed.Image = null;
            this.lblNotLicensed.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.lblNotLicensed.Name = "lblNotLicensed";
            this.lblNotLicensed.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            // 
            // TelvarenTestRunOptionsScreen
            // 
            this.Controls.Add(this.lblNotLicensed);
            this.Controls.Add(this.grpPanel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblTitle);
            this.Name = "TelvarenTestRunOptionsScreen";
            resources.ApplyResources(this, "$this");
            this.grpPanel.ResumeLayout(false);
            this.grpAutoSave.ResumeLayout(false);
            this.grpRepair.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
        private Cognex.Telvaren.Controls.TelvarenButton btnOk;
        private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpPanel;
        private Cognex.Telvaren.Controls.TelvarenCheckBox chkAllowValueRepair;
        private Cognex.Telvaren.Controls.TelvarenButton btnEditLocation;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpRepair;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpAutoSave;
        private Cognex.Telvaren.Controls.TelvarenLabel lblNumberToSave;
        private Cognex.Telvaren.Controls.TelvarenCheckBox chkAllowTestRepair;
        private Cognex.Telvaren.Controls.TelvarenLabel lblLogName;
        private Cognex.Telvaren.Controls.TelvarenLabel lblLogLocation;
        private Cognex.Telvaren.Controls.TelvarenButton btnEditLogName;
        private Cognex.Telvaren.Controls.TelvarenScrollableLabel txtLogName;
        private Cognex.Telvaren.Controls.TelvarenScrollableLabel txtLogLocation;
        private Cognex.Telvaren.Controls.TelvarenEditOptionListControl optNumberToSave;
        /// <summary>
        /// InitializeComponent never assigns this, so it remains null unless set elsewhere, which
        /// is why Dispose checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TelvarenLabel lblNotLicensed;
        #endregion
    }
}
