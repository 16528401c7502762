using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Control that provides the TCP and UDP settings.
	/// </summary>
	public partial class TcpUdpSettingsControl : UserControl, IEasyBuilderProtocolControl,
		IEasyBuilderProtocolCommitControl, ITcpUdpSettingsView
	{
		private readonly TcpUdpSettingsController mController;

		private bool mDirty;

		private bool mAllowBlankHostName;

		/// <summary>
		/// Constructor.
		/// </summary>
		public TcpUdpSettingsControl()
		{
			// The drop-downs are filled before the controller is created, so any selection the
			// controller writes through this view finds its items already present.
			InitializeComponent();
			InitializeDropDowns();

			mController = new TcpUdpSettingsController(this);
		}

		private void InitializeDropDowns()
		{
			// The item order must match the EasyBuilderTcpPacketType values, because TcpPacketType
			// casts SelectedIndex straight to that enum and back.
			cboTcpPacketType.Items.Add(Resources.EZBuilderView.StringCRLF);
			cboTcpPacketType.Items.Add(Resources.EZBuilderView.StringCR13);
			cboTcpPacketType.Items.Add(Resources.EZBuilderView.StringLF10);
			cboTcpPacketType.Items.Add(Resources.EZBuilderView.StringNullchar);
			cboTcpPacketType.SelectedIndexChanged += cboTcpPacketType_SelectedIndexChanged;

			// The item order must match the UdpServerClientMode values, because
			// UdpServerClientMode casts SelectedIndex straight to that enum and back.
			cboUdpMode.Items.Add(Resources.EZBuilderView.ClientUdpMode);
			cboUdpMode.Items.Add(Resources.EZBuilderView.ClientWResponseUdpMode);
			cboUdpMode.Items.Add(Resources.EZBuilderView.ServerUdpMode);
			cboUdpMode.Items.Add(Resources.EZBuilderView.ServerWResponseUdpMode);
			cboUdpMode.SelectedIndexChanged += cboUdpMode_SelectedIndexChanged;
		}

		#region IEasyBuilderProtocolControl Members

		/// <summary>
		/// Gets/sets the <see cref="EasyBuilderSystem"/> object to work with.
		/// </summary>
		public EasyBuilderSystem EasyBuilderSystem
		{
			get
			{
				return mController.EasyBuilderSystem;
			}
			set
			{
				mController.EasyBuilderSystem = value;
			}
		}

		/// <summary>
		/// Gets/Sets the <see cref="ITcpUdpProtocol"/> object to work with.
		/// </summary>
		public ITcpUdpProtocol Protocol
		{
			get
			{
				return mController.Protocol;
			}
			set
			{
				mController.Protocol = value;
			}
		}

		/// <summary>
		/// Gets/sets a <see cref="Boolean"/> value that indicates whether or not
		/// this control is dirty and should be applied.
		/// </summary>
		public bool Dirty
		{
			get
			{
				return mDirty;
			}
			set
			{
				// DirtyChanged is raised only on a false-to-true change. Clearing the flag, or
				// setting it to true again, raises nothing, and the sender is always null.
				if (mDirty != value)
				{
					mDirty = value;
					if (mDirty)
					{
						if (DirtyChanged != null)
						{
							DirtyChanged(null, EventArgs.Empty);
						}
					}
				}
			}
		}

		/// <summary>
		/// Event that is raised when it gets dirty.
		/// </summary>
		public event EventHandler DirtyChanged;

		#endregion

		private void txtHostName_TextChanged(object sender, EventArgs e)
		{
			Dirty = true;
		}

		private void txtHostName_Leave(object sender, EventArgs e)
		{
			UpdateErrorMessage();
		}

		/// <summary>
		/// Event handler for when the TCP packet type is changed.
		/// </summary>
		/// <param name="sender">The object that sent this event.</param>
		/// <param name="e">The arguments for this event.</param>
		private void cboTcpPacketType_SelectedIndexChanged(object sender, EventArgs e)
		{
			Dirty = true;
		}

		/// <summary>
		/// Event handler for when the port number is changed.
		/// </summary>
		/// <param name="sender">The object that sent this event.</param>
		/// <param name="e">The arguments for this event.</param>
		private void updPort_ValueChanged(object sender, System.EventArgs e)
		{
			Dirty = true;
		}

		private void updPort_Leave(object sender, EventArgs e)
		{
			UpdateErrorMessage();
		}

		/// <summary>
		/// Event handler for when the timeout value is changed.
		/// </summary>
		/// <param name="sender">The object that sent this event.</param>
		/// <param name="e">The arguments for this event.</param>
		private void numTimeout_ValueChanged(object sender, System.EventArgs e)
		{
			Dirty = true;
		}

		/// <summary>
		/// Event handler for the selected UDP mode changed.
		/// </summary>
		/// <param name="sender">The object that sent this event.</param>
		/// <param name="e">The arguments for this event.</param>
		private void cboUdpMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The controller is told first so that UpdateEnables and the error check see the new
			// mode's state. Editing is assumed, since the user can only change an enabled
			// drop-down.
			mController.OnUdpModeChanged();
			UpdateEnables(true);
			Dirty = true;
		}

		#region ITcpUdpSettingsView Members

		/// <summary>
		/// Gets/Sets the text of the <see cref="TextBox"/> that contains the host name.
		/// </summary>
		public string HostName
		{
			get
			{
				return txtHostName.Text;
			}
			set
			{
				// The handler is detached around a programmatic write so that loading values from
				// the protocol does not mark the settings dirty. The other view setters below
				// follow the same pattern.
				if (txtHostName.Text != value)
				{
					txtHostName.TextChanged -= txtHostName_TextChanged;
					txtHostName.Text = value;
					txtHostName.TextChanged += txtHostName_TextChanged;
				}
			}
		}

		/// <summary>
		/// Gets/Sets whether or not blank host names are allowed.
		/// </summary>
		public bool AllowBlankHostName
		{
			get
			{
				return mAllowBlankHostName;
			}
			set
			{
				mAllowBlankHostName = value;
			}
		}

		/// <summary>
		/// Gets/Sets the port number in the <see cref="NumericEdit"/>.
		/// </summary>
		public int PortNumber
		{
			get
			{
				return (int)numPort.Value;
			}
			set
			{
				if (numPort.Value != value)
				{
					numPort.ValueChanged -= updPort_ValueChanged;
					// Out-of-range values are clamped rather than rejected. For example, 0 becomes
					// 1 and 70000 becomes 65535, the designer's port limits.
					numPort.Value = (decimal)SolmetorMath.Clamp((decimal)value, numPort.Minimum, numPort.Maximum);
					numPort.ValueChanged += updPort_ValueChanged;
				}
			}
		}

		/// <summary>
		/// Gets/Sets the timeout value in the <see cref="NumericEdit"/>.
		/// </summary>
		public int Timeout
		{
			get
			{
				return (int)numTimeout.Value;
			}
			set
			{
				if (numTimeout.Value != value)
				{
					numTimeout.ValueChanged -= numTimeout_ValueChanged;
					// The value is clamped to the current MinTimeout and MaxTimeout. With the
					// designer limits, 50 becomes 100 and 20000 becomes 15000.
					numTimeout.Value = (decimal)SolmetorMath.Clamp((decimal)value, numTimeout.Minimum, numTimeout.Maximum);
					numTimeout.ValueChanged += numTimeout_ValueChanged;
				}
			}
		}

		/// <summary>
		/// Gets/Sets the mimimum value of the timeout in the <see cref="NumericEdit"/>.
		/// </summary>
		public int MinTimeout
		{
			get
			{
				return (int)numTimeout.Minimum;
			}
			set
			{
				if (numTimeout.Minimum != value)
				{
					numTimeout.Minimum = value;
				}
			}
		}

		/// <summary>
		/// Gets/Sets the maximum value of the timeout in the <see cref="NumericEdit"/>.
		/// </summary>
		public int MaxTimeout
		{
			get
			{
				return (int)numTimeout.Maximum;
			}
			set
			{
				if (numTimeout.Maximum != value)
				{
					numTimeout.Maximum = value;
				}
			}
		}

		/// <summary>
		/// Gets/Sets the <see cref="EasyBuilderTcpPacketType"/> in the <see cref="ComboBox"/>.
		/// </summary>
		public EasyBuilderTcpPacketType TcpPacketType
		{
			get
			{
				return (EasyBuilderTcpPacketType)cboTcpPacketType.SelectedIndex;
			}
			set
			{
				if (cboTcpPacketType.SelectedIndex != (int)value)
				{
					cboTcpPacketType.SelectedIndexChanged -= cboTcpPacketType_SelectedIndexChanged;
					cboTcpPacketType.SelectedIndex = (int)value;
					cboTcpPacketType.SelectedIndexChanged += cboTcpPacketType_SelectedIndexChanged;
				}
			}
		}

		/// <summary>
		/// Gets/Sets the <see cref="UdpServerClientMode"/> in the <see cref="ComboBox"/>.
		/// </summary>
		public UdpServerClientMode UdpServerClientMode
		{
			get
			{
				return (UdpServerClientMode)cboUdpMode.SelectedIndex;
			}
			set
			{
				if (cboUdpMode.SelectedIndex != (int)value)
				{
					cboUdpMode.SelectedIndexChanged -= cboUdpMode_SelectedIndexChanged;
					cboUdpMode.SelectedIndex = (int)value;
					cboUdpMode.SelectedIndexChanged += cboUdpMode_SelectedIndexChanged;
				}
			}
		}

		/// <summary>
		/// Update the UI elements enables.
		/// </summary>
		/// <param name="offline">Whether or not this protocol is editable (i.e. offline).</param>
		public void UpdateEnables(bool offline)
		{
			// In UDP mode, the host is only editable in the two client modes. The timeout is only
			// editable in client-with-response mode and only when the protocol allows a timeout. A
			// null Protocol always disables the timeout.
			if (mController.Mode == TcpUdpMode.UDP)
			{
				txtHostName.Enabled = offline && (this.UdpServerClientMode == UdpServerClientMode.Client || this.UdpServerClientMode == UdpServerClientMode.ClientWResponse);
				numTimeout.Enabled = offline && this.UdpServerClientMode == UdpServerClientMode.ClientWResponse && Protocol != null && Protocol.TimeoutEnabled;
			}
			else
			{
				txtHostName.Enabled = offline;
				numTimeout.Enabled = offline && Protocol != null && Protocol.TimeoutEnabled;
			}
			cboUdpMode.Enabled = offline;
			numPort.Enabled = offline;
			cboTcpPacketType.Enabled = offline;
			UpdateErrorMessage();
		}

		/// <summary>
		/// Updates the TCP/UDP protocol settings view.
		/// </summary>
		public void UpdateView()
		{
			// Any other mode value leaves the visibility of the TCP and UDP rows as it was.
			switch (mController.Mode)
			{
				case TcpUdpMode.TCP:
					cboTcpPacketType.Visible = lblTcpTerminatorPacketType.Visible = true;
					lblUdpMode.Visible = cboUdpMode.Visible = false;
					break;

				case TcpUdpMode.UDP:
					lblTcpTerminatorPacketType.Visible = cboTcpPacketType.Visible = false;
					lblUdpMode.Visible = cboUdpMode.Visible = true;
					break;
			}
		}

		/// <summary>
		/// Updates the error message of the protocol settings view.
		/// </summary>
		public void UpdateErrorMessage()
		{
			// Controller errors take precedence. Local host validation runs only when the
			// controller reports no error.
			if (string.IsNullOrEmpty(mController.ErrorMessage)) // There is no error.
			{
				// A non-empty host must parse as a DNS name or an IPv4 or IPv6 address. An empty
				// host is valid only when AllowBlankHostName is set.
				bool hostValid = !string.IsNullOrEmpty(txtHostName.Text) ? (UriHostNameType.Unknown != Uri.CheckHostName(txtHostName.Text)) : AllowBlankHostName;
				epPort.Clear();
				lblStatusMessage.Text = string.Empty;
				if (txtHostName.Enabled && !hostValid)
				{
					epHostName.SetError(txtHostName, Resources.EZBuilderView.InvalidAddress);
				}
				else
				{
					epHostName.Clear();
				}
			}
			else // There is an error message returned by the controller (i.e. host and port are not compatible).
			{
				// Host and port errors are shown beside the field they concern. Any other code
				// goes to the status line instead.
				switch (mController.ErrorCode)
				{
					case DeviceErrorCode.HostUnreachable:
						epHostName.SetError(txtHostName, mController.ErrorMessage);
						epPort.Clear();
						lblStatusMessage.Text = string.Empty;
						break;
					case DeviceErrorCode.PortNumberInUse:
						epHostName.Clear();
						epPort.SetError(numPort, mController.ErrorMessage);
						lblStatusMessage.Text = string.Empty;
						break;
					case DeviceErrorCode.PortUnreacheable:
						epHostName.Clear();
						epPort.SetError(numPort, mController.ErrorMessage);
						lblStatusMessage.Text = string.Empty;
						break;
					default:
						epHostName.Clear();
						epPort.Clear();
						lblStatusMessage.Text = mController.ErrorMessage;
						break;
				}
			}
			// This runs last so that a disabled field never shows an error mark, even one reported
			// by the controller.
			if (!txtHostName.Enabled)
			{
				epHostName.Clear();
			}
			if (!numPort.Enabled)
			{
				epPort.Clear();
			}
		}
		#endregion

		#region IEasyBuilderProtocolCommitControl Members
		/// <summary>
		/// The commit type is not used here; every commit goes through the controller in the same
		/// way.
		/// </summary>
		void IEasyBuilderProtocolCommitControl.Commit(EasyBuilderProtocolCommitType type)
		{
			mController.OnCommit();
		}
		#endregion
	}
}
