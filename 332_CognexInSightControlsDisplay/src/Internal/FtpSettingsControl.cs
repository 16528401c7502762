/*
 * Serves as the WinForms view for FTP settings, while an FtpSettingsController created in the
 * constructor holds the logic and the Subject. Edits made by the user flow out through TextChanged
 * handlers into the controller's On...Changed methods. The controller writes values back through
 * the IFtpSettingsView properties, the LocalPortError text and CanAccept, which raises
 * CanAcceptChanged. Host code sets Subject, may call SetTelnetPort, and calls OnOK to commit.
 * Permissions and resizing are handled separately, through UpdatePermissions and GetResizeRequest.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls;
using CheckBox = Cognex.InSight.Controls.UI.CheckBox;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// 	The UI for FTP Setings used within the protocol editor.
	/// </summary>
    internal partial class FtpSettingsControl : UserControl, IFtpSettingsView, IFenvavelPermissionBased, IRequestResize
    {
        /// <summary>
        /// These control fields are declared here rather than in the designer file, but
        /// InitializeComponent creates and lays them out.
        /// </summary>
        private CheckBox chkPassiveTransfers;
        private System.Windows.Forms.Label m_lblRemotePort;
        private System.Windows.Forms.Label m_lblLocalPort;
        private System.Windows.Forms.Label m_lblConnectionRetry;
        private System.Windows.Forms.Label m_lblReadTimeout;
        private System.Windows.Forms.Label m_lblIdleTimeout;
        private NumericEdit m_numRemotePort;
        private NumericEdit m_numLocalPort;
        private NumericEdit m_numConnectionRetries;
        private NumericEdit m_numReadTimeout;
        private NumericEdit m_numIdleTimeout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Created once in the constructor and given this view, so the view holds no settings state
        /// of its own beyond mCanAccept.
        /// </summary>
        private readonly FtpSettingsController m_Controller;

        public FtpSettingsControl()
        {
            // Must run first, because the controller and the handler subscriptions below need the
            // edits to exist.
            InitializeComponent();
            m_Controller = new FtpSettingsController(this);

            // Subscribing only after InitializeComponent means the designer's initial Value of 1
            // is never reported to the controller. TextChanged fires on every text change, not
            // only on committed values, and each handler reads Value cast to int.
            m_numIdleTimeout.TextChanged += 
                m_numIdleTimeout_TextChanged;
            m_numReadTimeout.TextChanged += 
                m_numReadTimeout_TextChanged;
            m_numConnectionRetries.TextChanged += 
                m_numConnectionRetries_TextChanged;
            m_numLocalPort.TextChanged += 
                m_numLocalPort_TextChanged;
            m_numRemotePort.TextChanged += 
                m_numRemotePort_TextChanged;
        }

        #region Properties

        /// <summary>
        /// Pure pass-through, so any loading or validation that assigning a subject triggers
        /// happens inside the controller.
        /// </summary>
        public SolmetorFtpSettings Subject
        {
            get { return m_Controller.Subject; }
            set { m_Controller.Subject = value; }
        }

        public void SetTelnetPort(int port)
        {
            m_Controller.SetTelnetPort(port);
        }

        public void OnOK()
        {
            m_Controller.OnOK();
        }

        #endregion // Properties

        #region Event handling

        #region IFtpSettingsView implementation

        /// <summary>
        /// Starts true, so the host sees the settings as acceptable until the controller says
        /// otherwise.
        /// </summary>
        private bool mCanAccept = true;

        public event EventHandler CanAcceptChanged;

        protected virtual void OnCanAcceptChanged(EventArgs e)
        {
            CanAcceptChanged?.Invoke(this, e);
        }
        #endregion // IFtpSettingsView implementation
        #endregion // Event handling

        #region Control Event Handling

        /// <summary>
        /// Hands the current value to the controller, which may respond by setting LocalPortError
        /// or CanAccept on this view.
        /// </summary>
        private void m_numIdleTimeout_TextChanged(object sender, EventArgs e)
        {
            m_Controller.OnIdleTimeoutChanged((int) m_numIdleTimeout.Value);
        }

        private void m_numReadTimeout_TextChanged(object sender, EventArgs e)
        {
            m_Controller.OnReadTimeoutChanged((int)m_numReadTimeout.Value);
        }

        private void m_numConnectionRetries_TextChanged(object sender, EventArgs e)
        {
            m_Controller.OnConnectionRetriesChanged((int)m_numConnectionRetries.Value);
        }

        private void m_numLocalPort_TextChanged(object sender, EventArgs e)
        {
            m_Controller.OnLocalPortChanged((int)m_numLocalPort.Value);
        }

        private void m_numRemotePort_TextChanged(object sender, EventArgs e)
        {
            m_Controller.OnRemotePortChanged((int)m_numRemotePort.Value);
        }

        /// <summary>
        /// Forwards the checkbox state to the controller in the same way the numeric handlers
        /// forward their values.
        /// </summary>
        private void m_chkPassiveTransfers_CheckedChanged(object sender, EventArgs e)
        {
            m_Controller.OnPassiveTransfersEnabledChanged(chkPassiveTransfers.Checked);
        }
        #endregion // Control Event Handling

        #region IFtpSettingsView implementation

        #region IProtocolSettingsCommonView implementation

        /// <summary>
        /// Hidden from the designer and never serialized, so InitializeComponent never captures a
        /// runtime value; only the controller sets it.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IdleTimeout
        {
            get => (int) m_numIdleTimeout.Value;
            // The edit's designer Maximum bounds this value, for example 10000 for the idle
            // timeout.
            set => m_numIdleTimeout.Value = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ReadTimeout
        {
            get => (int) m_numReadTimeout.Value;
            set => m_numReadTimeout.Value = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ConnectionRetries
        {
            get => (int) m_numConnectionRetries.Value;
            // The designer limits this edit to the range 1 through 10.
            set => m_numConnectionRetries.Value = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int LocalPort
        {
            get => (int) m_numLocalPort.Value;
            set => m_numLocalPort.Value = value;
        }

        /// <summary>
        /// Explicit interface member, so only the controller sees it through IFtpSettingsView. The
        /// text is shown by errorProvider1 beside the local port edit.
        /// </summary>
        string IFtpSettingsView.LocalPortError
        {
            get => errorProvider1.GetError(m_numLocalPort);
	        set => errorProvider1.SetError(m_numLocalPort, value);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RemotePort
        {
            get => (int) m_numRemotePort.Value;
            // The designer limits this edit to the range 1 through 65535, the same as the local
            // port.
            set => m_numRemotePort.Value = value;
        }
        #endregion

        #region IProtocolSettingsView implementation

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PassiveTransfersEnabled
        {
            get => chkPassiveTransfers.Checked;
            set => chkPassiveTransfers.Checked = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanAccept
        {
            get => mCanAccept;
	        // Raises CanAcceptChanged on every assignment, even when the value does not change.
	        set
	        {
		        mCanAccept = value;
		        OnCanAcceptChanged(EventArgs.Empty);
	        }
        }
        #endregion // IProtocolSettingsView

        #region IFenvavelPermissionBased implementation

        public void UpdatePermissions(
			ISolmetorConnectedUser inSightUser, 
			ISolmetorConnectedUser explorerUser)
        {
            // Disabling this UserControl also disables every child edit and the checkbox. Only the
            // "IS.CFG" modify permission of inSightUser decides the result.
            Enabled = inSightUser.HasModifyPermission(
                "IS.CFG");
        }
        #endregion

        #region IRequestResize implementation

        public ResizeRequest GetResizeRequest()
        {
            // Requests the gap between the table's preferred size and its current size. For
            // example, a preferred 300x200 against a current 250x200 gives 50x0.
            return ResizeRequest.RequestWidthChange(
                tableLayoutPanel1.PreferredSize -
                    tableLayoutPanel1.Size, 
                false);
        }
        #endregion
        #endregion // IFtpSettingsView implementation
    }
}
