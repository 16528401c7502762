/*
 * Acts as the view for an ImageSettingsController, which the constructor creates with this control
 * as its IImageSettingsView after the designer layout is built, and then fills both bit-depth
 * lists once. Checkbox toggles are forwarded to the controller. Every setting is exposed through
 * explicit IImageSettingsView members that map straight onto a checkbox, numeric edit, drop-down
 * list, label text or group visibility. Drop-down getters return a fallback value when nothing
 * usable is selected. The focus button only raises SetOverrideDistanceEvent to whoever subscribed
 * through the interface, and the override checkbox enables or disables the rest of the focus row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The ImageSettingsControl is a user control that may be placed within a TabPage of a TabControl.
    /// It is used to display the image settings of an InSight vision sensor. These settings
    /// are general purpose ones (Bit Depth, Resolution and Max Rate) and which vary from model
    /// to model.
    /// </summary>
    internal partial class ImageSettingsControl : UserControl, IImageSettingsView, IFenvavelPermissionBased
    {
        /// <summary>
        /// Created in the constructor with this control as its view; Subject, InSight, OnOK and
        /// SensorRestartRequired all forward to it.
        /// </summary>
        private readonly ImageSettingsController mController;
        /// <summary>
        /// Holds display text for exactly two depths, D16 and D24; PopulateBitDepth looks up every
        /// enum value here.
        /// </summary>
        private readonly Dictionary<SolmetorColorBitDepth, String> mBitDepthText;
        /// <summary>
        /// Backing delegate for the explicit SetOverrideDistanceEvent; OnSetOverrideDistanceEvent
        /// copies it to a local and does nothing when it is null.
        /// </summary>
        private EventHandler mSetOverrideDistanceEvent;

        /// <summary>
        /// Initializes a new instance of the ImageSettingsControl class.
        /// </summary>
        public ImageSettingsControl()
        {
            // Must run first, because UpdateFocusControls and PopulateBitDepth both use controls
            // that InitializeComponent creates.
            InitializeComponent();
            // Matches the enabled state of the focus-row button and labels to the override
            // checkbox's initial state; it runs before mController is assigned and does not use
            // it.
            UpdateFocusControls();
            mController = new ImageSettingsController(this);
            mBitDepthText = new Dictionary<SolmetorColorBitDepth, string>
                                 {
                                     {SolmetorColorBitDepth.D16, InSightDisplay.Bit16},
                                     {SolmetorColorBitDepth.D24, InSightDisplay.Bit24}
                                 };
            // This must follow the dictionary setup, because PopulateBitDepth looks up the text
            // for every SolmetorColorBitDepth value. Any value without an entry makes the lookup throw.
            PopulateBitDepth();
        }

        #region UI Event Handlers

        /// <summary>
        /// Sends only the new checked state to the controller; the control itself changes nothing
        /// here.
        /// </summary>
        private void chkLiveLimitMaximumRate_CheckedChanged(object sender, EventArgs e)
        {
            mController.OnLiveLimitMaximumRateChanged(chkLiveLimitMaximumRate.Checked);
        }

        private void chkOnlineLimitMaximumRate_CheckedChanged(object sender, EventArgs e)
        {
            mController.OnOnlineLimitMaximumRateChanged(chkOnlineLimitMaximumRate.Checked);
        }

        /// <summary>
        /// Repeats the enable pass over every focus-row control except the checkbox itself.
        /// </summary>
        private void chkOverrideFocusOnJobLoad_CheckedChanged(object sender, EventArgs e)
        {
            UpdateFocusControls();
        }

        /// <summary>
        /// Raises the event with EventArgs.Empty; this control stores no focus position of its own.
        /// </summary>
        private void btnSetOverrideFocusPosition_Click(object sender, EventArgs e)
        {
            OnSetOverrideDistanceEvent(EventArgs.Empty);
        }
        #endregion

        #region IImageSettingsView Members

        /// <summary>
        /// The explicit implementations below are reachable only through an IImageSettingsView
        /// reference, such as the one handed to the controller.
        /// </summary>
        bool IImageSettingsView.LiveLimitMaximumRateEnabled
        {
            get
            {
                return chkLiveLimitMaximumRate.Enabled;
            }
            set
            {
                chkLiveLimitMaximumRate.Enabled = value;
            }
        }

        bool IImageSettingsView.LiveLimitMaximumRate
        {
            get
            {
                return chkLiveLimitMaximumRate.Checked;
            }
            set
            {
                chkLiveLimitMaximumRate.Checked = value;
            }
        }

        /// <summary>
        /// The decimal cast in the setter throws OverflowException for NaN, infinity or a float
        /// outside decimal's range.
        /// </summary>
        float IImageSettingsView.LiveMaxRate
        {
            get 
            {
                return (float)numLiveMaxRate.Value;
            }
            set
            {
                numLiveMaxRate.Value = (decimal)value;
            }
        }

        /// <summary>
        /// Set-only; dims the label and the numeric edit together so the rate row always shows one
        /// state.
        /// </summary>
        bool IImageSettingsView.LiveMaxRateEnabled
        {
            set
            {
                lblLiveMaxRate.Enabled = value;
                numLiveMaxRate.Enabled = value;
            }
        }

        SolmetorImageResolution IImageSettingsView.LiveResolution
        {
            get
            {
                // If nothing is selected, or the item is not a SolmetorImageResolution, this returns
                // the enum's default value and does not throw.
                return (cboLiveResolution.SelectedValue as SolmetorImageResolution?).GetValueOrDefault();
            }
            set
            {
                cboLiveResolution.SelectedValue = value;
            }
        }

        SolmetorColorBitDepth IImageSettingsView.LiveBitDepth
        {
            // Falls back to D16 when nothing is selected or the selection is not a
            // SolmetorColorBitDepth, whereas the resolution getters fall back to the enum's
            // default value.
            get { return (SolmetorColorBitDepth) (cboLiveBitDepth.SelectedValue as SolmetorColorBitDepth? ?? SolmetorColorBitDepth.D16); }
            set { cboLiveBitDepth.SelectedValue = value; }
        }

        bool IImageSettingsView.OnlineLimitMaximumRateEnabled
        {
            get
            {
                return chkOnlineLimitMaximumRate.Enabled;
            }
            set
            {
                chkOnlineLimitMaximumRate.Enabled = value;
            }
        }

        bool IImageSettingsView.OnlineLimitMaximumRate
        {
            get
            {
                return chkOnlineLimitMaximumRate.Checked;
            }
            set
            {
                chkOnlineLimitMaximumRate.Checked = value;
            }
        }

        /// <summary>
        /// Same conversion rule as LiveMaxRate: the setter's decimal cast throws for NaN, infinity
        /// or out-of-range floats.
        /// </summary>
        float IImageSettingsView.OnlineMaxRate
        {
            get
            {
                return (float)numOnlineMaxRate.Value;
            }
            set
            {
                numOnlineMaxRate.Value = (decimal)value;
            }
        }

        bool IImageSettingsView.OnlineMaxRateEnabled
        {
            set
            {
                lblOnlineMaxRate.Enabled = value;
                numOnlineMaxRate.Enabled = value;
            }
        }

        /// <summary>
        /// Items get their text from ImageSettingsController.GetResolutionText and carry the
        /// resolution as their value, which OnlineResolution reads back.
        /// </summary>
        void IImageSettingsView.PopulateOnlineResolutions(IEnumerable<SolmetorImageResolution> resolutions)
        {
            cboOnlineResolution.Populate(resolutions, ImageSettingsController.GetResolutionText);
        }

        void IImageSettingsView.PopulateLiveResolutions(IEnumerable<SolmetorImageResolution> resolutions)
        {
            cboLiveResolution.Populate(resolutions, ImageSettingsController.GetResolutionText);
        }

        /// <summary>
        /// Returns the enum's default value, without throwing, when nothing is selected or the
        /// selection is not a SolmetorImageResolution.
        /// </summary>
        SolmetorImageResolution IImageSettingsView.OnlineResolution
        {
            get 
            { 
                return (cboOnlineResolution.SelectedValue as SolmetorImageResolution?).GetValueOrDefault(); 
            }
            set 
            { 
                cboOnlineResolution.SelectedValue = value; 
            }
        }

        SolmetorColorBitDepth IImageSettingsView.OnlineBitDepth
        {
            // Uses the same D16 fallback as LiveBitDepth.
            get { return (SolmetorColorBitDepth)(cboOnlineBitDepth.SelectedValue as SolmetorColorBitDepth? ?? SolmetorColorBitDepth.D16); }
            set { cboOnlineBitDepth.SelectedValue = value; }
        }

        /// <summary>
        /// Hides rather than disables both bit-depth rows, so their layout space is given up.
        /// </summary>
        bool IImageSettingsView.BitDepthEnabled
        {
            set
            {
                pnlLiveBitDepth.Visible = value;
                pnlOnlineBitDepth.Visible = value;
            }
        }

        /// <summary>
        /// Support is stored as the group's visibility; in WinForms, reading Visible gives false
        /// while any parent is hidden, so the getter can return false after true was set.
        /// </summary>
        bool IImageSettingsView.WindowedResolutionSupported
        {
            get 
            { 
                return grpWindowedResolution.Visible; 
            }
            set 
            { 
                grpWindowedResolution.Visible = value; 
            }
        }

        /// <summary>
        /// Clears before adding so repeated assignments never duplicate entries; a null sequence
        /// makes Select throw ArgumentNullException.
        /// </summary>
        IEnumerable<SolmetorModelConfigItem> IImageSettingsView.SupportedResolutions
        {
            set
            {
                cboWindowedResolution.Items.Clear();
                cboWindowedResolution.Items.AddRange(value.Select(CreateItem));
            }
        }

        /// <summary>
        /// Shows the item's resolution text and keeps the config item itself as the value that
        /// WindowedResolution returns.
        /// </summary>
        private static RadListDataItem CreateItem(SolmetorModelConfigItem item) {
            return new RadListDataItem(item.GetResolutionText(), item);
        }

        SolmetorModelConfigItem IImageSettingsView.WindowedResolution
        {
            get 
            { 
                // This gives null when nothing is selected or the selection is not a
                // SolmetorModelConfigItem.
                return cboWindowedResolution.SelectedValue as SolmetorModelConfigItem; 
            }
            set 
            { 
                cboWindowedResolution.SelectedValue = value; 
            }
        }

        /// <summary>
        /// Same Visible caveat as WindowedResolutionSupported: the getter reflects parent
        /// visibility too.
        /// </summary>
        bool IImageSettingsView.FocusDistanceSupported
        {
            get
            {
                return grpFocus.Visible;
            }
            set
            {
                grpFocus.Visible = value;
            }
        }

        /// <summary>
        /// Backed by the checkbox whose CheckedChanged handler enables or disables the rest of the
        /// focus row.
        /// </summary>
        bool IImageSettingsView.OverrideFocusOnJobLoad
        {
            get
            {
                return chkOverrideFocusOnJobLoad.Checked;
            }
            set
            {
                chkOverrideFocusOnJobLoad.Checked = value;
            }
        }

        /// <summary>
        /// Custom accessors store subscribers in mSetOverrideDistanceEvent, which the focus
        /// button's click raises through OnSetOverrideDistanceEvent.
        /// </summary>
        event EventHandler IImageSettingsView.SetOverrideDistanceEvent
        {
            add { mSetOverrideDistanceEvent += value; }
            remove { mSetOverrideDistanceEvent -= value; }
        }

        /// <summary>
        /// The override distance exists only as label text; before any set, the getter returns the
        /// text the designer resources gave the label.
        /// </summary>
        string IImageSettingsView.CurrentDistanceOverride
        {
            get 
            {
                return lblOverrideFocusPosition.Text;
            }
            set
            {
                lblOverrideFocusPosition.Text = value;
            }
        }

        /// <summary>
        /// Like CurrentDistanceOverride, this is only label text and is not parsed or checked.
        /// </summary>
        string IImageSettingsView.CurrentDistance
        {
            get
            {
                return lblCurrentFocusPosition.Text;
            }
            set
            {
                lblCurrentFocusPosition.Text = value;
            }
        }
        #endregion
    }
}
