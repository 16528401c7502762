/*
 * A button strip for dialogs, anchored to the bottom of its container. It holds OK, Cancel, an
 * optional extra button and an Apply button in a table laid out by the designer code. Most
 * properties read and write the buttons' own state directly, and Mode applies preset visibility
 * combinations. When the panel sits on a form, it registers OK and Cancel as the form's accept and
 * cancel buttons. Clicking either one sets the form's DialogResult and closes the form. Error and
 * warning text appear through two ErrorProviders attached to the OK button, and the interface
 * members supply naming checks, tab order, access-key buttons and layout constraints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.UI.Resources;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    public partial class OkayCancelPanel : UserControl, IReportErrors, ITabOrderProvider, IProvideAltKeys, IBoundsCheckOverride, IHaveLayoutConstraints, ICognexControl
    {
        /// <summary>
        /// Backing field for ShowCancelAsClose; the Cancel text is rewritten only when this value
        /// actually changes.
        /// </summary>
        private bool mCancelAsClose;
        /// <summary>
        /// Backing field for Mode; it starts at Normal (the enum's zero value), so UpdateMode does
        /// not run until a different mode is assigned.
        /// </summary>
        private PanelMode mMode;

        /// <summary>
        /// The Ok* properties are alternate names for the Okay* properties, so both names read and
        /// write the same button state.
        /// </summary>
        [DefaultValue(true)]
        public bool OkEnabled
        {
            get { return OkayEnabled; }
            set { OkayEnabled = value; }
        }

        [DefaultValue(true)]
        public bool OkVisible
        {
            get { return OkayVisible; }
            set { OkayVisible = value; }
        }

        public string OkErrorProviderMessage
        {
            get { return OkayErrorProviderMessage; }
            set { OkayErrorProviderMessage = value; }
        }

        public OkayCancelPanel()
        {
            // Must run first, because the button and ErrorProvider fields used below are created
            // inside InitializeComponent.
            InitializeComponent();

            // we can't seem to be able to anchor it differently in the designer, so do it here
            Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // the logic for laying out the buttons inside the table expects zero margins to be used
            Margin = new Padding(0);

            // Puts both icons on the left side of the OK button instead of the ErrorProvider
            // default (middle right).
            erpOkayButtonError.SetIconAlignment(btnOkay, ErrorIconAlignment.MiddleLeft);
            erpOkayButtonWarning.SetIconAlignment(btnOkay, ErrorIconAlignment.MiddleLeft);
        }

        public event EventHandler ExtraButtonClicked;

        /// <summary>
        /// Wired to btnExtra.Click in the designer code. It re-raises the click with the panel as
        /// sender and empty args, not the button's own arguments; copying to a local avoids a race
        /// with unsubscribing.
        /// </summary>
        protected virtual void OnExtraButtonClicked(object sender, EventArgs e)
        {
            var eh = ExtraButtonClicked;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

        public event EventHandler ApplyClicked;

        /// <summary>
        /// Unlike the extra button, this passes through the Apply button's sender and args, so
        /// subscribers see the button, not the panel.
        /// </summary>
        protected virtual void OnApplyButtonClicked(object sender, EventArgs e)
        {
            var eh = ApplyClicked;
            if (eh != null)
            {
                eh(sender, e);
            }
        }

        /// <summary>
        /// Overridden only to attach the DefaultValue attribute for designer serialization; the
        /// behavior is unchanged from the base.
        /// </summary>
        [DefaultValue(true)]
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        /// <summary>
        /// Overridden as the designer sets a default margin of 3 even though we don't want one. 
        /// </summary>
        [DefaultValue(typeof(Padding), "0, 0, 0, 0")]
        public new Padding Margin
        {
            get
            {
                return base.Margin;
            }
            set
            {
                base.Margin = value;
            }
        }

        /// <summary>
        /// The Enabled and Visible properties keep no copy of their own: each one reads and writes
        /// the button, so they always reflect the button's current state.
        /// </summary>
        [DefaultValue(true)]
        public bool OkayEnabled
        {
            get { return btnOkay.Enabled; }
            set { btnOkay.Enabled = value; }
        }

        [DefaultValue(true)]
        public bool CancelEnabled
        {
            get { return btnCancel.Enabled; }
            set { btnCancel.Enabled = value; }
        }

        [DefaultValue(true)]
        public bool ExtraEnabled
        {
            get { return btnExtra.Enabled; }
            set { btnExtra.Enabled = value; }
        }

        [DefaultValue(true)]
        public bool ApplyEnabled
        {
            get { return btnApply.Enabled; }
            set { btnApply.Enabled = value; }
        }

        [DefaultValue(true)]
        public bool OkayVisible
        {
            get { return btnOkay.Visible; }
            set { btnOkay.Visible = value; }
        }

        [DefaultValue(true)]
        public bool CancelVisible
        {
            get { return btnCancel.Visible; }
            set { btnCancel.Visible = value; }
        }

        /// <summary>
        /// DefaultValue only affects designer serialization and reset. Mode Apply is the only mode
        /// that turns this button on.
        /// </summary>
        [DefaultValue(false)]
        public bool ApplyVisible
        {
            get { return btnApply.Visible; }
            set { btnApply.Visible = value; }
        }

        /// <summary>
        /// The ampersand marks the access key (Alt+C here, Alt+O for OK) in Windows Forms button
        /// text.
        /// </summary>
        [DefaultValue("&Cancel")]
        [Localizable(true)]
        public string CancelText
        {
            get { return btnCancel.Text; }
            set { btnCancel.Text = value; }
        }

        [DefaultValue("&OK")]
        [Localizable(true)]
        public string OkayText
        {
            get { return btnOkay.Text; }
            set { btnOkay.Text = value; }
        }

        [DefaultValue("")]
        [Localizable(true)]
        public string ExtraButtonText
        {
            get { return btnExtra.Text; }
            set
            {
                // Visibility follows the text: a null or empty value hides the extra button, and
                // any other text shows it. No separate visibility property exists for it.
                btnExtra.Visible = !string.IsNullOrEmpty(value);
                btnExtra.Text = value;
            }
        }

        public string OkayErrorProviderMessage
        {
            // The message is stored per control inside the ErrorProvider. Setting an empty string
            // removes the icon.
            get { return erpOkayButtonError.GetError(btnOkay); }
            set { erpOkayButtonError.SetError(btnOkay, value); }
        }

        public string OkayWarningProviderMessage
        {
            get { return erpOkayButtonWarning.GetError(btnOkay); }
            set { erpOkayButtonWarning.SetError(btnOkay, value); }
        }

        /// <summary>The severity the OK button's warning icon stands for.</summary>
        [DefaultValue(IconSeverities.None)]
        public IconSeverities OkayWarningProviderSeverity { get; set; }

        /// <summary>The severity the OK button's error icon stands for.</summary>
        [DefaultValue(IconSeverities.None)]
        public IconSeverities OkErrorProviderSeverity { get; set; }

        /// <summary>The OK button's scaling in percent up to 96 DPI, as the dialogs' designer code sets it.</summary>
        [DefaultValue(100)]
        public int OkScalingUntil96 { get; set; } = 100;

        [DefaultValue(false)]
        public bool ShowCancelAsClose
        {
            get { return mCancelAsClose; }
            set
            {
                // Setting true swaps in the localized Close text, and setting false puts back the
                // localized Cancel text. Either change overwrites any custom CancelText.
                if (mCancelAsClose != value)
                {
                    mCancelAsClose = value;
                    btnCancel.Text = mCancelAsClose ? UIControls.Close : UIControls.Cancel;
                }
            }
        }

        /// <summary>
        /// Presets of button visibility applied by UpdateMode when Mode changes.
        /// </summary>
        public enum PanelMode
        {
            Normal,
            Close,
            OkayOnly,
            Apply
        }
        
        [Description("Determines the way that the panel operates")]
        [DefaultValue(PanelMode.Normal)]
        public PanelMode Mode
        {
            get { return mMode; }
            set
            {
                // Assigning the current mode again does nothing, even if individual visibility
                // properties were changed since the mode was last applied.
                if (mMode != value)
                {
                    mMode = value;
                    UpdateMode(mMode);
                }
            }
        }

        /// <summary>
        /// <para>In the default shipping configuration, the Escape and Enter keys are hardwired to emulate
        /// the Cancel and OK buttons, respectively.  However, we want to disable this behavior in forms
        /// (notably the Device Manager and Network Settings) where the dialog is not used for setting
        /// properties but for another purpose.</para>
        /// <para>This method sets the AcceptButton and CancelButton properties to enable this behavior again.</para>
        /// </summary>
        public void SetDefaultButtons()
        {
            // Does nothing while the panel is not inside a form.
            if (ParentForm != null)
            {
                ParentForm.AcceptButton = btnOkay;
                ParentForm.CancelButton = btnCancel;
            }
        }

        /// <summary>
        /// The error takes precedence over the status. For example, ("Saving", "Bad value") shows
        /// only the error icon and clears the warning, ("Saving", "") shows only the warning, and
        /// two empty strings clear both.
        /// </summary>
        public void SetErrorAndWarningMessages(string statusText, string errorText)
        {
            if (!string.IsNullOrEmpty(errorText))
            {
                OkErrorProviderMessage = errorText;
                OkayWarningProviderMessage = string.Empty;
            }
            else if (!string.IsNullOrEmpty(statusText))
            {
                OkErrorProviderMessage = string.Empty;
                OkayWarningProviderMessage = statusText;
            }
            else
            {
                OkErrorProviderMessage = string.Empty;
                OkayWarningProviderMessage = string.Empty;
            }
        }

        /// <summary>
        /// Clicks the OK button programmatically, so it goes through btnOkay_Click and sets
        /// DialogResult and closes the form just like a user click.
        /// </summary>
        public void PerformAccept()
        {
            btnOkay.PerformClick();
        }

        public void PerformCancel()
        {
            btnCancel.PerformClick();
        }

        /// <summary>
        /// ParentForm is null until the control's parent chain reaches a form. OnLoad repeats this
        /// registration for the case where the parent was set before the chain reached a form.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (ParentForm != null)
            {
                ParentForm.AcceptButton = btnOkay;
                ParentForm.CancelButton = btnCancel;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Because this runs at load, a form that wants Enter and Escape not to reach these
            // buttons must clear AcceptButton and CancelButton after the panel has loaded.
            if (ParentForm != null)
            {
                ParentForm.AcceptButton = btnOkay;
                ParentForm.CancelButton = btnCancel;
            }
        }

        private void btnOkay_Click(object sender, EventArgs e)
        {
            // The result is set before closing, so whoever shows the dialog reads OK.
            ParentForm.DialogResult = DialogResult.OK;
            CloseForm();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ParentForm.DialogResult = DialogResult.Cancel;
            CloseForm();
        }

        /// <summary>
        /// Shared by the OK and Cancel handlers; it is skipped when the panel has no parent form.
        /// </summary>
        private void CloseForm()
        {
            if (ParentForm != null)
            {
                ParentForm.Close();
            }
        }

        /// <summary>
        /// Each case sets only the properties it lists, and any property not listed keeps its
        /// current value.
        /// </summary>
        private void UpdateMode(PanelMode mode)
        {
            switch (mode)
            {
                case PanelMode.Normal:
                    OkayVisible = true;
                    CancelVisible = true;
                    break;
                case PanelMode.Close:
                    OkayVisible = false;
                    CancelVisible = true;
                    ShowCancelAsClose = true;
                    break;
                case PanelMode.OkayOnly:
                    OkayVisible = true;
                    CancelVisible = false;
                    break;
                case PanelMode.Apply:
                    OkayVisible = true;
                    CancelVisible = true;
                    ApplyVisible = true;
                    break;
                default:
                    // Reached only for values outside the declared members, such as an integer
                    // cast to PanelMode.
                    throw new ArgumentOutOfRangeException("mode");
            }
        }

        void IReportErrors.ReportErrors(ErrorReporter reporter)
        {
            // Accepts exactly two names; any other Name, including an empty one, produces a
            // report.
            if (Name != "pnlOkayCancel" && Name != "pnlOkCancel")
            {
                reporter.ReportError("OkayCancelPanel does not have a name of pnlOkayCancel or pnlOkCancel");
            }
        }

        Control[] ITabOrderProvider.GetChildrenInTabOrder(Control parentControl)
        {
            // The order extra, OK, Cancel, Apply follows the table columns 1 to 4 assigned in the
            // designer code. Any other container gets null.
            if (parentControl == pnlLayout)
            {
                return new Control[]
                {
                    btnExtra,
                    btnOkay,
                    btnCancel,
                    btnApply
                };
            }
            return null;
        }

        IEnumerable<Control> IProvideAltKeys.GetRegisteredAltKeys()
        {
            // Includes only visible Button descendants, so hidden buttons such as Apply outside
            // Apply mode contribute no access keys. The final OfType only widens the element type
            // to Control.
            return this.IterateAllChildren(int.MaxValue).OfType<Button>().Where(b => b.Visible).OfType<Control>();
        }

        /// <summary>
        /// Asks the layout logic to autosize the buttons.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true
            };
        }
    }
}
