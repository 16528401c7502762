using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal.Extensions;
using Cognex.InSight.Controls.Display.Protocols;
using Cognex.InSight.Controls.Display.Protocols.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView;
using Cognex.InSight.EZBuilderView.Protocols;
using Cognex.InSight.Internal;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Data;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// User control that exposes the Melsec connection parameters and the source and destination devices and addresses.
	/// </summary>
	public partial class MelsecSettingsControl : UserControl, IEasyBuilderProtocolCommitControl, IEasyBuilderProtocolControl, IEasyBuilderCleanupControl, IMelsecSettingsView, IMessageBoxSource, IPortNumberFormatView
	{
		/// <summary> Constructor for a new MelsecSettingsControl. </summary>
		public MelsecSettingsControl()
		{
			InitializeComponent();

			cbControllerType.SelectedIndexChanged += cbControllerType_SelectedIndexChanged;

			lblSourceError.Text = string.Empty;
			lblDestinationError.Text = string.Empty;

			// Debounce the timeout spin editor, so that holding an up/down doesn't cause an inordinate number of queries
			mTimeoutContainsFocus = numTimeout.SpinElement.ContainsFocus;
			numTimeout.SpinElement.PropertyChanged += numTimeout_PropertyChanged;

			mController = new MelsecSettingsController(this);

			// Subscribed before the port format controller is created, so any selection it makes
			// during construction is forwarded as SelectedValueChanged.
			this.cboFormat.SelectedIndexChanged += this.cboFormat_SelectedIndexChanged;
			mPortController = new PortNumberFormatController(this);
		}

		internal Predicate<SolmetorMCProtocolScannerControllerType> ControllerTypeFilter
		{
			get
			{
				// Passed straight through to the controller, which decides which controller types
				// are offered.
				return mController.ControllerTypeFilter;
			}
			set
			{
				mController.ControllerTypeFilter = value;
			}
		}

		/// <summary>
		/// With notify false, the ValueChanged handler is detached around the assignment. A
		/// programmatic set then neither calls the controller nor marks the view dirty. The value
		/// is clamped to the editor's Minimum and Maximum before it is assigned.
		/// </summary>
		private void SetTimeoutValue(int value, bool notify)
		{
			if (!notify)
				numTimeout.ValueChanged -= numTimeout_ValueChanged;

			// Clamping keeps an out-of-range int from reaching the editor's Value. With the
			// designer's 5 to 30000 range, 0 becomes 5.
			numTimeout.Value = SolmetorMath.Clamp((decimal)value, numTimeout.Minimum, numTimeout.Maximum);

			if (!notify)
				numTimeout.ValueChanged += numTimeout_ValueChanged;
		}

		private void cboFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Re-raises the format dropdown's index change as this view's SelectedValueChanged,
			// with this control as the sender.
			SelectedValueChanged?.Invoke(this, e);
		}

		#region IMelsecSettingsView Members

		/// <summary> The protocol being represented by this view. </summary>
		public Melsec Protocol
		{
			get
			{
				return mProtocol;
			}
			set
			{
				mProtocol = value;
				// The controller can be absent while the view is being set up. The value is then
				// only stored locally.
				if (mController != null)
				{
					mController.Protocol = value;
				}
				// Loading a new protocol makes the UI match the model. The field is written
				// directly, so no DirtyChanged is raised.
				mDirty = false;
			}
		}

		/// <summary>
		/// InSight model for which the view is to be rendered.
		/// Used to get and set the values of the input/output to Melsec parameters.
		/// </summary>
		public SolmetorInSight InSight
		{
			get
			{
				return mInSight;
			}
			set
			{
				mInSight = value;
				if (mController != null)
				{
					mController.InSight = value;
				}
				// Setting false never raises DirtyChanged, so this has the same effect as writing
				// the field.
				this.Dirty = false;
			}
		}

		/// <summary>
		/// Displays a modal dialog that contains a system message, such as an error message.
		/// </summary>
		/// <param name="text">The text to display in the message box.</param>
		/// <param name="caption">The text to display in the message box title bar.</param>
		/// <param name="buttons">The type of buttons to display on the message box.</param>
		/// <param name="icon">The type of icon to display in the message box.</param>
		/// <returns>The selected response from the following available options: Abort, Cancel, Retry, Ignore, Yes, No, OK.</returns>
		[SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters")]
		public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// The message box is owned by this control.
			return SolmetorMessageBox.Show(this, text, caption, buttons, icon);
		}

		/// <summary> The output buffer control for the format dropdown to be associated with. </summary>
		public FormatOutputBufferControl OutputBufferControl
		{
			get
			{
				return mController.OutputBufferControl;
			}
			set
			{
				mController.OutputBufferControl = value;
			}
		}

		/// <summary> The selected value of the format dropdown. </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SelectedValue
		{
			get
			{
				return cboFormat.SelectedValue;
			}
			set
			{
				cboFormat.SelectedValue = value;
			}
		}

		/// <summary> The data source to be used for the format dropdown. </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DataSource
		{
			get
			{
				return cboFormat.DataSource;
			}
			set
			{
				cboFormat.DataSource = value;
			}
		}

		/// <summary> The field for item values. </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ValueMember
		{
			get
			{
				return cboFormat.ValueMember;
			}
			set
			{
				cboFormat.ValueMember = value;
			}
		}

		/// <summary> The field for display values. </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DisplayMember
		{
			get
			{
				return cboFormat.DisplayMember;
			}
			set
			{
				cboFormat.DisplayMember = value;
			}
		}

		/// <summary> Raised when the selected value changes. </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public event EventHandler SelectedValueChanged;

		/// <summary>
		/// Shows the hexadecimal indicator and hexadecimal entry for the port field
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HexVisible
		{
			set
			{
				// Write-only. The hex label and the port editor's hexadecimal entry are switched
				// together.
				labelHexPort.Visible = value;
				numPort.Hexadecimal = value;
			}
		}
		/// <summary>
		/// Clears the format selection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearSelection()
		{
			// Index -1 clears the selection. It still raises SelectedValueChanged through the
			// format dropdown handler.
			this.cboFormat.SelectedIndex = -1;
		}

		/// <summary> If true, indicates that the model properties differ from those of the UI. </summary>
		public bool Dirty
		{
			get
			{
				return mDirty;
			}
			set
			{
				// DirtyChanged fires only on a false to true transition. Clearing Dirty is silent,
				// and setting true while already true does nothing.
				if (mDirty != value)
				{
					mDirty = value;
					if (mDirty)
						DirtyChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		/// <summary> Raised when <see cref="Dirty"/> transitions to true. This will only fire on a change, not when <c>Dirty = true</c> is set while still true. </summary>
		public event EventHandler DirtyChanged;

		/// <summary>
		/// Commit changes.
		/// </summary>
		void IEasyBuilderProtocolCommitControl.Commit(EasyBuilderProtocolCommitType type)
		{
			// A clean view skips the commit entirely. Dirty is not reset here.
			if (this.Dirty)
			{
				mController.OnCommit();
			}
		}

		/// <summary>
		/// Detach events so the form can be closed properly
		/// </summary>
		void IEasyBuilderCleanupControl.Cleanup()
		{
			// Only the Leave handlers are detached. Leave fires when focus moves away, which would
			// otherwise call the controller's commit methods while the form is closing.
			txtDestinationAddress.Leave -= txtDestinationAddress_Leave;
			txtSourceAddress.Leave -= txtSourceAddress_Leave;
			ipIPAddress.Leave -= ipIPAddress_Leave;
		}

		/// <summary> Indicates the type of scanner controller. </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SolmetorMCProtocolScannerControllerType ControllerType
		{
			get
			{
				// Returns -1 cast to the enum when nothing is selected or the selected value is
				// not of this enum type. Callers should expect a value outside the defined
				// members.
				return (cbControllerType.SelectedValue as SolmetorMCProtocolScannerControllerType?) ?? (SolmetorMCProtocolScannerControllerType)(-1);
			}
			set
			{
				// The handler is detached so setting the type from the model does not run
				// OnControllerTypeChanged or mark the view dirty.
				cbControllerType.SelectedIndexChanged -= cbControllerType_SelectedIndexChanged;
				cbControllerType.SelectedValue = value;
				cbControllerType.SelectedIndexChanged += cbControllerType_SelectedIndexChanged;
			}
		}

		void IMelsecSettingsView.PopulateControllerTypes(IEnumerable<SolmetorMCProtocolScannerControllerType> types)
		{
			// Replaces all items. The sequence is enumerated once.
			cbControllerType.Clear();
			cbControllerType.Items.AddRange(types.CreateRadListDataItems());
		}

		/// <summary> Indicates if the controller type control is enabled for editing. </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ControllerTypeEnabled
		{
			get
			{
				return cbControllerType.Enabled;
			}
			set
			{
				cbControllerType.Enabled = value;
			}
		}

		#region IPAddress Properties and Methods

		/// <summary>
		/// Returns the address field of the view as an <see cref="T:System.Net.IPAddress">IPAddress</see>.
		/// </summary>
		/// <returns><see cref="T:System.Net.IPAddress">IPAddress</see> representing the address entry.</returns>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IPAddress IPAddress
		{
			get
			{
				return ipIPAddress.IPAddress;
			}
		}

		/// <summary>
		/// Gets or sets the address portion of the control as text.
		/// </summary>
		/// <value>Text version of the address in the control.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string IPAddressString
		{
			get
			{
				// Returns an empty string when the address control is null.
				return ipIPAddress != null ? ipIPAddress.ToString() : string.Empty;
			}
			set
			{
				// The TextChanged handler is detached so loading the address does not mark the
				// view dirty. The finally block re-attaches it even when parsing throws.
				try
				{
					ipIPAddress.TextChanged -= this.ipIPAddress_TextChanged;
					// A null or empty value leaves the current address in place.
					if (value != null && value != "")
					{
						ipIPAddress.IPAddress = System.Net.IPAddress.Parse(value);
					}
				}
				catch (InvalidOperationException)
				{
					// Bad input is reported through the error provider instead of propagating to
					// the caller.
					errIPAddress.SetError(ipIPAddress, Resources.EZBuilderView.MCInvalidIpAddress);
				}
				catch (FormatException)
				{
					errIPAddress.SetError(ipIPAddress, Resources.EZBuilderView.MCInvalidIpAddress);
				}
				finally
				{
					ipIPAddress.TextChanged += this.ipIPAddress_TextChanged;
				}
			}
		}

		/// <summary>
		/// Sets the error information string for the IP address.
		/// </summary>
		/// <value>If <c>null</c>, no error is set. If <see cref="string.Empty"/>, the error box will appear without a tooltip or message.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string IPAddressErrorInfo
		{
			get
			{
				return this.errIPAddress.GetError(this.ipIPAddress);
			}

			set
			{
				errIPAddress.SetError(ipIPAddress, value);
			}
		}

		/// <summary>
		/// Indicates whether the IP address is enabled for editing.
		/// </summary>
		/// <value>If <c>true</c>, the control permits editing</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IPAddressEnabled
		{
			get
			{
				return ipIPAddress.Enabled;
			}

			set
			{
				ipIPAddress.Enabled = value;
			}
		}

		#endregion

		#region Port Properties and Methods

		/// <summary>
		/// Gets the current remote port address.
		/// </summary>
		/// <value>Decimal value representing the remote port address.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Port
		{
			get
			{
				return (int)numPort.Value;
			}
			set
			{
				// The handler is detached so a model-driven port value does not call the
				// controller or set Dirty. The value is clamped to 1 to 65535, so 70000 becomes
				// 65535 and 0 becomes 1.
				numPort.ValueChanged -= txtPort_TextChanged;
				numPort.Value = SolmetorMath.Clamp((decimal)value, numPort.Minimum, numPort.Maximum);
				numPort.ValueChanged += txtPort_TextChanged;
			}
		}

		/// <summary>
		/// Indicates whether the port is enabled for editing.
		/// </summary>
		/// <value>If <c>true</c>, the control permits editing</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool PortEnabled
		{
			get
			{
				return numPort.Enabled;
			}

			set
			{
				numPort.Enabled = value;
			}
		}

		/// <summary>
		/// Sets the error information string for the port box.
		/// </summary>
		/// <value>If <c>null</c>, no error is set. If <see cref="string.Empty"/>, the error box will appear without a tooltip or message.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string PortErrorInfo
		{
			get
			{
				return this.errPort.GetError(this.numPort);
			}

			set
			{
				errPort.SetError(numPort, value);
			}
		}
		#endregion

		#region Timeout

		/// <summary>
		/// Gets the timeout for the Melsec connection.
		/// </summary>
		/// <value>Value set in the timeout spin editor</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Timeout
		{
			get
			{
				return (int)numTimeout.Value;
			}
			set
			{
				this.SetTimeoutValue(value, false);
			}
		}

		/// <summary>
		/// Indicates whether the timeout is enabled for editing.
		/// </summary>
		/// <value>If <c>true</c>, the control permits editing</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool TimeoutEnabled
		{
			get
			{
				return numTimeout.Enabled;
			}

			set
			{
				numTimeout.Enabled = value;
			}
		}
		#endregion Timeout

		#region Source

		/// <summary>
		/// Stores or retrieves the zero-based index of the device selection of the Melsec source device.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int SelectedSourceDevice
		{
			get
			{
				return cboSourceDevice.SelectedIndex;
			}

			set
			{
				// Indexes at or beyond the item count are ignored. Negative values still pass this
				// check. The change handler is detached so the controller is not notified.
				if (value < cboSourceDevice.Items.Count)
				{
					cboSourceDevice.SelectedIndexChanged -= this.cboSourceDevice_SelectedIndexChanged;
					cboSourceDevice.SelectedIndex = value;
					cboSourceDevice.SelectedIndexChanged += this.cboSourceDevice_SelectedIndexChanged;
				}
			}
		}

		/// <summary>
		/// Sets the source device items for the list.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] SourceDeviceItems
		{
			set
			{
				// The array itself must not be null, because foreach would throw. Null entries are
				// skipped, so item indexes can differ from array indexes.
				cboSourceDevice.Items.SafeClear();
				foreach (var address in value)
				{
					if (address != null)
					{
						cboSourceDevice.Items.Add(address);
					}
				}
			}
		}

		/// <summary>
		/// Indicates whether the source devices are enabled for editing.
		/// </summary>
		/// <value>If <c>true</c>, the control permits editing</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool SourceDeviceEnabled
		{
			get
			{
				return cboSourceDevice.Enabled;
			}

			set
			{
				cboSourceDevice.Enabled = value;
			}
		}

		/// <summary>
		/// Gets or sets the address of the source Intelligent Device.
		/// </summary>
		/// <value>Source device value entered into the text box</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string SourceAddress
		{
			get
			{
				return txtSourceAddress.Text;
			}
			set
			{
				// The handler is detached so model-driven text does not call the controller or set
				// Dirty.
				txtSourceAddress.TextChanged -= this.txtSourceAddress_TextChanged;
				txtSourceAddress.Text = value;
				txtSourceAddress.TextChanged += this.txtSourceAddress_TextChanged;
			}
		}

		/// <summary>
		/// Indicates whether the source address text area is enabled for editing.
		/// </summary>
		/// <value>If <c>true</c>, the control permits editing</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool SourceAddressEnabled
		{
			get
			{
				return txtSourceAddress.Enabled;
			}

			set
			{
				txtSourceAddress.Enabled = value;
				lblSourceAddressUnits.Enabled = value;
			}
		}

		/// <summary>
		/// Gets or sets the address units of the source address.
		/// </summary>
		/// <value>Text value of the source address units label</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string SourceAddressUnits
		{
			get
			{
				return lblSourceAddressUnits.Text;
			}
			set
			{
				lblSourceAddressUnits.Text = value;
			}
		}

		/// <summary>
		/// Sets the error information string for the source address box.
		/// </summary>
		/// <value>If <c>null</c>, no error is set. If <see cref="string.Empty"/>, the error box will appear without a tooltip or message.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string SourceAddressErrorInfo
		{
			get
			{
				return this.errSourceAddress.GetError(this.txtSourceAddress);
			}

			set
			{
				errSourceAddress.SetError(txtSourceAddress, value);
			}
		}

		/// <summary>
		/// Gets or sets the error message displayed if a read fails.
		/// </summary>
		/// <value>Text value of the source error label</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string SourceReadError
		{
			get
			{
				return lblSourceError.Text;
			}
			set
			{
				lblSourceError.Text = value;
			}
		}

		/// <summary>
		/// Indicates whether the source read error should be displayed or not.
		/// </summary>
		/// <value>If <c>true</c>, the error will be visible to the user</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool SourceReadErrorVisible
		{
			get
			{
				return lblSourceError.Visible;
			}

			set
			{
				lblSourceError.Visible = value;
			}
		}
		#endregion Source

		#region Destination
		/// <summary>
		/// Stores or retrieves the zero-based index of the device selection of the Melsec destination device.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int SelectedDestinationDevice
		{
			get
			{
				return cboDestinationDevice.SelectedIndex;
			}

			set
			{
				// Same rules as the source device. Out-of-range indexes are ignored, and the
				// handler is detached during the set.
				if (value < cboDestinationDevice.Items.Count)
				{
					cboDestinationDevice.SelectedIndexChanged -= this.cboDestinationDevice_SelectedIndexChanged;
					cboDestinationDevice.SelectedIndex = value;
					cboDestinationDevice.SelectedIndexChanged += this.cboDestinationDevice_SelectedIndexChanged;
				}
			}
		}

		/// <summary>
		/// Indicates whether the destination device combo box is enabled for editing.
		/// </summary>
		/// <value>If <c>true</c>, the control permits editing</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool DestinationDeviceEnabled
		{
			get
			{
				return cboDestinationDevice.Enabled;
			}

			set
			{
				cboDestinationDevice.Enabled = value;
			}
		}

		/// <summary>
		/// Sets the destination device items for the list.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] DestinationDeviceItems
		{
			set
			{
				// Null entries are skipped, and a null array throws.
				cboDestinationDevice.Items.SafeClear();
				foreach (var address in value)
				{
					if (address != null)
						cboDestinationDevice.Items.Add(address);
				}
			}
		}

		/// <summary> Gets or sets the address of the destination Intelligent Device. </summary>
		/// <value>Destination device value entered into the text box</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string DestinationAddress
		{
			get
			{
				return txtDestinationAddress.Text;
			}
			set
			{
				// The handler is detached so model-driven text does not call the controller or set
				// Dirty.
				txtDestinationAddress.TextChanged -= this.txtDestinationAddress_TextChanged;
				txtDestinationAddress.Text = value;
				txtDestinationAddress.TextChanged += this.txtDestinationAddress_TextChanged;
			}
		}

		/// <summary>
		/// Indicates whether the destination address text area is enabled for editing.
		/// </summary>
		/// <value>If <c>true</c>, the control permits editing</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool DestinationAddressEnabled
		{
			get
			{
				return txtDestinationAddress.Enabled;
			}

			set
			{
				txtDestinationAddress.Enabled = value;
				lblDestinationAddressUnits.Enabled = value;
			}
		}

		/// <summary>
		/// Gets or sets the address units of the destination address.
		/// </summary>
		/// <value>Text value of the destination address units label</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string DestinationAddressUnits
		{
			get
			{
				return lblDestinationAddressUnits.Text;
			}
			set
			{
				lblDestinationAddressUnits.Text = value;
			}
		}

		/// <summary>
		/// Sets the error information string for the destination address box.
		/// </summary>
		/// <value>If <c>null</c>, no error is set. If <see cref="string.Empty"/>, the error box will appear without a tooltip or message.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string DestinationAddressErrorInfo
		{
			get
			{
				return this.errDestinationAddress.GetError(this.txtDestinationAddress);
			}

			set
			{
				errDestinationAddress.SetError(txtDestinationAddress, value);
			}
		}

		/// <summary> Gets or sets the error message displayed if a write fails. </summary>
		/// <value>Text value of the destination error label</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string DestinationWriteError
		{
			get
			{
				return lblDestinationError.Text;
			}
			set
			{
				lblDestinationError.Text = value;
				// A non-empty write error triggers a single commit, which sends zeroes back to
				// reset the handshake registers. The guard stays set until the error text is
				// cleared to null or empty, so further errors in the same run do not commit again.
				// Only the next error after a clear commits again. The guard is set before the
				// commit, so an error set during the commit does not commit again.
				if (!string.IsNullOrEmpty(lblDestinationError.Text))
				{
					if (!mPendingCommit)
					{
						// Set guard so we don't infinitely recurse.
						mPendingCommit = true;
						// Send back zeroes to reset handshake registers on error.
						mController.OnCommit();
					}
				}
				else
				{
					mPendingCommit = false;
				}
			}
		}

		/// <summary>
		/// Indicates whether the destination write error should be displayed or not.
		/// </summary>
		/// <value>If <c>true</c>, the error will be visible to the user</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool DestinationWriteErrorVisible
		{
			get
			{
				return lblDestinationError.Visible;
			}

			set
			{
				lblDestinationError.Visible = value;
			}
		}
		#endregion Destination
		#endregion IMelsecSettingsView Members

		/// <summary> Raises the <see cref="E:System.Windows.Forms.UserControl.Load" /> event. </summary>
		/// <param name="e">An <c>EventArgs</c> passed by the framework.</param>
		protected override void OnLoad(EventArgs e)
		{
			// The device and controller-type setters suppress change events. Selections made
			// before load have not reached the controller, so they are replayed here, controller
			// type first, then destination, then source. A list with no selection (index -1) is
			// skipped.
			base.OnLoad(e);

			// Populate the ComboBoxes.
			if (cbControllerType.SelectedIndex > -1)
				mController.OnControllerTypeChanged();
			if (cboDestinationDevice.SelectedIndex > -1)
				mController.OnDestinationDeviceChanged();
			if (cboSourceDevice.SelectedIndex > -1)
				mController.OnSourceDeviceChanged();
		}

		#region IP control events

		/// <summary>
		/// Handles a change of the text in the IP address control.
		/// </summary>
		private void ipIPAddress_TextChanged(object sender, EventArgs e)
		{
			mController.OnIPAddressChanged();
			this.Dirty = true;
		}

		private void ipIPAddress_Leave(object sender, EventArgs e)
		{
			// Leaving the field commits the address and marks the view dirty.
			mController.OnIPAddressLeave();
			this.Dirty = true;
		}
		#endregion IP

		#region Port control events

		private void txtPort_KeyPress(object sender, KeyPressEventArgs e)
		{
			mController.OnPortKeyPress(e);
			this.Dirty = true;
		}

		private void txtPort_TextChanged(object sender, EventArgs e)
		{
			mController.OnPortChanged();
			this.Dirty = true;
		}

		private void txtPort_Leave(object sender, EventArgs e)
		{
			// Leaving the port editor commits the port and marks the view dirty.
			mController.OnPortCommit();
			this.Dirty = true;
		}
		#endregion Port

		#region Timeout

		private void numTimeout_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Acts only on focus transitions, not on every property change. The typed text is
			// applied once, when focus leaves. Text that does not parse as an int is dropped and
			// the spin editor keeps its previous value.
			var containsFocus = numTimeout.SpinElement.ContainsFocus;
			if (containsFocus != mTimeoutContainsFocus)
			{
				mTimeoutContainsFocus = containsFocus;
				// Don't update the value until focus is lost, so we don't update on arrow clicks or partial inputs.
				if (!containsFocus)
				{
					int value;
					if (int.TryParse(numTimeout.SpinElement.TextBoxControl.Text, out value))
						this.SetTimeoutValue(value, true);
				}
			}
		}

		private void numTimeout_ValueChanged(object sender, EventArgs e)
		{
			mController.OnTimeoutChanged();
			this.Dirty = true;
		}

		private void numTimeout_Leave(object sender, EventArgs e)
		{
			// Leaving the timeout editor commits the timeout and marks the view dirty.
			mController.OnTimeoutCommit();
			this.Dirty = true;
		}
		#endregion

		#region Source control events

		private void cboSourceDevice_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
		{
			// Position -1 means the selection was cleared, which is not forwarded. When the
			// controller throws, the exception is logged and Dirty stays unchanged.
			if (e.Position > -1)
			{
				try
				{
					mController.OnSourceDeviceChanged();
					this.Dirty = true;
				}
				catch (Exception ex)
				{
					ExceptionHelper.Log(ex);
				}
			}
		}

		private void txtSourceAddress_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Every key press marks the view dirty, whether or not the controller accepts the
			// character.
			mController.OnSourceAddressKeyPress(e);
			this.Dirty = true;
		}

		private void txtSourceAddress_TextChanged(object sender, EventArgs e)
		{
			mController.OnSourceAddressChanged();
			this.Dirty = true;
		}

		private void txtSourceAddress_Leave(object sender, EventArgs e)
		{
			mController.OnSourceAddressCommit();
			this.Dirty = true;
		}
		#endregion Source

		#region Destination control events

		private void cboDestinationDevice_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
		{
			// Position -1 means the selection was cleared, which is not forwarded. When the
			// controller throws, the exception is logged and Dirty stays unchanged.
			if (e.Position > -1)
			{
				try
				{
					mController.OnDestinationDeviceChanged();
					this.Dirty = true;
				}
				catch (Exception ex)
				{
					ExceptionHelper.Log(ex);
				}
			}
		}

		private void txtDestinationAddress_KeyPress(object sender, KeyPressEventArgs e)
		{
			mController.OnDestinationAddressKeyPress(e);
			this.Dirty = true;
		}

		private void txtDestinationAddress_TextChanged(object sender, EventArgs e)
		{
			mController.OnDestinationAddressChanged();
			this.Dirty = true;
		}

		private void txtDestinationAddress_Leave(object sender, EventArgs e)
		{
			mController.OnDestinationAddressCommit();
			this.Dirty = true;
		}
		#endregion Destination

		private void cbControllerType_Leave(object sender, EventArgs e)
		{
			// Leaving the controller type box commits the type and marks the view dirty.
			mController.OnControllerTypeCommit();
			this.Dirty = true;
		}

		private async void cbControllerType_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
		{
			if (e.Position > -1)
			{
				// The catch must stay inside this method. It is async void, so an exception
				// escaping the await would be rethrown on the UI synchronization context instead
				// of being logged.
				try
				{
					// This is async as a HACK.  There's a bug in the Telerik ComboBox such that if an other control has changed
					// the selected item of this combobox and focus is lost before the selected item changed event completes, then
					// the second call deadlocks inside Telerik.  By calling this async the event processing is deferred enough to
					// allow the current selected item change to complete before changing the combobox's selection later.
					await Task.Yield();
					mController.OnControllerTypeChanged();
					this.Dirty = true;
				}
				catch (Exception ex)
				{
					ExceptionHelper.Log(ex);
				}
			}
		}

		#region Dispose

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
				// Passing null on to the controller detaches it from the InSight model. This runs
				// only when disposing and the designer container exists.
				this.InSight = null;
			}
			base.Dispose(disposing);
		}
		#endregion

		Melsec mProtocol;
		readonly MelsecSettingsController mController;
		PortNumberFormatController mPortController;
		/// <summary>
		/// Last observed focus state of the timeout spin element. Used to detect the moment focus
		/// is lost.
		/// </summary>
		bool mTimeoutContainsFocus;
		/// <summary>
		/// Set once a destination write error has triggered a commit. Cleared when the error text
		/// is emptied.
		/// </summary>
		bool mPendingCommit;
		SolmetorInSight mInSight;
		bool mDirty;
	}
}
