/*
 * Edits the host name, port and packet type of an ITcpIpSettingsProtocol. Assigning Protocol
 * copies its values into the editors with the change handlers detached, so loading neither writes
 * back nor sets Dirty. After that, each edit writes straight to the protocol and sets Dirty.
 * Assigning EZSystem enables the editors only when the InSight is online.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Common;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.Explorer.InSight.EZBuilderView.Internal;


namespace Cognex.InSight.EZBuilderView.Protocols
{
    public partial class TcpIpSettingsControl : UserControl, IEasyBuilderProtocolControl
    {
        private EasyBuilderSystem mEasyBuilderSystem;
        private ITcpIpSettingsProtocol mProtocol;
        /// <summary>
        /// Becomes true on the first edit and is not reset anywhere in this class.
        /// </summary>
        private bool mDirty = false;

        public TcpIpSettingsControl()
        {
            InitializeComponent();
        }

        #region "Public Properties (IEasyBuilderProtocolControl)"
        public EasyBuilderSystem EZSystem
        {
            get { return mEasyBuilderSystem; }
            set
            {
                mEasyBuilderSystem = value;
                if (mEasyBuilderSystem != null)
                {
                    // When the system is not online, all three editors are disabled. A null system
                    // leaves their enabled state unchanged.
                    bool online = (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online);
                    txtTcpHostName.Enabled = online;
                    updPort.Enabled = online;
                    cboTcpPacketType.Enabled = online;
                }
            }
        }

        public ITcpIpSettingsProtocol Protocol
        {
            get { return mProtocol; }
            set
            {
                mProtocol = value;
                if (mProtocol != null)
                {
                    txtTcpHostName.TextChanged -= new EventHandler(txtTcpHostName_TextChanged);
                    txtTcpHostName.Text = mProtocol.HostName;
                    txtTcpHostName.TextChanged += new EventHandler(txtTcpHostName_TextChanged);
                    cboTcpPacketType.SelectedIndexChanged -= new EventHandler(cboTcpPacketType_SelectedIndexChanged);
                    // The combo box index is the enum's numeric value, so the four designer items
                    // must stay in enum order. A value outside 0..3 makes SelectedIndex throw.
                    cboTcpPacketType.SelectedIndex = (int) mProtocol.PacketType;
                    cboTcpPacketType.SelectedIndexChanged += new EventHandler(cboTcpPacketType_SelectedIndexChanged);
                    updPort.ValueChanged -= new EventHandler(updPort_ValueChanged);
                    updPort.Leave -= new EventHandler(updPort_Leave);
                    // NumericUpDown rejects values outside its designer range of 1..65535 with
                    // ArgumentOutOfRangeException. Leave is detached as well, so loading the value
                    // cannot mark the control dirty.
                    updPort.Value = mProtocol.PortNumber;
                    updPort.ValueChanged += new EventHandler(updPort_ValueChanged);
                    updPort.Leave += new EventHandler(updPort_Leave);
                }
            }
        }

        public bool Dirty
        {
            get { return mDirty; }
        }

        public event EventHandler DirtyChanged;
        #endregion
        
        #region Event Handlers

        /// <summary>
        /// The designer wires these handlers, so an edit before Protocol is assigned would
        /// dereference a null mProtocol.
        /// </summary>
        private void txtTcpHostName_TextChanged(object sender, EventArgs e)
        {
            mProtocol.HostName = txtTcpHostName.Text;
            mDirty = true;
        }

        private void cboTcpPacketType_SelectedIndexChanged(object sender, EventArgs e)
        {
            mProtocol.PacketType = (EasyBuilderTcpPacketType)cboTcpPacketType.SelectedIndex;
            mDirty = true;
        }

        private void updPort_ValueChanged(object sender, EventArgs e)
        {
            mProtocol.PortNumber = (int)updPort.Value;
            mDirty = true;
        }

        /// <summary>
        /// Writes and marks dirty only when the spinner value differs from the protocol's port.
        /// Leaving the control without a change keeps Dirty as it was.
        /// </summary>
        private void updPort_Leave(object sender, EventArgs e)
        {
            int port = (int)updPort.Value;
            if (mProtocol.PortNumber != port)
            {
                mProtocol.PortNumber = port;
                mDirty = true;
            }
        }
        #endregion
    }
}
