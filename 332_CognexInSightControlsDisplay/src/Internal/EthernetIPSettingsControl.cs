using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Cognex.InSight.Controls.Edit;

namespace Cognex.InSight.Controls.Display.Internal
{
    [SuppressMessage("Microsoft.Design", "CA1036:OverrideMethodsOnComparableTypes",
        Justification = "Not Applicable to MFC code conversion.")]
    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
        Justification = "Not Applicable to MFC code conversion.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Not Applicable to MFC code conversion.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
        Justification = "Not Applicable to MFC code conversion.")]
    internal partial class EthernetIPSettingsControl : UserDataCacheBypassControl,
        IEthernetIPSettingsView
    {
        #region Data Members

        /// <summary>
        /// Controller that reads and commits the EtherNet/IP settings; it is given this control as
        /// its view.
        /// </summary>
        private readonly SolmetorEIPSettingsContoller mController;

        /// <summary>
        /// Holds the mode shared between the controller and the check box. The check box handler
        /// writes it and UpdateControl pushes it back into the box.
        /// </summary>
        private bool mEIPPnG5604Mode = false;

        #endregion Data Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EthernetIPSettingsControl"/> class.
        /// </summary>
        public EthernetIPSettingsControl()
        {
            this.InitializeComponent();

            // Created after InitializeComponent, so the check boxes already exist when the
            // controller receives this view.
            mController = new SolmetorEIPSettingsContoller(this);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the enable user data bypass check box.
        /// </summary>
        protected override Cognex.InSight.Controls.UI.CheckBox EnableUserDataBypassCheckBox
        {
            get
            {
                return this.chkEnableUserDataBypass;
            }
        }

        /// <summary>
        /// Visibility and enabled state move together, so a hidden box can never be toggled.
        /// </summary>
        public void EnablePnG5605ModeCheckbox(bool value)
        {
            this.chkEIPPnG5604Mode.Visible = value;
            this.chkEIPPnG5604Mode.Enabled = value;
        }

        #endregion Properties

        #region Implementation

        /// <summary>
        /// Gets or sets the inspection attached to this control;
        /// any changes to that inspection are lost unless
        /// the control is committed (via OnOK) to the inspection.
        /// </summary>
        /// <value>The inspection.</value>
        internal Cognex.InSight.SolmetorInSight InSight
        {
            // Passes straight through to the controller; this control keeps no copy of the
            // inspection.
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        /// <summary>
        /// Gets or sets the Tcp/IP settings.
        /// </summary>
        /// <value>The settings.</value>
        internal SolmetorEIPSettings Settings
        {
            get { return mController.Settings; }
            set { mController.Settings = value; }
        }

        /// <summary>
        /// Called when the OK button is pressed.
        /// </summary>
        internal void OnOK()
        {
            // The only path that writes edits back through the controller.
            mController.OnCommit();
        }

        /// <summary>
        /// Gets or sets the EIP PNG5604 mode.
        /// </summary>
        /// <value>The Eip PnG5604 mode, true for enabled.</value>
        public bool EIPPnG5604Mode
        {
            get { return mEIPPnG5604Mode; }
            set { mEIPPnG5604Mode = value; }
        }

        #endregion Implementation

        #region IView implementation

        /// <summary>
        /// Updates the control from the Eip tcp settings.
        /// </summary>
        public void UpdateControl()
        {
            // Assigns only on a difference. The CheckedChanged handler writes the same value back,
            // so the field and the box stay in step either way.
            if (chkEIPPnG5604Mode.Checked != mEIPPnG5604Mode)
            {
                chkEIPPnG5604Mode.Checked = mEIPPnG5604Mode;
            }
        }
        #endregion IView implementation

        #region private functions

        /// <summary>
        /// Raises the <see cref="CanAcceptChanged"/> event.
        /// </summary>
        /// <param name="e"><see cref="ControlDataValidEventArgs"/>
        /// instance containing the event data.</param>
        protected virtual void OnCanAcceptChanged(ControlDataValidEventArgs e)
        {
            // Raised with this control as sender; the dialog enables its OK button from
            // ControlDataIsValid.
            ControlDataValidEventHandler handler = this.CanAcceptChanged;
            if (handler != null)
            {
                this.CanAcceptChanged(this, e);
            }
        }
        #endregion private functions

        #region events

        /// <summary>
        /// Occurs when [can accept changed].
        /// </summary>
        public event ControlDataValidEventHandler CanAcceptChanged;
        #endregion events

        /// <summary>
        /// Every user toggle is stored at once, so EIPPnG5604Mode always matches the box.
        /// </summary>
        private void chkEIPPnG5604Mode_CheckedChanged(object sender, EventArgs e)
        {
            this.EIPPnG5604Mode = this.chkEIPPnG5604Mode.Checked;
        }
    }
}
