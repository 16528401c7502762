/*
 * Builds a screen where the user picks a display resolution and a touch-screen protocol from lists
 * supplied by platform services. The constructor reads each service's options and current value,
 * then builds each option list so the current value is always present and selected. Every edit
 * re-runs UpdateControls, which enables the calibration button only for protocols whose
 * calibration flags say it is supported. Confirming OK compares the selections with the starting
 * values, and if either differs, asks for confirmation before saving settings, applying the
 * changed values through the services and showing a closing notice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Controls;
using Cognex.VisionView.Platform.Services;
using System.Drawing;
using System.ComponentModel;

namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary>
    /// Screen for changing the display settings (display resolution and touch screen) of a VisionView general-purpose VGA controller.
    /// </summary>
    public class TelvarenVisionViewVGADisplaySettingsScreen : Cognex.Telvaren.Controls.TelvarenScreen
    {
        #region Window Components

        private System.ComponentModel.IContainer components = null;
        private TelvarenLabel lblTitle;
        private TelvarenGroupBox grpAlign;
        private Cognex.Telvaren.Controls.TelvarenButton btnOk;
        private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
        private TelvarenEditOptionListControl optScreenResolution;
        private TelvarenButton btnCalibrate;
        private TelvarenGroupBox grpTouch;
        private TelvarenEditOptionListControl optTouchScreen;
        private TelvarenLabel telvarenLabel1;
        private TelvarenLabel telvarenLabel2;
        private TelvarenGroupBox grpDisplaySettings;
        #endregion

        /// <summary>
        /// Wires btnOk and btnCancel to this screen, routing OK through btnOK_Click, whose
        /// CancelEventArgs lets the handler keep the screen open.
        /// </summary>
        private TelvarenOKCancelPresenter _closePresenter;

        private TelvarenGroupAlignmentPresenter _alignmentPresenter;

        /// <summary>
        /// Values reported by the services when the screen opened; later selections are compared
        /// with these to decide whether anything must be applied.
        /// </summary>
        private string _initialResolution;
        private string _initialTouch;

        /// <summary>
        /// Option arrays shared with the list controls by index: control.Value indexes straight
        /// into these, so they must stay aligned with each control's Options.
        /// </summary>
        private string[] _displayResolutions;
        private string[] _touchProtocols;

        /// <summary>
        /// Constructs a new TelvarenVisionViewVGADisplaySettingsScreen.
        /// </summary>
        public TelvarenVisionViewVGADisplaySettingsScreen()
        {
            InitializeComponent();

            // A null is passed in the slot after the OK handler, so nothing of this screen's own
            // runs there.
            _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel, new CancelEventHandler(btnOK_Click), null);
            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpAlign);

            // Set up display resolution.
            IDisplayResolutionService displayService = (IDisplayResolutionService)((IServiceProvider)Cognex.Telvaren.ComponentModel.TelvarenPlatformServices.GetPlatform()).GetService(typeof(IDisplayResolutionService));
            _displayResolutions = displayService.GetDisplayResolutions();
            _initialResolution = displayService.GetCurrentDisplayResolution();
            // Passed by ref because InitializeOptionList may replace the array with a longer one
            // that also holds the current value, or with an empty one when the service returned
            // null.
            InitializeOptionList(optScreenResolution, ref _displayResolutions, ref _initialResolution);

            // Set up touch screen protocols.
            ITouchScreenService touchService = (ITouchScreenService)((IServiceProvider)Cognex.Telvaren.ComponentModel.TelvarenPlatformServices.GetPlatform()).GetService(typeof(ITouchScreenService));
            _touchProtocols = touchService.GetTouchScreenProtocols();
            _initialTouch = touchService.GetCurrentTouchScreenProtocol();
            InitializeOptionList(optTouchScreen, ref _touchProtocols, ref _initialTouch);

            // Check for the special case of "None" appearing in the touch screen list.
            for (int i = 0; i < optTouchScreen.Options.Length; ++i)
            {
                // The platform reports "no touch screen" as the literal "None"; the shown label is
                // swapped for the localized Strings.None, and the OK path maps it back before
                // comparing or saving.
                if (optTouchScreen.Options[i] == "None")
                {
                    optTouchScreen.Options[i] = Strings.None;
                    break;
                }
            }

            // Runs once here so the enabled states match the initial selections before any edit
            // event fires.
            UpdateControls();
        }

        private void UpdateControls()
        {
            // BeginUpdate/EndUpdate bracket the changes so the screen is redrawn once; the finally
            // ensures EndUpdate runs even if a step throws.
            this.BeginUpdate();
            try
            {
                // Handle the case where system does not support modification of one or more settings.
                optScreenResolution.Enabled = _displayResolutions != null && _displayResolutions.Length > 1;
                optTouchScreen.Enabled = _touchProtocols != null && _touchProtocols.Length > 1;

                // handle calibration button
                bool canCalibrate = false;
                try
                {
                    ITouchScreenService touchService = (ITouchScreenService)((IServiceProvider)Cognex.Telvaren.ComponentModel.TelvarenPlatformServices.GetPlatform()).GetService(typeof(ITouchScreenService));
                    // Asks for the flags of the currently selected protocol; if the array is null
                    // or Value is -1 (as set in the designer), indexing throws and the catch
                    // treats it as not calibratable.
                    TOUCH_CALIBRATION_FLAGS calibrationFlags = touchService.GetTouchScreenCalFlags(_touchProtocols[optTouchScreen.Value]);
                    // True only when the CALIBRATION_SUPPORTED bit is set in the returned flags.
                    canCalibrate = ((calibrationFlags & TOUCH_CALIBRATION_FLAGS.CALIBRATION_SUPPORTED) == 0) == false;
                }
                catch
                {
                    canCalibrate = false;
                }
                btnCalibrate.Enabled = canCalibrate;

                Invalidate();
            }
            finally
            {
                EndUpdate();
            }
        }

        private void optionsEdited(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void btnOK_Click(object sender, System.ComponentModel.CancelEventArgs args)
        {
            // When AutomatedTestingActive is set the handler returns without comparing or
            // prompting, leaving args.Cancel untouched.
            if (Cognex.Telvaren.Diagnostics.TelvarenBullInChinaShop.AutomatedTestingActive)
            {
                return;
            }
            else
            {
                bool restartRequired = false;

                // Disabled lists are skipped, so a list holding only its current value never
                // triggers a restart prompt.
                if (optScreenResolution.Enabled && _displayResolutions[optScreenResolution.Value] != _initialResolution)
                    restartRequired = true;

                // Maps the localized label back to "None" so it matches the raw value the service
                // reported at startup.
                if (optTouchScreen.Enabled && (_touchProtocols[optTouchScreen.Value] == Strings.None ? "None" : _touchProtocols[optTouchScreen.Value]) != _initialTouch)
                    restartRequired = true;

                // confirm dialog, restart warning and cancel if by Telvaren otherwise allow cancel
                if (restartRequired)
                {
                    // Setting Cancel keeps the screen open while the asynchronous message box
                    // waits; only the OK result proceeds to apply settings. With no change, Cancel
                    // is left as it was.
                    args.Cancel = true; // stay open now, settings are applied if they confirm

                    TelvarenMessageBox.Show(this, Strings.ChangingTheseSettingsWillRequireTheSystemToRestart,
                                        Strings.AreYouSure, MessageBoxButtons.OKCancel, new TelvarenScreenClosedHandler((result) =>
                                        {
                                            if (result == TelvarenDialogResult.OK)
                                                ApplyNewSettingsAndRestart();
                                        })
                        );
                }
            }
        }

        private void ApplyNewSettingsAndRestart()
        {
            if (Cognex.Telvaren.Diagnostics.TelvarenBullInChinaShop.AutomatedTestingActive)
            {
                OnClosed();
            }
            else
            {
                // Current settings are saved before either service is told to change anything.
                Cognex.VisionView.Common.TelvarenVisionViewSettings.SaveCurrentSettings();

                // A disabled list falls back to the initial value, which makes the comparison
                // below false and skips the service call.
                string displayResolution = optScreenResolution.Enabled ? _displayResolutions[optScreenResolution.Value] : _initialResolution;

                if (_initialResolution != displayResolution)
                {
                    IDisplayResolutionService displayService = (IDisplayResolutionService)((IServiceProvider)Cognex.Telvaren.ComponentModel.TelvarenPlatformServices.GetPlatform()).GetService(typeof(IDisplayResolutionService));
                    displayService.SetDisplayResolution(displayResolution, 150);
                }

                string touchProtocol = optTouchScreen.Enabled ? _touchProtocols[optTouchScreen.Value] : _initialTouch;

                // Converts the localized label back to the raw "None" the service expects.
                if (touchProtocol == Strings.None)
                    touchProtocol = "None";

                if (_initialTouch != touchProtocol)
                {
                    ITouchScreenService touchService = (ITouchScreenService)((IServiceProvider)Cognex.Telvaren.ComponentModel.TelvarenPlatformServices.GetPlatform()).GetService(typeof(ITouchScreenService));
                    touchService.SetTouchScreenProtocol(touchProtocol);
                }


                // Marks the saved settings for commit after both services have been updated.
                Cognex.VisionView.Common.TelvarenVisionViewSettings.CurrentSettings.Commit = true;

                // Show a notice in place of the restart and close this screen once it is dismissed.
                TelvarenMessageBox.Show(
                    this,
                    System.Diagnostics.Debugger.IsAttached ? "This is where the system would automatically restart if we weren't debugging." : "This is where the system would automatically restart if this was a real VisionView VGA system.",
                    "This screen will close in {0} seconds instead.",
                    MessageBoxButtons.OK,
                    15,
                    new TelvarenScreenClosedHandler((result) =>
                    {
                        // The screen is closed only from this callback, after the notice is
                        // dismissed.
                        OnClosed();
                    }));
            }
        }

        private void btnCalibrate_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (Cognex.Telvaren.Diagnostics.TelvarenBullInChinaShop.AutomatedTestingActive)
                {
                    return;
                }
                // can we launch touch screen calibration?? if not, they need to confirm and restart...
                else if (RestartRequired == true)
                {
                    // restart, calibrate...
                    TelvarenMessageBox.Show(this, Strings.BeforeCalibrationCanOccurTheSystemWillBeRestartedToApplyAllPendingChanges,
                                        Strings.AreYouSure, MessageBoxButtons.OKCancel, new TelvarenScreenClosedHandler((result) =>
                                        {
                                            if ( result == TelvarenDialogResult.OK )
                                                ApplyNewSettingsAndRestart();
                                        })
                        );
                }
                else
                {
                    // With nothing pending, the calibration screen opens directly in this screen's
                    // container.
                    TelvarenTouchCalibrationScreen screen = new TelvarenTouchCalibrationScreen();
                    this.ScreenContainer.ShowScreen(screen, null);
                }
            }
            catch (Exception ex)
            {
                // Any exception from showing either screen is logged rather than propagated out of
                // the click handler.
                TelvarenApplication.LogCriticalException("btnCalibrate_Click",ex);
            }
        }

        /// <summary>
        /// Example: options {"640x480","800x600"} with init "1024x768" finds no match, so the array
        /// grows to three entries, init lands at index 2, and Value becomes 2. A null array with a
        /// non-empty init becomes {init} with Value 0. A non-empty array with an empty init selects
        /// index 0. An empty array is extended the same way as a missing match.
        /// </summary>
        private void InitializeOptionList(
            TelvarenEditOptionListControl control,
            ref string[] options,
            ref string init)
        {
            // Nothing to offer and no current value: the control shows a single "Not supported"
            // entry, Value keeps its designer value of -1, and the ref array is left unchanged, so
            // UpdateControls disables the list.
            if (options == null || options.Length == 0)
            {
                if (string.IsNullOrEmpty(init))
                {
                    control.Options = new string[] { "Not supported" };
                    return;
                }
            }

            // Find the index of the current value, if present in the options array.
            int index = -1;

            if (options == null)
            {
                options = new string[0];
            }
            else if (!string.IsNullOrEmpty(init))
            {
                for (int i = 0; i < options.Length; ++i)
                {
                    if (options[i] == init)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else
            {
                index = 0;
            }

            // Add the current value to the list of options, if it wasn't already.
            if (index < 0)
            {
                int cLength = options.Length + 1;

                // Add the value to the end of the options array!
                string[] temp = options; // copy old array reference
                // Arrays cannot grow in place, so a new array one longer is allocated and the old
                // entries copied in before appending.
                options = new string[cLength]; // create new array
                temp.CopyTo(options, 0); // copy old array

                // add new element
                options[cLength - 1] = init;
                index = cLength - 1;
            }

            // Initialize the option control.
            control.Options = options;
            control.Value = index;
        }

        /// <summary>
        /// Holds the same two checks as btnOK_Click, including the "None" mapping, so calibration
        /// and OK agree on when a restart is pending.
        /// </summary>
        private bool RestartRequired
        {
            get
            {
                if (optScreenResolution.Enabled && _displayResolutions[optScreenResolution.Value] != _initialResolution)
                    return true;

                if (optTouchScreen.Enabled && (_touchProtocols[optTouchScreen.Value] == Strings.None ? "None" : _touchProtocols[optTouchScreen.Value]) != _initialTouch)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the base class still
            // runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenVisionViewVGADisplaySettingsScreen));
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpAlign = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpTouch = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.telvarenLabel2 = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.optTouchScreen = new Cognex.Telvaren.Controls.TelvarenEditOptionListControl();
            this.btnCalibrate = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpDisplaySettings = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.optScreenResolution = new Cognex.Telvaren.Controls.TelvarenEditOptionListControl();
            this.telvarenLabel1 = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpAlign.SuspendLayout();
            this.grpTouch.SuspendLayout();
            this.grpDisplaySettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.LeftAndRightOnly;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(207)))));
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // grpAlign
            // 
            resources.ApplyResources(this.grpAlign, "grpAlign");
            this.grpAlign.BackColor = System.Drawing.Color.Gray;
            this.grpAlign.Controls.Add(this.grpTouch);
            this.grpAlign.Controls.Add(this.grpDisplaySettings);
            this.grpAlign.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpAlign.Name = "grpAlign";
            this.grpAlign.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpAlign.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // grpTouch
            // 
            resources.ApplyResources(this.grpTouch, "grpTouch");
            this.grpTouch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpTouch.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpTouch.Border.Margin = 0;
            this.grpTouch.Controls.Add(this.telvarenLabel2);
            this.grpTouch.Controls.Add(this.optTouchScreen);
            this.grpTouch.Controls.Add(this.btnCalibrate);
            this.grpTouch.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpTouch.Name = "grpTouch";
            this.grpTouch.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpTouch.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // telvarenLabel2
            // 
            this.telvarenLabel2.BackColor = System.Drawing.Color.Transparent;
            this.telvarenLabel2.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.telvarenLabel2.Border.IndentSize = 0;
            this.telvarenLabel2.Border.Margin = 0;
            this.telvarenLabel2.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.telvarenLabel2.Border.Size = 0;
            this.telvarenLabel2.TelvarenImage = null;
            resources.ApplyResources(this.telvarenLabel2, "telvarenLabel2");
            this.telvarenLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(207)))));
            this.telvarenLabel2.Image = null;
            this.telvarenLabel2.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.telvarenLabel2.Name = "telvarenLabel2";
            this.telvarenLabel2.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // optTouchScreen
            // 
            resources.ApplyResources(this.optTouchScreen, "optTouchScreen");
            this.optTouchScreen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.optTouchScreen.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.optTouchScreen.Icon = null;
            this.optTouchScreen.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.optTouchScreen.Name = "optTouchScreen";
            this.optTouchScreen.Options = new string[] { "" };
            this.optTouchScreen.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.optTouchScreen.TextDecoration.DropShadow = true;
            this.optTouchScreen.Value = -1;
            this.optTouchScreen.ValueEdited += new System.EventHandler(this.optionsEdited);
            // 
            // btnCalibrate
            // 
            resources.ApplyResources(this.btnCalibrate, "btnCalibrate");
            this.btnCalibrate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCalibrate.TelvarenDisabledImage = null;
            this.btnCalibrate.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCalibrate.DisabledImage = null;
            this.btnCalibrate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(207)))));
            this.btnCalibrate.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CalibrateTouch;
            this.btnCalibrate.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnCalibrate.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCalibrate.Latched = false;
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Pushed = false;
            this.btnCalibrate.PushedBackgroundImage = null;
            this.btnCalibrate.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnCalibrate.TextDecoration.DropShadow = true;
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // grpDisplaySettings
            // 
            resources.ApplyResources(this.grpDisplaySettings, "grpDisplaySettings");
            this.grpDisplaySettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpDisplaySettings.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpDisplaySettings.Border.Margin = 0;
            this.grpDisplaySettings.Controls.Add(this.optScreenResolution);
            this.grpDisplaySettings.Controls.Add(this.telvarenLabel1);
            this.grpDisplaySettings.ForeColor = System.Drawing.Color.Black;
            this.grpDisplaySettings.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grpDisplaySettings.Name = "grpDisplaySettings";
            this.grpDisplaySettings.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpDisplaySettings.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // optScreenResolution
            // 
            resources.ApplyResources(this.optScreenResolution, "optScreenResolution");
            this.optScreenResolution.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.optScreenResolution.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.optScreenResolution.Icon = null;
            this.optScreenResolution.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.optScreenResolution.Name = "optScreenResolution";
            this.optScreenResolution.Options = new string[] { "" };
            this.optScreenResolution.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.optScreenResolution.TextDecoration.DropShadow = true;
            this.optScreenResolution.Value = -1;
            this.optScreenResolution.ValueEdited += new System.EventHandler(this.optionsEdited);
            // 
            // telvarenLabel1
            // 
            this.telvarenLabel1.BackColor = System.Drawing.Color.Transparent;
            this.telvarenLabel1.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.telvarenLabel1.Border.IndentSize = 0;
            this.telvarenLabel1.Border.Margin = 0;
            this.telvarenLabel1.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.telvarenLabel1.Border.Size = 0;
            this.telvarenLabel1.TelvarenImage = null;
            resources.ApplyResources(this.telvarenLabel1, "telvarenLabel1");
            this.telvarenLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(207)))));
            this.telvarenLabel1.Image = null;
            this.telvarenLabel1.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.telvarenLabel1.Name = "telvarenLabel1";
            this.telvarenLabel1.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(207)))));
            this.btnOk.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnOk.TextDecoration.DropShadow = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(207)))));
            this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnCancel.TextDecoration.DropShadow = true;
            // 
            // TelvarenVisionViewVGADisplaySettingsScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.grpAlign);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblTitle);
            this.Name = "TelvarenVisionViewVGADisplaySettingsScreen";
            resources.ApplyResources(this, "$this");
            this.grpAlign.ResumeLayout(false);
            this.grpTouch.ResumeLayout(false);
            this.grpDisplaySettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
