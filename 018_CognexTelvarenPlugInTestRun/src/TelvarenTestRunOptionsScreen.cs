/*
 * Shows and edits test-run plug-in settings for log saving and repair on a working settings object
 * built from the one passed in; callers read the result through Settings. The constructor fills
 * the controls from that object and then sets which controls are enabled. The OK handler copies
 * the chosen save count and the two repair check boxes back into it. The name and location editors
 * change it through callbacks, and each of them then calls UpdateControls to refresh the displayed
 * text and the enabled state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.PlugIn.TestRun.Properties;

namespace Cognex.Telvaren.PlugIn.TestRun
{
    using Strings = Cognex.Telvaren.PlugIn.TestRun.Properties.Strings; // a global Strings (120) would be found before the file's usings
    public class TelvarenTestRunOptionsScreen : TelvarenScreen
    {
        private TelvarenOKCancelPresenter _closePresenter;
        private TelvarenGroupAlignmentPresenter _alignmentPresenter;

        /// <summary>
        /// Working settings object that every handler reads and writes; btnEditLocation_Click
        /// replaces it with a new object when the save screen returns OK.
        /// </summary>
        TelvarenTestRunPlugInSettings _settings = null;

        /// <summary>
        /// Testrun PlugIn Option Screen constructor
        /// </summary>
        /// <param name="settings">Testrun PlugIn settings</param>
        public TelvarenTestRunOptionsScreen(TelvarenTestRunPlugInSettings settings, bool licensed)
        {
            
            InitializeComponent();
           
            // The OK presenter receives btnOk_Click as its cancel-style handler; no handler is
            // given for Cancel.
            _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel, new CancelEventHandler(btnOk_Click), null, true);

            _settings = new TelvarenTestRunPlugInSettings(settings);
            
            // This must run before UpdateControls, because UpdateControls reads
            // optNumberToSave.Value, which is chosen here.
            LoadControlFromSettings();
            UpdateControls();
            
            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpPanel, false);
            lblNotLicensed.Visible = !licensed;
        }

        /// <summary>
        /// The index of each entry matches the option list index: 0 means saving off (None), -1
        /// means All, and any other value is a maximum file count. LoadControlFromSettings expects
        /// None first, then All, then ascending counts.
        /// </summary>
        static int[] __NumToSaveChoices = new int[] { 0, -1, 1, 2, 5, 10, 20, 50, 100 };

        public TelvarenTestRunPlugInSettings Settings
        {
            get
            {
                return _settings;
            }
        }

        private void btnOk_Click(object sender, CancelEventArgs e)
        {
            try
            {
                // The option value is an index into the table: index 4 gives 5, so saving becomes
                // Automatic with a limit of 5, while index 1 gives -1 and is stored as the limit
                // for All.
                int count = __NumToSaveChoices[optNumberToSave.Value];
                // Choosing None leaves MaxNumberOfLogFiles as it was.
                if (count == 0)
                {
                    _settings.SaveLog = TelvarenTestRunPlugInSettings.SaveLogTrigger.Never;
                }
                else
                {
                    _settings.SaveLog = TelvarenTestRunPlugInSettings.SaveLogTrigger.Automatic;
                    _settings.MaxNumberOfLogFiles = count;
                }
                _settings.AllowValueRepair = chkAllowValueRepair.Checked;
                _settings.AllowTestRepair = chkAllowTestRepair.Checked;
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the settings may be only partly
                // updated.
                TelvarenApplication.LogCriticalException("btnOk_Click", ex);
            }
        }


        private void btnEditLogName_Click(object sender, EventArgs e)
        {
            try
            {
                // If this screen cannot supply an edit service, the click does nothing.
                ITelvarenEditService svc = ((ITelvarenServiceProvider)this).GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
                if (svc != null)
                {
                    // The edit starts from the current base file name, and LogName_Validator
                    // checks each entered value.
                    ITelvarenEditableString eStr = new TelvarenEditableString(null, this._settings.SaveLogBaseFileName,
                                                                    _settings.SaveLogBaseFileName,
                                                                    Strings.EnterFileNameForTestRunLogFile, -1, '\0',
                                                                    LogName_Validator);

                    // The edit finishes asynchronously; the callback stores the value only on OK,
                    // but refreshes the controls in both cases.
                    svc.BeginEdit(eStr, TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, null,
                                 delegate(TelvarenDialogResult result)
                                 {
                                     if (result == TelvarenDialogResult.OK)
                                     {
                                         _settings.SaveLogBaseFileName = eStr.GetValue().ToString();
                                     }
                                     UpdateControls();
                                 }
                                );
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnEditLogName_Click", ex);
            }
        }

        /// <summary>
        /// Returns null when the name is accepted, or otherwise a message to show. It rejects
        /// parent references, slashes, drive colons, wildcards, Windows invalid path characters
        /// and names longer than 255 characters.
        /// </summary>
        private string LogName_Validator(string location)
        {
            // No relative paths, folders or drive letters
            if (location.IndexOf("..") != -1 ||
                location.IndexOf("\\") != -1 ||
                location.IndexOf('/') != -1 ||
                location.IndexOf(':') != -1
            )
                return Strings.ImageNameContainsInvalidChars;
            // No wildcards either
            if (location.IndexOf('*') != -1 || location.IndexOf('?') != -1)
                return Strings.ImageNameContainsInvalidChars;
            // No invalid path characters per Windows
            foreach (char c in Path.GetInvalidPathChars())
            {
                // For example "a<b" is rejected here if '<' is among the platform's invalid path
                // characters; "a\\b" never gets this far.
                if (location.IndexOf(c) != -1)
                    return Strings.ImageNameContainsInvalidChars;
            }
            // File cannot have a long name.
            if (location.Length > 255)
                return Strings.ThisFeatureIsNotYetSupported;
            // An empty string also reaches this point and is accepted, since no check looks at a
            // zero length.
            return null;
        }

        private void btnEditLocation_Click(object sender, EventArgs e)
        {
            try
            {
                // The repair check boxes and the save count stay in their controls until OK, so
                // replacing _settings below does not lose them.
                TelvarenTestRunSaveScreen saveImagesScreen = new TelvarenTestRunSaveScreen(_settings);
                ScreenContainer.ShowScreen(saveImagesScreen, delegate(TelvarenDialogResult rslt)
                    {
                        if (rslt == Cognex.Telvaren.UserInterface.TelvarenDialogResult.OK)
                        {
                            _settings = new TelvarenTestRunPlugInSettings(saveImagesScreen.Settings);                            
                            UpdateControls();
                        }
                    });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnEditLocation_Click", ex);
            }
        }

        /// <summary>
        /// Event-handler form, wired to optNumberToSave.ValueEdited, so every change of the count
        /// choice refreshes the enabled state.
        /// </summary>
        private void UpdateControls(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void UpdateControls()
        {
            try
            {
                // Name and location editing is enabled unless the selected choice is None.
                bool enable = (TelvarenTestRunOptionsScreen.__NumToSaveChoices[optNumberToSave.Value] != 0);
                lblLogName.Enabled = txtLogName.Enabled = btnEditLogName.Enabled = enable;
                lblLogLocation.Enabled = txtLogLocation.Enabled = btnEditLocation.Enabled = enable;

                // With saving on, OK stays disabled while no network location is set. None and a
                // removable target always allow OK.
                if (_settings.SaveLogToRemovableStorage == false)
                {
                    txtLogLocation.Text = _settings.SaveLogNetworkLocation;
                    // For example, with a count of 5 and no network location set, OK stays
                    // disabled.
                    this.btnOk.Enabled = !enable || !string.IsNullOrEmpty(txtLogLocation.Text);
                }
                else
                {
                    // The label for the removable target depends on whether the hardware service
                    // reports removable media support.
                    string removable = TelvarenPlatformServices.GetService<IHardwareService>().SupportsRemovableMedia() ? Strings.RemovableMedia : Strings.USBDrive;
                    
                    // A removable sub-location is appended after a colon; with an empty
                    // sub-location only the label is shown.
                    txtLogLocation.Text = removable + (String.IsNullOrEmpty(_settings.SaveLogRemovableLocation) ? string.Empty : ":" + _settings.SaveLogRemovableLocation);
                    this.btnOk.Enabled = true;
                }
                
                txtLogName.Text = _settings.SaveLogBaseFileName;
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("UpdateControls", ex);
            }
        }

        /// <summary>
        /// Replaces the option labels set in InitializeComponent with localized ones built from
        /// __NumToSaveChoices, then selects the index that matches the loaded settings.
        /// </summary>
        private void LoadControlFromSettings()
        {
            // Allow Repair
            chkAllowTestRepair.Checked = _settings.AllowTestRepair;
            chkAllowValueRepair.Checked = _settings.AllowValueRepair;

            // Max number of log files
            int cChoices = __NumToSaveChoices.Length;
            int cAllIndex = -1;
            String[] choices = new String[cChoices];
            for (int i = 0; i < cChoices; ++i)
            {
                int cNum = __NumToSaveChoices[i];
                switch (cNum)
                {
                    case 0:
                        choices[i] = Strings.None;
                        break;
                    case -1:
                        choices[i] = Strings.All;
                        cAllIndex = i;
                        break;
                    default:
                        choices[i] = cNum.ToString();
                        break;
                }
            }
            optNumberToSave.Options = choices;
            int cPopulateIndex = 0;
            int cMax = _settings.MaxNumberOfLogFiles;
            if (_settings.SaveLog == TelvarenTestRunPlugInSettings.SaveLogTrigger.Never)
            {
                cPopulateIndex = 0;
            }
            else if (cMax == -1)
            {
                // If the table has no All entry at index 1 or later, the last entry is selected.
                cPopulateIndex = (cAllIndex > 0) ? cAllIndex : cChoices - 1;
            }
            else
            {
                // Picks the last entry whose value is at most cMax. With cMax 7, indexes 1 to 4
                // match and 10 stops the walk, giving "5". With cMax 0 only All matches. With cMax
                // -5 nothing matches, so None stays selected.
                for (int i = 1; i < cChoices; ++i)
                {
                    int cChoiceValue = __NumToSaveChoices[i];
                    if (cChoiceValue <= cMax)
                        cPopulateIndex = i;
                    else if (cChoiceValue != -1)
                        break;
                }
            }
            optNumberToSave.Value = cPopulateIndex;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and styles the controls. Clicking txtLogLocation or txtLogName runs the same
        /// handlers as the two edit buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TelvarenTestRunOptionsScreen));
            lblTitle = new TelvarenLabel();
            btnOk = new TelvarenButton();
            btnCancel = new TelvarenButton();
            grpPanel = new TelvarenGroupBox();
            grpAutoSave = new TelvarenGroupBox();
            optNumberToSave = new TelvarenEditOptionListControl();
            txtLogLocation = new TelvarenScrollableLabel();
            txtLogName = new TelvarenScrollableLabel();
            lblLogLocation = new TelvarenLabel();
            btnEditLogName = new TelvarenButton();
            lblLogName = new TelvarenLabel();
            btnEditLocation = new TelvarenButton();
            lblNumberToSave = new TelvarenLabel();
            grpRepair = new TelvarenGroupBox();
            chkAllowTestRepair = new TelvarenCheckBox();
            chkAllowValueRepair = new TelvarenCheckBox();
            lblNotLicensed = new TelvarenLabel();
            grpPanel.SuspendLayout();
            grpAutoSave.SuspendLayout();
            grpRepair.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = Color.FromArgb(48, 48, 48);
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = TelvarenBorderShape.RoundRectangle;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = TelvarenAlignment.MiddleCenter;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = Color.FromArgb(90, 98, 119);
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = Color.LightGoldenrodYellow;
            this.btnOk.Image = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnOk.LatchColor = Color.FromArgb(0, 0x80, 0);
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = TelvarenAlignment.TopLeft;
            this.btnOk.TextDecoration.DropShadow = true;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = Color.FromArgb(90, 98, 119);
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = Color.LightGoldenrodYellow;
            this.btnCancel.Image = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnCancel.LatchColor = Color.FromArgb(0, 0x80, 0);
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = TelvarenAlignment.TopLeft;
            this.btnCancel.TextDecoration.DropShadow = true;
            resources.ApplyResources(this.grpPanel, "grpPanel");
            this.grpPanel.BackColor = Color.Gray;
            this.grpPanel.Border.Margin = 0;
            this.grpPanel.Controls.Add(this.grpAutoSave);
            this.grpPanel.Controls.Add(this.grpRepair);
            this.grpPanel.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.grpPanel.Name = "grpPanel";
            this.grpPanel.TextAlign = TelvarenAlignment.None;
            resources.ApplyResources(this.grpAutoSave, "grpAutoSave");
            this.grpAutoSave.BackColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.grpAutoSave.Border.Effect = TelvarenBorderEffect.Flat;
            this.grpAutoSave.Border.Margin = 0;
            this.grpAutoSave.Controls.Add(this.optNumberToSave);
            this.grpAutoSave.Controls.Add(this.txtLogLocation);
            this.grpAutoSave.Controls.Add(this.txtLogName);
            this.grpAutoSave.Controls.Add(this.lblLogLocation);
            this.grpAutoSave.Controls.Add(this.btnEditLogName);
            this.grpAutoSave.Controls.Add(this.lblLogName);
            this.grpAutoSave.Controls.Add(this.btnEditLocation);
            this.grpAutoSave.Controls.Add(this.lblNumberToSave);
            this.grpAutoSave.ForeColor = Color.Black;
            this.grpAutoSave.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.grpAutoSave.Name = "grpAutoSave";
            this.grpAutoSave.TextAlign = TelvarenAlignment.None;
            this.grpAutoSave.TextDecoration.GlowColor = Color.FromArgb(238, 232, 170);
            resources.ApplyResources(this.optNumberToSave, "optNumberToSave");
            this.optNumberToSave.BackColor = Color.FromArgb(90, 98, 119);
            this.optNumberToSave.ForeColor = Color.LightGoldenrodYellow;
            this.optNumberToSave.Icon = null;
            this.optNumberToSave.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.optNumberToSave.Name = "optNumberToSave";
            this.optNumberToSave.Options = new String[] { "None", "All", "1", "2", "5", "10", "20", "50", "100" };
            this.optNumberToSave.TextAlign = TelvarenAlignment.MiddleCenter;
            this.optNumberToSave.TextDecoration.DropShadow = true;
            this.optNumberToSave.Value = 0;
            this.optNumberToSave.ValueEdited += new System.EventHandler(this.UpdateControls);
            resources.ApplyResources(this.txtLogLocation, "txtLogLocation");
            this.txtLogLocation.BackColor = Color.LightGray;
            this.txtLogLocation.Border.Effect = TelvarenBorderEffect.Flat;
            this.txtLogLocation.Border.IndentSize = 2;
            this.txtLogLocation.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.txtLogLocation.Name = "txtLogLocation";
            this.txtLogLocation.Text = null;
            this.txtLogLocation.TextAlign = TelvarenAlignment.TopLeft;
            this.txtLogLocation.Click += new EventHandler(this.btnEditLocation_Click);
            resources.ApplyResources(this.txtLogName, "txtLogName");
            this.txtLogName.BackColor = Color.LightGray;
            this.txtLogName.Border.Effect = TelvarenBorderEffect.Flat;
            this.txtLogName.Border.IndentSize = 2;
            this.txtLogName.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.txtLogName.Name = "txtLogName";
            this.txtLogName.Text = null;
            this.txtLogName.TextAlign = TelvarenAlignment.TopLeft;
            this.txtLogName.Click += new EventHandler(this.btnEditLogName_Click);
            this.lblLogLocation.BackColor = Color.Transparent;
            this.lblLogLocation.Border.Effect = TelvarenBorderEffect.Flat;
            this.lblLogLocation.Border.IndentSize = 0;
            this.lblLogLocation.Border.Margin = 0;
            this.lblLogLocation.Border.Shape = TelvarenBorderShape.Rectangle;
            this.lblLogLocation.Border.Size = 0;
            this.lblLogLocation.TelvarenImage = null;
            resources.ApplyResources(this.lblLogLocation, "lblLogLocation");
            this.lblLogLocation.ForeColor = Color.LightGoldenrodYellow;
            this.lblLogLocation.Image = null;
            this.lblLogLocation.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.lblLogLocation.Name = "lblLogLocation";
            this.lblLogLocation.TabStop = false;
            this.lblLogLocation.TextAlign = TelvarenAlignment.TopLeft;
            this.lblLogLocation.TextDecoration.GlowSize = 0;
            resources.ApplyResources(this.btnEditLogName, "btnEditLogName");
            this.btnEditLogName.BackColor = Color.FromArgb(90, 98, 119);
            this.btnEditLogName.TelvarenDisabledImage = null;
            this.btnEditLogName.DisabledForeColor = Color.Gray;
            this.btnEditLogName.DisabledImage = null;
            this.btnEditLogName.ForeColor = Color.LightGoldenrodYellow;
            this.btnEditLogName.Image = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.BlueCaret;
            this.btnEditLogName.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnEditLogName.LatchColor = Color.FromArgb(0, 0x80, 0);
            this.btnEditLogName.Latched = false;
            this.btnEditLogName.Name = "btnEditLogName";
            this.btnEditLogName.Pushed = false;
            this.btnEditLogName.PushedBackgroundImage = null;
            this.btnEditLogName.TextAlign = TelvarenAlignment.TopLeft;
            this.btnEditLogName.TextDecoration.DropShadow = true;
            this.btnEditLogName.Click += new EventHandler(this.btnEditLogName_Click);
            this.lblLogName.BackColor = Color.Transparent;
            this.lblLogName.Border.Effect = TelvarenBorderEffect.Flat;
            this.lblLogName.Border.IndentSize = 0;
            this.lblLogName.Border.Margin = 0;
            this.lblLogName.Border.Shape = TelvarenBorderShape.Rectangle;
            this.lblLogName.Border.Size = 0;
            this.lblLogName.TelvarenImage = null;
            resources.ApplyResources(this.lblLogName, "lblLogName");
            this.lblLogName.ForeColor = Color.LightGoldenrodYellow;
            this.lblLogName.Image = null;
            this.lblLogName.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.lblLogName.Name = "lblLogName";
            this.lblLogName.TabStop = false;
            this.lblLogName.TextAlign = TelvarenAlignment.TopLeft;
            this.lblLogName.TextDecoration.GlowSize = 0;
            resources.ApplyResources(this.btnEditLocation, "btnEditLocation");
            this.btnEditLocation.BackColor = Color.FromArgb(90, 98, 119);
            this.btnEditLocation.TelvarenDisabledImage = null;
            this.btnEditLocation.DisabledForeColor = Color.Gray;
            this.btnEditLocation.DisabledImage = null;
            this.btnEditLocation.ForeColor = Color.LightGoldenrodYellow;
            this.btnEditLocation.Image = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.BlueCaret;
            this.btnEditLocation.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnEditLocation.LatchColor = Color.FromArgb(0, 0x80, 0);
            this.btnEditLocation.Latched = false;
            this.btnEditLocation.Name = "btnEditLocation";
            this.btnEditLocation.Pushed = false;
            this.btnEditLocation.PushedBackgroundImage = null;
            this.btnEditLocation.TextAlign = TelvarenAlignment.TopLeft;
            this.btnEditLocation.TextDecoration.DropShadow = true;
            this.btnEditLocation.Click += new EventHandler(this.btnEditLocation_Click);
            this.lblNumberToSave.BackColor = Color.Transparent;
            this.lblNumberToSave.Border.Effect = TelvarenBorderEffect.Flat;
            this.lblNumberToSave.Border.IndentSize = 0;
            this.lblNumberToSave.Border.Margin = 0;
            this.lblNumberToSave.Border.Shape = TelvarenBorderShape.Rectangle;
            this.lblNumberToSave.Border.Size = 0;
            this.lblNumberToSave.TelvarenImage = null;
            resources.ApplyResources(this.lblNumberToSave, "lblNumberToSave");
            this.lblNumberToSave.ForeColor = Color.LightGoldenrodYellow;
            this.lblNumberToSave.Image = null;
            this.lblNumberToSave.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.lblNumberToSave.Name = "lblNumberToSave";
            this.lblNumberToSave.TabStop = false;
            this.lblNumberToSave.TextAlign = TelvarenAlignment.TopLeft;
            this.lblNumberToSave.TextDecoration.GlowSize = 0;
            resources.ApplyResources(this.grpRepair, "grpRepair");
            this.grpRepair.BackColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.grpRepair.Border.Effect = TelvarenBorderEffect.Flat;
            this.grpRepair.Border.Margin = 0;
            this.grpRepair.Controls.Add(this.chkAllowTestRepair);
            this.grpRepair.Controls.Add(this.chkAllowValueRepair);
            this.grpRepair.ForeColor = Color.Black;
            this.grpRepair.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.grpRepair.Name = "grpRepair";
            this.grpRepair.TextAlign = TelvarenAlignment.None;
            this.grpRepair.TextDecoration.GlowColor = Color.FromArgb(238, 232, 170);
            resources.ApplyResources(this.chkAllowTestRepair, "chkAllowTestRepair");
            this.chkAllowTestRepair.BackColor = Color.Transparent;
            this.chkAllowTestRepair.Border.Effect = TelvarenBorderEffect.Flat;
            this.chkAllowTestRepair.Border.IndentSize = 0;
            this.chkAllowTestRepair.Border.Margin = 2;
            this.chkAllowTestRepair.Border.Shape = TelvarenBorderShape.Rectangle;
            this.chkAllowTestRepair.Border.Size = 0;
            this.chkAllowTestRepair.BoxFill.Color1 = Color.FromArgb(0xdb, 0xdb, 0xb8);
            this.chkAllowTestRepair.BoxFill.Color2 = Color.FromArgb(0x62, 0x69, 0x7b);
            this.chkAllowTestRepair.BoxSize = 50;
            this.chkAllowTestRepair.Checked = true;
            this.chkAllowTestRepair.CheckImage = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.BoxCheck;
            this.chkAllowTestRepair.ForeColor = Color.LightGoldenrodYellow;
            this.chkAllowTestRepair.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.chkAllowTestRepair.Name = "chkAllowTestRepair";
            this.chkAllowTestRepair.TextAlign = TelvarenAlignment.TopLeft;
            this.chkAllowValueRepair.BackColor = Color.Transparent;
            this.chkAllowValueRepair.Border.Effect = TelvarenBorderEffect.Flat;
            this.chkAllowValueRepair.Border.IndentSize = 0;
            this.chkAllowValueRepair.Border.Margin = 2;
            this.chkAllowValueRepair.Border.Shape = TelvarenBorderShape.Rectangle;
            this.chkAllowValueRepair.Border.Size = 0;
            this.chkAllowValueRepair.BoxFill.Color1 = Color.FromArgb(0xdb, 0xdb, 0xb8);
            this.chkAllowValueRepair.BoxFill.Color2 = Color.FromArgb(0x62, 0x69, 0x7b);
            this.chkAllowValueRepair.BoxSize = 50;
            this.chkAllowValueRepair.Checked = true;
            this.chkAllowValueRepair.CheckImage = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkAllowValueRepair, "chkAllowValueRepair");
            this.chkAllowValueRepair.ForeColor = Color.LightGoldenrodYellow;
            this.chkAllowValueRepair.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.chkAllowValueRepair.Name = "chkAllowValueRepair";
            this.chkAllowValueRepair.TextAlign = TelvarenAlignment.TopLeft;
            resources.ApplyResources(this.lblNotLicensed, "lblNotLicensed");
            this.lblNotLicensed.BackColor = Color.Transparent;
            this.lblNotLicensed.Border.IndentSize = 0;
            this.lblNotLicensed.Border.Margin = 0;
            this.lblNotLicensed.Border.Shape = TelvarenBorderShape.Rectangle;
            this.lblNotLicensed.Border.Size = 0;
            this.lblNotLicensed.TelvarenImage = null;
            this.lblNotLicensed.ForeColor = Color.Red;
            this.lblNotLicensed.Image = null;
            this.lblNotLicensed.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.lblNotLicensed.Name = "lblNotLicensed";
            this.lblNotLicensed.TextAlign = TelvarenAlignment.TopLeft;
            base.Controls.Add(this.lblNotLicensed);
            base.Controls.Add(this.grpPanel);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.lblTitle);
            base.Name = "TelvarenTestRunOptionsScreen";
            resources.ApplyResources(this, "$this");
            this.grpPanel.ResumeLayout(false);
            this.grpAutoSave.ResumeLayout(false);
            this.grpRepair.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private TelvarenLabel lblTitle;
        private TelvarenButton btnOk;
        private TelvarenButton btnCancel;
        private TelvarenGroupBox grpPanel;
        private TelvarenCheckBox chkAllowValueRepair;
        private TelvarenButton btnEditLocation;
        private TelvarenGroupBox grpRepair;
        private TelvarenGroupBox grpAutoSave;
        private TelvarenLabel lblNumberToSave;
        private TelvarenCheckBox chkAllowTestRepair;
        private TelvarenLabel lblLogName;
        private TelvarenLabel lblLogLocation;
        private TelvarenButton btnEditLogName;
        private TelvarenScrollableLabel txtLogName;
        private TelvarenScrollableLabel txtLogLocation;
        private TelvarenEditOptionListControl optNumberToSave;
        private TelvarenLabel lblNotLicensed;
        /// <summary>
        /// InitializeComponent never assigns this field, so Dispose skips it while it stays null.
        /// </summary>
        private IContainer components = null;

    }
}
