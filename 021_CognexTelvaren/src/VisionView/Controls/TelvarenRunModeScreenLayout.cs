/*
 * A run-mode settings screen lets the user edit operator-control flags, filmstrip (result queue)
 * options, the status icon style, the startup action and the tile layout, and saves them only when
 * closed with OK. On construction it copies the current settings into pending fields and controls.
 * The sub-option buttons open child screens that edit those pending fields, and each child
 * screen's result is kept only on OK. On OK close, UpdateSettingsFromControls merges the pending
 * fields and checkbox states back into the settings object; on any other result they are dropped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.Controls;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.PlugIn;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.VisionView.Controls.Properties;
using Cognex.VisionView;
using Cognex.VisionView.Common;

namespace Cognex.Telvaren.VisionView.Controls
{
    internal class TelvarenRunModeScreenLayout : TelvarenScreen
    {
        /// <summary>
        /// Settings object loaded in the constructor and written back on OK close.
        /// </summary>
        TelvarenVisionViewSettings _settings;
        /// <summary>
        /// Pending status icon style, cycled by the change-icon button and saved on OK.
        /// </summary>
        TelvarenStatusLevelStyle _statusLevelStyle;
        /// <summary>
        /// Pending filmstrip options, replaced as a whole when the filmstrip options screen returns
        /// OK.
        /// </summary>
        TelvarenFilmstripOptions _filmstripOptions;
        /// <summary>
        /// Three working copies of the operator-control flags, one for each child screen; each copy
        /// starts as the saved flags with that screen's mask ORed in, and the copies are ANDed
        /// together on save.
        /// </summary>
        TelvarenOperatorControls _operatorControls;
        TelvarenOperatorControls _adjustImageControls;
        TelvarenOperatorControls _jobControls;

        /// <summary>
        /// Wires the OK and Cancel buttons to this screen.
        /// </summary>
        TelvarenOKCancelPresenter _closePresenter = null;
        TelvarenGroupAlignmentPresenter _alignmentPresenter = null;
        /// <summary>
        /// Pending startup action, edited only through the job control options screen.
        /// </summary>
        TelvarenSetAsStartupAction _setAsStartupAction;

        private System.ComponentModel.IContainer components = null;
        private TelvarenLabel lblTitle;
        private TelvarenButton btnOk;
        private TelvarenButton btnCancel;
        private TelvarenGroupBox grpPanel;
        private TelvarenGroupBox grpPanelInner;
        private TelvarenGroupBox groupJobControl;
        private TelvarenButton btnJobControlOptions;
        private TelvarenCheckBox chkJobControl;
        private TelvarenGroupBox grpAdjustImage;
        private TelvarenButton btnAdjustImageOptions;
        private TelvarenCheckBox chkAdjustImage;
        private TelvarenGroupBox grpIconInner;
        private TelvarenStatusIconDisplay warnIcon;
        private TelvarenStatusIconDisplay passIcon;
        private TelvarenButton btnChangeIcon;
        private TelvarenStatusIconDisplay failIcon;
        private TelvarenGroupBox grpFilmstrip;
        private TelvarenButton btnFilmstripOptions;
        private TelvarenCheckBox chkResultQueue;
        private TelvarenGroupBox telvarenGroupBox2;
        private TelvarenGroupBox telvarenGroupBox1;
        private TelvarenButton btnOperatorControls;
        private TelvarenEditOptionListControl optTileLayout;
        private TelvarenLabel layoutIndicator;
        
        /// <summary>
        /// The controls are built first, then the option list is filled, then the settings are
        /// pushed into the controls; the presenters are attached last, after the controls hold
        /// their loaded state.
        /// </summary>
        public TelvarenRunModeScreenLayout()
        {
            this.InitializeComponent();
                        
            // The option list shows five entries, so its Value runs from 0 to 4 and is read back
            // through LayoutOption.
            optTileLayout.Options = new string[]
            {
                Strings.Default,
                Strings.Rows,
                Strings.Columns,
                Strings.Horizontal,
                Strings.Vertical
            };

            _settings = TelvarenVisionViewSettings.CurrentSettings;
            UpdateControlsFromSettings();

            _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel, true);
            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpPanel, false);
        }

        /// <summary>
        /// Settings are written back only for an OK result; Cancel or any other result leaves them
        /// as they were.
        /// </summary>
        protected override void OnClosed()
        {
            if (this.DialogResult == TelvarenDialogResult.OK)
            {
                UpdateSettingsFromControls();
            }

            base.OnClosed();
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
        /// Fills the checkboxes, filmstrip options, icon style, working flag copies and tile layout
        /// from _settings, then refreshes the layout preview image.
        /// </summary>
        private void UpdateControlsFromSettings()
        {
            //job control options
            chkJobControl.Checked = ((_settings.OperatorControls & TelvarenOperatorControls.FastJobSetup) != 0);
            
            //adjust image controls
            chkAdjustImage.Checked = ((_settings.OperatorControls & TelvarenOperatorControls.EditImage) != 0);

            //result queue options
            chkResultQueue.Checked = ((_settings.OperatorControls & TelvarenOperatorControls.CompositeQueue) != 0);
            // Each filmstrip permission is one bit of OperatorControls, tested the same way as the
            // checkboxes above.
            _filmstripOptions.AllowChangeRejectAction = ((_settings.OperatorControls & TelvarenOperatorControls.CompositeQueueModifyRejectAction) != 0);
            _filmstripOptions.AllowSaveImages = ((_settings.OperatorControls & TelvarenOperatorControls.CompositeQueueSaveRecords) != 0);
            _filmstripOptions.AutomaticallySaveRejectedImages = TelvarenVisionViewSettings.CurrentSettings.AutomaticallySaveRejectedImages;
            _filmstripOptions.DisableAutoSaveWarnings = ((_settings.OperatorControls & TelvarenOperatorControls.ResultsQueueDisableAutoSaveWarnings) != 0);
            _filmstripOptions.FilmstripRejectAction = _settings.FilmstripRejectAction;
            _filmstripOptions.NumberOfAutoSaveImages = _settings.AutoSaveLoopLength;
            _filmstripOptions.PauseInterval = TelvarenVisionViewSettings.CurrentSettings.FilmstripPauseInterval;
            _filmstripOptions.SaveImagesToUsb = _settings.SaveImagesToUsb;
            _filmstripOptions.SaveImageNetworkLocation = TelvarenVisionViewSettings.CurrentSettings.SaveImageNetworkLocation;
            _filmstripOptions.SaveImageUsbLocation = TelvarenVisionViewSettings.CurrentSettings.SaveImageUsbLocation;
            _filmstripOptions.SaveImageUserName = TelvarenVisionViewSettings.CurrentSettings.SaveImageUserName;
            _filmstripOptions.SaveImagePassword = TelvarenVisionViewSettings.CurrentSettings.SaveImagePassword;
            _filmstripOptions.SaveImageDomain = TelvarenVisionViewSettings.CurrentSettings.SaveImageDomain;

            //status icon control options
            SetStatusLevelStyle(_settings.StatusLevelStyle);

            //settings operator controls field        
            _operatorControls = _settings.OperatorControls | TelvarenOperatorControlOptions.OperatorControlMask;
            // ORing in each screen's mask gives every working copy those bits set to 1, so a later
            // AND only clears a bit that some screen or checkbox actually turned off.
            _adjustImageControls = _settings.OperatorControls | TelvarenAdjustImageOptions.OperatorControlMask;
            _jobControls = _settings.OperatorControls | TelvarenJobControlOptions.OperatorControlMask;

            _setAsStartupAction = _settings.SetAsStartupAction;

            // Maps the saved arrangement to a list index, for example Rows gives SingleRow (2);
            // any arrangement not listed, including the automatic one, shows as Default (0).
            switch (_settings.TileArrangement)
            {
                case TelvarenTileArrangePreference.Horizontal:
                    optTileLayout.Value = (int)LayoutOption.SideBySide;
                    break;

                case TelvarenTileArrangePreference.Rows:
                    optTileLayout.Value = (int)LayoutOption.SingleRow;
                    break;

                case TelvarenTileArrangePreference.Stacked:
                    optTileLayout.Value = (int)LayoutOption.Stacked;
                    break;

                case TelvarenTileArrangePreference.Vertical:
                    optTileLayout.Value = (int)LayoutOption.OneStack;
                    break;

                default:
                    optTileLayout.Value = (int)LayoutOption.Default;
                    break;
            }
            // Needed here because setting Value in code does not go through
            // optTileLayout_ValueEdited.
            UpdateControls();
        }

        /// <summary>
        /// Keeps the pending style and the three preview icons in step, so the preview always shows
        /// what will be saved.
        /// </summary>
        private void SetStatusLevelStyle(TelvarenStatusLevelStyle value)
        {
            _statusLevelStyle = value;
            passIcon.StatusLevelStyle = value;
            warnIcon.StatusLevelStyle = value;
            failIcon.StatusLevelStyle = value;
        }

	    /// <summary>
	    /// Merges the three working flag copies, applies the checkbox and filmstrip toggles as bit
	    /// clears, and copies every pending value into _settings.
	    /// </summary>
	    private void UpdateSettingsFromControls()
        {
            // A flag survives only if it is set in all three copies; for example, if the adjust
            // image screen cleared EditImage, the AND clears it even though the other two copies
            // still carry it.
            TelvarenOperatorControls controlOptions = _adjustImageControls & _jobControls & _operatorControls;
            
            // Every copy has these bits set, so each checkbox and filmstrip toggle alone decides
            // whether its feature stays on.
            if (!chkJobControl.Checked)
            {
                controlOptions &= ~TelvarenOperatorControls.FastJobSetup;
            }
            
            if (!chkAdjustImage.Checked)
            {
                controlOptions &= ~TelvarenOperatorControls.EditImage;
            }

            if (!chkResultQueue.Checked)
            {
                controlOptions &= ~TelvarenOperatorControls.CompositeQueue;
            }

            if (!_filmstripOptions.AllowChangeRejectAction)
            {
                controlOptions &= ~TelvarenOperatorControls.CompositeQueueModifyRejectAction;
            }
            
            if(!_filmstripOptions.AllowSaveImages)
            {
                controlOptions &= ~TelvarenOperatorControls.CompositeQueueSaveRecords;
            }

            // The flag is kept only while the warnings are disabled; when they are enabled the bit
            // is cleared.
            if (!_filmstripOptions.DisableAutoSaveWarnings)
            {
                controlOptions &= ~TelvarenOperatorControls.ResultsQueueDisableAutoSaveWarnings;
            }

            TelvarenVisionViewSettings.CurrentSettings.AutomaticallySaveRejectedImages = _filmstripOptions.AutomaticallySaveRejectedImages;

            _settings.OperatorControls = controlOptions;
            _settings.StatusLevelStyle = _statusLevelStyle;
            _settings.FilmstripRejectAction = _filmstripOptions.FilmstripRejectAction;
            _settings.FilmstripPauseInterval = _filmstripOptions.PauseInterval;
            _settings.SaveImagesToUsb = _filmstripOptions.SaveImagesToUsb;
            _settings.SaveImageNetworkLocation = _filmstripOptions.SaveImageNetworkLocation;
            _settings.SaveImageUsbLocation = _filmstripOptions.SaveImageUsbLocation;
            _settings.SaveImageUserName = _filmstripOptions.SaveImageUserName;
            _settings.SaveImagePassword = _filmstripOptions.SaveImagePassword;
            _settings.SaveImageDomain = _filmstripOptions.SaveImageDomain;
            _settings.AutoSaveLoopLength = _filmstripOptions.NumberOfAutoSaveImages;
            _settings.SetAsStartupAction = _setAsStartupAction;

            // The reverse of the mapping in UpdateControlsFromSettings; there is no default case,
            // so a Value outside 0 to 4 leaves TileArrangement unchanged.
            switch ((LayoutOption)optTileLayout.Value)
            {
                case LayoutOption.Default:
                {
                    // The enum member is used with its spelling as it stands.
                    _settings.TileArrangement = TelvarenTileArrangePreference.Autmatic;
                    break;
                }
                case LayoutOption.OneStack:
                {
                    _settings.TileArrangement = TelvarenTileArrangePreference.Vertical;
                    break;
                }
                case LayoutOption.SingleRow:
                {
                    _settings.TileArrangement = TelvarenTileArrangePreference.Rows;
                    break;
                }
                case LayoutOption.SideBySide:
                {
                    _settings.TileArrangement = TelvarenTileArrangePreference.Horizontal;
                    break;
                }
                case LayoutOption.Stacked:
                {
                    _settings.TileArrangement = TelvarenTileArrangePreference.Stacked;
                    break;
                }
            }
        }

        private void btnChangeIcon_Click(object sender, EventArgs e)
        {
            try
            {
                // Cycles through style values 0, 1 and 2; for example, style 2 gives (2 + 1) % 3 =
                // 0, wrapping back to the first style.
                this.SetStatusLevelStyle(((TelvarenStatusLevelStyle)(((int)_statusLevelStyle + 1) % 3)));
            }
            catch (Exception exc)
            {
                TelvarenApplication.LogCriticalException("btnChangeIcon_Click", exc);
            }
        }

        private void btnFilmstripOptions_Click(object sender, EventArgs e)
        {
            try
            {
                // show the filmstrip options screen
                TelvarenFilmstripOptionsScreen filmstripOptionsLayout = new TelvarenFilmstripOptionsScreen(_filmstripOptions);
                // The callback receives the child screen's result, and only OK replaces the
                // pending options; Cancel keeps the options held before the screen was opened.
                this.ScreenContainer.ShowScreen(filmstripOptionsLayout, delegate(Cognex.Telvaren.UserInterface.TelvarenDialogResult rslt)
                {
                    if (TelvarenDialogResult.OK == rslt)
                    {
                        // apply new filmstrip options
                        _filmstripOptions = filmstripOptionsLayout.FilmstripOptions;
                    }
                });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnFilmstripOptions_Click", ex);
            }
        }

        /// <summary>
        /// The options button is usable only while the result queue feature is checked; the handler
        /// runs only on a check state change.
        /// </summary>
        private void chkResultQueue_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                btnFilmstripOptions.Enabled = chkResultQueue.Checked;
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("chkResultQueue_CheckedChanged", ex);
            }
        }

        private void chkAdjustImage_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                btnAdjustImageOptions.Enabled = chkAdjustImage.Checked;
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("chkResultQueue_CheckedChanged", ex);
            }
        }

        private void chkJobControl_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                btnJobControlOptions.Enabled = chkJobControl.Checked;
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("chkJobControl_CheckedChanged", ex);
            }
        }
        private void btnAdjustImageOptions_Click(object sender, EventArgs e)
        {
            try
            {
                // The plug-in manager may be null, and then no backup is pushed or popped.
                ITelvarenPlugInManager plugInMgr = TelvarenApplication.GetPlugInManager();

                if (null != plugInMgr)
                {
                    // push the current plugin configurations onto the backup plugin configurations stack
                    plugInMgr.PushPlugInBackupSettings();
                }

                // show the adjust image options screen
                TelvarenAdjustImageOptions adjustImageOptionsScreen = new TelvarenAdjustImageOptions(_adjustImageControls);
                // Every push made above is matched by exactly one pop in this callback, whatever
                // the result.
                this.ScreenContainer.ShowScreen(adjustImageOptionsScreen, delegate(Cognex.Telvaren.UserInterface.TelvarenDialogResult rslt)
                {
                    if (TelvarenDialogResult.OK == rslt)
                    {
                        // apply new adjust image options
                        _adjustImageControls = adjustImageOptionsScreen.OperatorControls;
                    }

                    if (null != plugInMgr)
                    {
                        // pop the current plugin configurations from the backup plugin configurations stack.
                        plugInMgr.PopPlugInBackupSettings(TelvarenDialogResult.OK != rslt);
                    }
                });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnAdjustImageOptions_Click", ex);
            }
        }
        private void btnJobControlOptions_Click(object sender, EventArgs e)
        {
            try
            {
                // show the job control options screen
                TelvarenJobControlOptions jobControlOptionsScreen = new TelvarenJobControlOptions(_jobControls, _setAsStartupAction);
                // The flags and the startup action are both taken from the child screen only on
                // OK.
                this.ScreenContainer.ShowScreen(jobControlOptionsScreen, delegate(Cognex.Telvaren.UserInterface.TelvarenDialogResult rslt)
                {
                    if (TelvarenDialogResult.OK == rslt)
                    {
                        // apply new job control options
                        _jobControls = jobControlOptionsScreen.OperatorControls;
                        _setAsStartupAction = jobControlOptionsScreen.SetAsStartupAction;
                    }
                });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnJobControlOptions_Click", ex);
            }
        }

        /// <summary>
        /// Same backup pairing as the adjust image options: push before showing, one pop in the
        /// callback, with true passed when the result is not OK.
        /// </summary>
        private void btnOperatorControls_Click(object sender, EventArgs e)
        {
            try
            {
                ITelvarenPlugInManager plugInMgr = TelvarenApplication.GetPlugInManager();

                if (null != plugInMgr)
                {
                    plugInMgr.PushPlugInBackupSettings();
                }

                TelvarenOperatorControlOptions operatorControlsScreen = new TelvarenOperatorControlOptions(_operatorControls);

                this.ScreenContainer.ShowScreen(operatorControlsScreen, delegate(Cognex.Telvaren.UserInterface.TelvarenDialogResult rslt)
                {
                    if (TelvarenDialogResult.OK == rslt)
                    {
                        _operatorControls = operatorControlsScreen.OperatorControls;
                    }
                    if (null != plugInMgr)
                    {
                        plugInMgr.PopPlugInBackupSettings(TelvarenDialogResult.OK != rslt);
                    }
                });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnOperatorControls_Click", ex);
            }
        }

        /// <summary>
        /// Shows the preview bitmap for the selected tile layout, or no image when Value is not one
        /// of the five LayoutOption values.
        /// </summary>
        private void UpdateControls()
        {
            switch ((LayoutOption)optTileLayout.Value)
            {
                case LayoutOption.Default:
                    {
                        layoutIndicator.TelvarenImage = TelvarenImage.CacheBitmap(Properties.Resources.Tile_Default);
                        break;
                    }
                case LayoutOption.OneStack:
                    {
                        layoutIndicator.TelvarenImage = TelvarenImage.CacheBitmap(Properties.Resources.Tile_OneStack);
                        break;
                    }
                case LayoutOption.SingleRow:
                    {
                        layoutIndicator.TelvarenImage = TelvarenImage.CacheBitmap(Properties.Resources.Tile_SingleRow);
                        break;
                    }
                case LayoutOption.SideBySide:
                    {
                        layoutIndicator.TelvarenImage = TelvarenImage.CacheBitmap(Properties.Resources.Tile_SideBySide);
                        break;
                    }
                case LayoutOption.Stacked:
                    {
                        layoutIndicator.TelvarenImage = TelvarenImage.CacheBitmap(Properties.Resources.Tile_Stacks);
                        break;
                    }
                default:
                    {
                        layoutIndicator.TelvarenImage = null;
                        break;
                    }
            }
        }

        /// <summary>
        /// Values match the indexes of the entries in optTileLayout.Options.
        /// </summary>
        private enum LayoutOption
        {
            Default = 0,
            OneStack = 1,
            SingleRow = 2,
            SideBySide = 3,
            Stacked = 4
        }

        /// <summary>
        /// Raised when the user picks a layout entry, so the preview follows the choice before the
        /// screen is closed.
        /// </summary>
        private void optTileLayout_ValueEdited(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Builds the control tree: grpPanel holds grpPanelInner, which holds the six option
        /// groups, while the title and the OK and Cancel buttons sit directly on the screen.
        /// ApplyResources loads each control's localized layout values. The checkboxes' Checked and
        /// the list's Value are set before their handlers are attached, so no handler runs while
        /// the controls are built. The one-entry Options array is replaced in the constructor.
        /// Layout is suspended for every container and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenRunModeScreenLayout));
            this.lblTitle = new TelvarenLabel();
            this.btnOk = new TelvarenButton();
            this.btnCancel = new TelvarenButton();
            this.grpPanel = new TelvarenGroupBox();
            this.grpPanelInner = new TelvarenGroupBox();
            this.telvarenGroupBox2 = new TelvarenGroupBox();
            this.layoutIndicator = new TelvarenLabel();
            this.optTileLayout = new TelvarenEditOptionListControl();
            this.telvarenGroupBox1 = new TelvarenGroupBox();
            this.btnOperatorControls = new TelvarenButton();
            this.groupJobControl = new TelvarenGroupBox();
            this.btnJobControlOptions = new TelvarenButton();
            this.chkJobControl = new TelvarenCheckBox();
            this.grpAdjustImage = new TelvarenGroupBox();
            this.btnAdjustImageOptions = new TelvarenButton();
            this.chkAdjustImage = new TelvarenCheckBox();
            this.grpIconInner = new TelvarenGroupBox();
            this.warnIcon = new TelvarenStatusIconDisplay();
            this.passIcon = new TelvarenStatusIconDisplay();
            this.btnChangeIcon = new TelvarenButton();
            this.failIcon = new TelvarenStatusIconDisplay();
            this.grpFilmstrip = new TelvarenGroupBox();
            this.btnFilmstripOptions = new TelvarenButton();
            this.chkResultQueue = new TelvarenCheckBox();
            this.grpPanel.SuspendLayout();
            this.grpPanelInner.SuspendLayout();
            this.telvarenGroupBox2.SuspendLayout();
            this.telvarenGroupBox1.SuspendLayout();
            this.groupJobControl.SuspendLayout();
            this.grpAdjustImage.SuspendLayout();
            this.grpIconInner.SuspendLayout();
            this.grpFilmstrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = Color.FromArgb(48, 48, 48);
            this.lblTitle.BackgroundImage = Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = TelvarenBorderShape.RoundedTop;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = TelvarenAlignment.MiddleRight;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = TelvarenAlignment.MiddleLeft;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = Color.FromArgb(90, 98, 119);
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = Color.LightGoldenrodYellow;
            this.btnOk.Image = Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = TelvarenAlignment.MiddleRight;
            this.btnOk.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnOk.TextDecoration.DropShadow = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = Color.FromArgb(90, 98, 119);
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = Color.LightGoldenrodYellow;
            this.btnCancel.Image = Properties.Resources.XMark;
            this.btnCancel.ImageAlign = TelvarenAlignment.MiddleRight;
            this.btnCancel.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnCancel.TextDecoration.DropShadow = true;
            // 
            // grpPanel
            // 
            resources.ApplyResources(this.grpPanel, "grpPanel");
            this.grpPanel.BackColor = Color.Gray;
            this.grpPanel.Border.Margin = 2;
            this.grpPanel.Controls.Add(this.grpPanelInner);
            this.grpPanel.ImageAlign = TelvarenAlignment.MiddleRight;
            this.grpPanel.Name = "grpPanel";
            this.grpPanel.TextAlign = TelvarenAlignment.TopCenter;
            // 
            // grpPanelInner
            // 
            resources.ApplyResources(this.grpPanelInner, "grpPanelInner");
            this.grpPanelInner.BackColor = Color.FromArgb(64, 64, 64);
            this.grpPanelInner.Border.Margin = 0;
            this.grpPanelInner.Controls.Add(this.telvarenGroupBox2);
            this.grpPanelInner.Controls.Add(this.telvarenGroupBox1);
            this.grpPanelInner.Controls.Add(this.groupJobControl);
            this.grpPanelInner.Controls.Add(this.grpAdjustImage);
            this.grpPanelInner.Controls.Add(this.grpIconInner);
            this.grpPanelInner.Controls.Add(this.grpFilmstrip);
            this.grpPanelInner.ForeColor = Color.Black;
            this.grpPanelInner.ImageAlign = TelvarenAlignment.MiddleRight;
            this.grpPanelInner.Name = "grpPanelInner";
            this.grpPanelInner.TextAlign = TelvarenAlignment.TopCenter;
            this.grpPanelInner.TextDecoration.GlowColor = Color.FromArgb(238, 232, 170);
            // 
            // telvarenGroupBox2
            // 
            resources.ApplyResources(this.telvarenGroupBox2, "telvarenGroupBox2");
            this.telvarenGroupBox2.BackColor = Color.Gray;
            this.telvarenGroupBox2.Border.IndentSize = 2;
            this.telvarenGroupBox2.Border.Margin = 0;
            this.telvarenGroupBox2.Border.Size = 4;
            this.telvarenGroupBox2.Controls.Add(this.layoutIndicator);
            this.telvarenGroupBox2.Controls.Add(this.optTileLayout);
            this.telvarenGroupBox2.ImageAlign = TelvarenAlignment.MiddleRight;
            this.telvarenGroupBox2.Name = "telvarenGroupBox2";
            this.telvarenGroupBox2.TextAlign = TelvarenAlignment.TopCenter;
            this.telvarenGroupBox2.TextDecoration.GlowColor = Color.PaleGoldenrod;
            // 
            // layoutIndicator
            // 
            this.layoutIndicator.BackColor = Color.Transparent;
            this.layoutIndicator.Border.Effect = TelvarenBorderEffect.None;
            this.layoutIndicator.Border.IndentSize = 0;
            this.layoutIndicator.Border.Margin = 0;
            this.layoutIndicator.Border.Shape = TelvarenBorderShape.Rectangle;
            this.layoutIndicator.Border.Size = 0;
            resources.ApplyResources(this.layoutIndicator, "layoutIndicator");
            this.layoutIndicator.Image = Properties.Resources.Tile_Default;
            this.layoutIndicator.ImageAlign = TelvarenAlignment.MiddleLeft;
            this.layoutIndicator.Name = "layoutIndicator";
            this.layoutIndicator.TextAlign = TelvarenAlignment.MiddleCenter;
            // 
            // optTileLayout
            // 
            this.optTileLayout.BackColor = Color.FromArgb(90, 98, 119);
            resources.ApplyResources(this.optTileLayout, "optTileLayout");
            this.optTileLayout.ForeColor = Color.LightGoldenrodYellow;
            this.optTileLayout.Icon = null;
            this.optTileLayout.ImageAlign = TelvarenAlignment.MiddleRight;
            this.optTileLayout.Name = "optTileLayout";
            this.optTileLayout.Options = new string[] { "" };
            this.optTileLayout.TextAlign = TelvarenAlignment.MiddleLeft;
            this.optTileLayout.TextDecoration.DropShadow = true;
            this.optTileLayout.Value = 0;
            this.optTileLayout.ValueEdited += new System.EventHandler(this.optTileLayout_ValueEdited);
            // 
            // telvarenGroupBox1
            // 
            resources.ApplyResources(this.telvarenGroupBox1, "telvarenGroupBox1");
            this.telvarenGroupBox1.BackColor = Color.Gray;
            this.telvarenGroupBox1.Border.IndentSize = 2;
            this.telvarenGroupBox1.Border.Margin = 0;
            this.telvarenGroupBox1.Border.Size = 4;
            this.telvarenGroupBox1.Controls.Add(this.btnOperatorControls);
            this.telvarenGroupBox1.ImageAlign = TelvarenAlignment.MiddleRight;
            this.telvarenGroupBox1.Name = "telvarenGroupBox1";
            this.telvarenGroupBox1.TextAlign = TelvarenAlignment.TopCenter;
            // 
            // btnOperatorControls
            // 
            resources.ApplyResources(this.btnOperatorControls, "btnOperatorControls");
            this.btnOperatorControls.BackColor = Color.FromArgb(90, 98, 119);
            this.btnOperatorControls.TelvarenDisabledImage = null;
            this.btnOperatorControls.DisabledForeColor = Color.Gray;
            this.btnOperatorControls.DisabledImage = null;
            this.btnOperatorControls.ForeColor = Color.LightGoldenrodYellow;
            this.btnOperatorControls.Image = Properties.Resources.BlueCaret;
            this.btnOperatorControls.ImageAlign = TelvarenAlignment.MiddleRight;
            this.btnOperatorControls.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnOperatorControls.Latched = false;
            this.btnOperatorControls.Name = "btnOperatorControls";
            this.btnOperatorControls.Pushed = false;
            this.btnOperatorControls.PushedBackgroundImage = null;
            this.btnOperatorControls.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnOperatorControls.TextDecoration.DropShadow = true;
            this.btnOperatorControls.Click += new System.EventHandler(this.btnOperatorControls_Click);
            // 
            // groupJobControl
            // 
            resources.ApplyResources(this.groupJobControl, "groupJobControl");
            this.groupJobControl.BackColor = Color.Gray;
            this.groupJobControl.Border.IndentSize = 2;
            this.groupJobControl.Border.Margin = 0;
            this.groupJobControl.Border.Size = 4;
            this.groupJobControl.Controls.Add(this.btnJobControlOptions);
            this.groupJobControl.Controls.Add(this.chkJobControl);
            this.groupJobControl.ImageAlign = TelvarenAlignment.MiddleRight;
            this.groupJobControl.Name = "groupJobControl";
            this.groupJobControl.TextAlign = TelvarenAlignment.TopCenter;
            // 
            // btnJobControlOptions
            // 
            resources.ApplyResources(this.btnJobControlOptions, "btnJobControlOptions");
            this.btnJobControlOptions.BackColor = Color.FromArgb(90, 98, 119);
            this.btnJobControlOptions.TelvarenDisabledImage = null;
            this.btnJobControlOptions.DisabledForeColor = Color.Gray;
            this.btnJobControlOptions.DisabledImage = null;
            this.btnJobControlOptions.ForeColor = Color.LightGoldenrodYellow;
            this.btnJobControlOptions.Image = Properties.Resources.JobControlOptions;
            this.btnJobControlOptions.ImageAlign = TelvarenAlignment.MiddleRight;
            this.btnJobControlOptions.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnJobControlOptions.Latched = false;
            this.btnJobControlOptions.Name = "btnJobControlOptions";
            this.btnJobControlOptions.Pushed = false;
            this.btnJobControlOptions.PushedBackgroundImage = null;
            this.btnJobControlOptions.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnJobControlOptions.TextDecoration.DropShadow = true;
            this.btnJobControlOptions.Click += new System.EventHandler(this.btnJobControlOptions_Click);
            // 
            // chkJobControl
            // 
            this.chkJobControl.BackColor = Color.Transparent;
            this.chkJobControl.Border.Effect = TelvarenBorderEffect.None;
            this.chkJobControl.Border.IndentSize = 0;
            this.chkJobControl.Border.Margin = 2;
            this.chkJobControl.Border.Shape = TelvarenBorderShape.Rectangle;
            this.chkJobControl.Border.Size = 0;
            this.chkJobControl.BoxFill.Color1 = Color.FromArgb(219, 219, 184);
            this.chkJobControl.BoxFill.Color2 = Color.FromArgb(98, 105, 123);
            this.chkJobControl.BoxSize = 0;
            this.chkJobControl.Checked = true;
            this.chkJobControl.CheckImage = Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkJobControl, "chkJobControl");
            this.chkJobControl.ForeColor = Color.LightGoldenrodYellow;
            this.chkJobControl.ImageAlign = TelvarenAlignment.MiddleLeft;
            this.chkJobControl.Name = "chkJobControl";
            this.chkJobControl.TextAlign = TelvarenAlignment.MiddleCenter;
            this.chkJobControl.TextDecoration.DropShadow = true;
            this.chkJobControl.CheckStateChanged += new System.EventHandler(this.chkJobControl_CheckedChanged);
            // 
            // grpAdjustImage
            // 
            resources.ApplyResources(this.grpAdjustImage, "grpAdjustImage");
            this.grpAdjustImage.BackColor = Color.Gray;
            this.grpAdjustImage.Border.IndentSize = 2;
            this.grpAdjustImage.Border.Margin = 0;
            this.grpAdjustImage.Border.Size = 4;
            this.grpAdjustImage.Controls.Add(this.btnAdjustImageOptions);
            this.grpAdjustImage.Controls.Add(this.chkAdjustImage);
            this.grpAdjustImage.ImageAlign = TelvarenAlignment.MiddleRight;
            this.grpAdjustImage.Name = "grpAdjustImage";
            this.grpAdjustImage.TextAlign = TelvarenAlignment.TopCenter;
            // 
            // btnAdjustImageOptions
            // 
            resources.ApplyResources(this.btnAdjustImageOptions, "btnAdjustImageOptions");
            this.btnAdjustImageOptions.BackColor = Color.FromArgb(90, 98, 119);
            this.btnAdjustImageOptions.TelvarenDisabledImage = null;
            this.btnAdjustImageOptions.DisabledForeColor = Color.Gray;
            this.btnAdjustImageOptions.DisabledImage = null;
            this.btnAdjustImageOptions.ForeColor = Color.LightGoldenrodYellow;
            this.btnAdjustImageOptions.Image = Properties.Resources.AdjustImageOptions;
            this.btnAdjustImageOptions.ImageAlign = TelvarenAlignment.MiddleRight;
            this.btnAdjustImageOptions.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnAdjustImageOptions.Latched = false;
            this.btnAdjustImageOptions.Name = "btnAdjustImageOptions";
            this.btnAdjustImageOptions.Pushed = false;
            this.btnAdjustImageOptions.PushedBackgroundImage = null;
            this.btnAdjustImageOptions.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnAdjustImageOptions.TextDecoration.DropShadow = true;
            this.btnAdjustImageOptions.Click += new System.EventHandler(this.btnAdjustImageOptions_Click);
            // 
            // chkAdjustImage
            // 
            this.chkAdjustImage.BackColor = Color.Transparent;
            this.chkAdjustImage.Border.Effect = TelvarenBorderEffect.None;
            this.chkAdjustImage.Border.IndentSize = 0;
            this.chkAdjustImage.Border.Margin = 2;
            this.chkAdjustImage.Border.Shape = TelvarenBorderShape.Rectangle;
            this.chkAdjustImage.Border.Size = 0;
            this.chkAdjustImage.BoxFill.Color1 = Color.FromArgb(219, 219, 184);
            this.chkAdjustImage.BoxFill.Color2 = Color.FromArgb(98, 105, 123);
            this.chkAdjustImage.BoxSize = 0;
            this.chkAdjustImage.Checked = true;
            this.chkAdjustImage.CheckImage = Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkAdjustImage, "chkAdjustImage");
            this.chkAdjustImage.ForeColor = Color.LightGoldenrodYellow;
            this.chkAdjustImage.ImageAlign = TelvarenAlignment.MiddleLeft;
            this.chkAdjustImage.Name = "chkAdjustImage";
            this.chkAdjustImage.TextAlign = TelvarenAlignment.MiddleCenter;
            this.chkAdjustImage.TextDecoration.DropShadow = true;
            this.chkAdjustImage.CheckStateChanged += new System.EventHandler(this.chkAdjustImage_CheckedChanged);
            // 
            // grpIconInner
            // 
            resources.ApplyResources(this.grpIconInner, "grpIconInner");
            this.grpIconInner.BackColor = Color.Gray;
            this.grpIconInner.Border.IndentSize = 2;
            this.grpIconInner.Border.Margin = 0;
            this.grpIconInner.Border.Size = 4;
            this.grpIconInner.Controls.Add(this.warnIcon);
            this.grpIconInner.Controls.Add(this.passIcon);
            this.grpIconInner.Controls.Add(this.btnChangeIcon);
            this.grpIconInner.Controls.Add(this.failIcon);
            this.grpIconInner.ImageAlign = TelvarenAlignment.MiddleRight;
            this.grpIconInner.Name = "grpIconInner";
            this.grpIconInner.TextAlign = TelvarenAlignment.TopCenter;
            this.grpIconInner.TextDecoration.GlowColor = Color.PaleGoldenrod;
            // 
            // warnIcon
            // 
            this.warnIcon.BackColor = Color.Transparent;
            resources.ApplyResources(this.warnIcon, "warnIcon");
            this.warnIcon.ImageAlign = TelvarenAlignment.MiddleRight;
            this.warnIcon.Name = "warnIcon";
            this.warnIcon.StatusLevel = TelvarenStatusLevel.Warning;
            this.warnIcon.StatusLevelStyle = TelvarenStatusLevelStyle.Standard;
            this.warnIcon.TextAlign = TelvarenAlignment.MiddleCenter;
            // 
            // passIcon
            // 
            this.passIcon.BackColor = Color.Transparent;
            resources.ApplyResources(this.passIcon, "passIcon");
            this.passIcon.ImageAlign = TelvarenAlignment.MiddleRight;
            this.passIcon.Name = "passIcon";
            this.passIcon.StatusLevel = TelvarenStatusLevel.Pass;
            this.passIcon.StatusLevelStyle = TelvarenStatusLevelStyle.Standard;
            this.passIcon.TextAlign = TelvarenAlignment.MiddleCenter;
            // 
            // btnChangeIcon
            // 
            this.btnChangeIcon.BackColor = Color.FromArgb(90, 98, 119);
            this.btnChangeIcon.TelvarenButtonImage = null;
            this.btnChangeIcon.TelvarenDisabledImage = null;
            this.btnChangeIcon.DisabledForeColor = Color.Gray;
            this.btnChangeIcon.DisabledImage = null;
            resources.ApplyResources(this.btnChangeIcon, "btnChangeIcon");
            this.btnChangeIcon.ForeColor = Color.LightGoldenrodYellow;
            this.btnChangeIcon.Image = null;
            this.btnChangeIcon.ImageAlign = TelvarenAlignment.MiddleLeft;
            this.btnChangeIcon.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnChangeIcon.Latched = false;
            this.btnChangeIcon.Name = "btnChangeIcon";
            this.btnChangeIcon.Pushed = false;
            this.btnChangeIcon.PushedBackgroundImage = null;
            this.btnChangeIcon.TextAlign = TelvarenAlignment.MiddleLeft;
            this.btnChangeIcon.TextDecoration.DropShadow = true;
            this.btnChangeIcon.Click += new System.EventHandler(this.btnChangeIcon_Click);
            // 
            // failIcon
            // 
            this.failIcon.BackColor = Color.Transparent;
            resources.ApplyResources(this.failIcon, "failIcon");
            this.failIcon.ImageAlign = TelvarenAlignment.MiddleRight;
            this.failIcon.Name = "failIcon";
            this.failIcon.StatusLevel = TelvarenStatusLevel.Fail;
            this.failIcon.StatusLevelStyle = TelvarenStatusLevelStyle.Standard;
            this.failIcon.TextAlign = TelvarenAlignment.MiddleCenter;
            // 
            // grpFilmstrip
            // 
            resources.ApplyResources(this.grpFilmstrip, "grpFilmstrip");
            this.grpFilmstrip.BackColor = Color.Gray;
            this.grpFilmstrip.Border.IndentSize = 2;
            this.grpFilmstrip.Border.Margin = 0;
            this.grpFilmstrip.Border.Size = 4;
            this.grpFilmstrip.Controls.Add(this.btnFilmstripOptions);
            this.grpFilmstrip.Controls.Add(this.chkResultQueue);
            this.grpFilmstrip.ImageAlign = TelvarenAlignment.MiddleRight;
            this.grpFilmstrip.Name = "grpFilmstrip";
            this.grpFilmstrip.TextAlign = TelvarenAlignment.TopCenter;
            // 
            // btnFilmstripOptions
            // 
            resources.ApplyResources(this.btnFilmstripOptions, "btnFilmstripOptions");
            this.btnFilmstripOptions.BackColor = Color.FromArgb(90, 98, 119);
            this.btnFilmstripOptions.TelvarenDisabledImage = null;
            this.btnFilmstripOptions.DisabledForeColor = Color.Gray;
            this.btnFilmstripOptions.DisabledImage = null;
            this.btnFilmstripOptions.ForeColor = Color.LightGoldenrodYellow;
            this.btnFilmstripOptions.Image = Properties.Resources.FilmstripOptions;
            this.btnFilmstripOptions.ImageAlign = TelvarenAlignment.MiddleRight;
            this.btnFilmstripOptions.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnFilmstripOptions.Latched = false;
            this.btnFilmstripOptions.Name = "btnFilmstripOptions";
            this.btnFilmstripOptions.Pushed = false;
            this.btnFilmstripOptions.PushedBackgroundImage = null;
            this.btnFilmstripOptions.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnFilmstripOptions.TextDecoration.DropShadow = true;
            this.btnFilmstripOptions.Click += new System.EventHandler(this.btnFilmstripOptions_Click);
            // 
            // chkResultQueue
            // 
            resources.ApplyResources(this.chkResultQueue, "chkResultQueue");
            this.chkResultQueue.BackColor = Color.Transparent;
            this.chkResultQueue.Border.Effect = TelvarenBorderEffect.None;
            this.chkResultQueue.Border.IndentSize = 0;
            this.chkResultQueue.Border.Margin = 2;
            this.chkResultQueue.Border.Shape = TelvarenBorderShape.Rectangle;
            this.chkResultQueue.Border.Size = 0;
            this.chkResultQueue.BoxFill.Color1 = Color.FromArgb(219, 219, 184);
            this.chkResultQueue.BoxFill.Color2 = Color.FromArgb(98, 105, 123);
            this.chkResultQueue.BoxSize = 0;
            this.chkResultQueue.Checked = true;
            this.chkResultQueue.CheckImage = Properties.Resources.BoxCheck;
            this.chkResultQueue.ForeColor = Color.LightGoldenrodYellow;
            this.chkResultQueue.ImageAlign = TelvarenAlignment.MiddleLeft;
            this.chkResultQueue.Name = "chkResultQueue";
            this.chkResultQueue.TextAlign = TelvarenAlignment.MiddleCenter;
            this.chkResultQueue.TextDecoration.DropShadow = true;
            this.chkResultQueue.CheckStateChanged += new System.EventHandler(this.chkResultQueue_CheckedChanged);
            // 
            // TelvarenRunModeScreenLayout
            // 
            this.BackColor = Color.Transparent;
            this.Border.Effect = TelvarenBorderEffect.None;
            this.Border.IndentSize = 0;
            this.Border.Margin = 0;
            this.Border.Shape = TelvarenBorderShape.Rectangle;
            this.Border.Size = 0;
            this.Controls.Add(this.grpPanel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblTitle);
            this.Name = "TelvarenRunModeScreenLayout";
            resources.ApplyResources(this, "$this");
            this.grpPanel.ResumeLayout(false);
            this.grpPanelInner.ResumeLayout(false);
            this.telvarenGroupBox2.ResumeLayout(false);
            this.telvarenGroupBox1.ResumeLayout(false);
            this.groupJobControl.ResumeLayout(false);
            this.grpAdjustImage.ResumeLayout(false);
            this.grpIconInner.ResumeLayout(false);
            this.grpFilmstrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
