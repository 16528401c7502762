/*
 * A form control that edits one IPsec rule. Property setters push a rule's values into drop-down
 * lists and text boxes, and event handlers read the user's edits back into private fields. A
 * controller created in the constructor holds AddMode and Subject and receives this control as its
 * view. The source choice drives which destination entries and which encryption list are offered.
 * mOutbound decides whether the remote device is typed in the destination box or the source box.
 * ValidateControls re-parses ports and reads the error providers before acceptance, and OnOK
 * copies the device and security controls back into fields before handing off to the controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.Network
{
	/// <summary>
	/// The controller is given this instance in the constructor and reaches the form through the
	/// view interface and the public properties below.
	/// </summary>
	internal class AddEditIPsecRuleControl : UserControl, IIPsecRuleControlView
	{
		#region Nested Types
		/// <summary>
		/// Lets DeviceNameValid re-invoke itself on the UI thread when the host-name check reports
		/// back from another thread.
		/// </summary>
		private delegate void DeviceNameValidDelegate(bool valid);

		/// <summary>
		/// Each value is used both as an index into _devices and as a cboSource.SelectedIndex, so
		/// the order must match _devices and the cboSource items.
		/// </summary>
		private enum DeviceStrings
		{
			ConnectedInSight,
			ThisPC,
			OtherDevice,
		}

		#endregion Nested Types

		#region Fields

		private readonly AddEditIPsecRuleController mController;
		/// <summary>
		/// A port of 0 means any port. The matching ...Last field holds the end of a range, and 0
		/// there means no range.
		/// </summary>
		private int mSrcPort;
		private int mSrcPortLast;
		private int mDestPort;
		private int mDestPortLast;
		/// <summary>
		/// IPAddress.Any is shown as an empty box. For the Last field, Any or None (its default)
		/// means the rule has a single address rather than a range.
		/// </summary>
		private IPAddress mDestIpAddress = IPAddress.Any;
		private IPAddress mDestIpAddressLast = IPAddress.None;
      /// <summary>
      /// Non-empty only when it passed CheckHostName. When set, it is shown in place of the numeric
      /// address.
      /// </summary>
      private string mHostName = String.Empty;
		private SolmetorProtocols mProtocol;
		private SolmetorEncryptionAlgorithms mEncryptAlgorithm;
		private SolmetorAuthenticationAlgorithms mAuthenAlgorithm;
		private string mPresharedKey = String.Empty;
		/// <summary>
		/// True when the source is the connected vision system (cboSource index 0). It selects
		/// whether the remote device is in the destination box or the source box.
		/// </summary>
		private bool mOutbound = true;
		private bool mRuleEnabled;
		/// <summary>
		/// True selects AH, false selects ESP. The EncryptionAlgorithm setter sets it (no
		/// encryption means AH), and so do radioAH and UpdateSecurity.
		/// </summary>
		private bool mIsAHMode = true;
		/// <summary>
		/// Read once at construction. DestIPAddress compares against it to decide whether the far
		/// end is this PC.
		/// </summary>
		private readonly IPAddress mPcIpAddress;
		/// <summary>
		/// Order matches DeviceStrings, and the array is both the cboSource item list and the
		/// source of the destination items.
		/// </summary>
		private readonly string[] _devices = new string[] { InSightDisplay.ThisVisionSystem, InSightDisplay.ThisPC, InSightDisplay.DeviceOrIpAddress };
		/// <summary>
		/// Shorter list used when this PC is one end of the rule. With 3 entries, only indices 0 to
		/// 2 are valid.
		/// </summary>
		private readonly string[] _espAlgPC = new string[] { InSightDisplay.None, "DES", "3DES" };
		/// <summary>
		/// The EncryptionAlgorithm setter and UpdateSecurity map indices 1 to 4 as DES, 3DES, AES
		/// and Blowfish, matching this order.
		/// </summary>
		private readonly string[] _espAlgSensor = new string[] { InSightDisplay.None, "DES", "3DES", "AES", "Blowfish" };
		/// <summary>
		/// Indices 0, 1 and 2 map to None, MD5 and SHA1. UpdateSecruityMode casts the enum straight
		/// to an index, so the enum's numeric values must follow the same order.
		/// </summary>
		private readonly string[] _authAlg = new string[] { InSightDisplay.None, "MD5", "SHA1" };
		#endregion Fields

		#region Constructor
		/// <summary>
		/// Order matters: the controls must exist before lists are filled, and both authentication
		/// lists end at index 0. mPcIpAddress is assigned after the controller is built, so it is
		/// still null while the controller's constructor runs.
		/// </summary>
		public AddEditIPsecRuleControl()
		{
			InitializeComponent();
			// Attaches SelectedIndexChanged for the port, protocol and encryption lists. The
			// designer code attaches the handlers for the other four lists.
			InitializeDropDowns();
         cboSource.Items.AddRange(_devices);
		   PopulateAuthAlgorithms();
         mController = new AddEditIPsecRuleController(this);
			mPcIpAddress = SolmetorIPsecHelper.GetLocalIPAddress();
		}

		/// <summary>
		/// Positions carry meaning: port lists use 0 for any and 1 for specific, and the protocol
		/// list order is cast to and from SolmetorProtocols.
		/// </summary>
		private void InitializeDropDowns()
      {
			cboDestPorts.Items.Add(InSightDisplay.Any_Ports);
			cboDestPorts.Items.Add(InSightDisplay.Specific_Ports);
			cboDestPorts.SelectedIndexChanged += cboDestPorts_SelectedIndexChanged;

			cboEncryptAlg.Items.Add(InSightDisplay.None);
			cboEncryptAlg.Items.Add(InSightDisplay.DES);
			cboEncryptAlg.Items.Add(InSightDisplay._3DES);
			cboEncryptAlg.Items.Add(InSightDisplay.Blowfish);
			cboEncryptAlg.Items.Add(InSightDisplay.AES);
			cboEncryptAlg.SelectedIndexChanged += cboEncryptionAlgorithms_SelectedIndexChanged;

			cboProtocols.Items.Add(InSightDisplay.Any);
			cboProtocols.Items.Add(InSightDisplay.TCP);
			cboProtocols.Items.Add(InSightDisplay.UDP);
			cboProtocols.SelectedIndexChanged += cboProtocols_SelectedIndexChanged;

			cboSrcPorts.Items.Add(InSightDisplay.Any_Ports);
			cboSrcPorts.Items.Add(InSightDisplay.Specific_Ports);
			cboSrcPorts.SelectedIndexChanged += cboSrcPorts_SelectedIndexChanged;
      }
		#endregion Constructor

		#region Events

		public event ControlDataValidEventHandler DataValidChange;

		#endregion Events

		#region Public Methods

		/// <summary>
		/// Device and security fields are refreshed from the controls first, so the property values
		/// reflect the form when the controller runs. Port fields are refreshed by
		/// ValidateControls, not here. Parse exceptions from UpdateDestDeviceAndIpAddress are not
		/// caught here and leave this method before the controller is called.
		/// </summary>
		public void OnOK()
		{
			UpdateDestDeviceAndIpAddress();
			UpdateSecurity();
			mController.OnOK();
		}
		#endregion Public Methods

		#region Properties

		/// <summary>
		/// Hidden from the designer. The value lives in the controller, not in this control.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public bool AddMode
		{
			get { return mController.AddMode; }
			set { mController.AddMode = value; }
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorIPsecRule Subject
		{
			get { return mController.Subject; }
			set { mController.Subject = value; }
		}

		/// <summary>
		/// Testable
		/// </summary>
		public void DeviceNameValid(bool valid)
		{
			// Invoke blocks until the UI thread has run the call, so the error icon is set before
			// a cross-thread caller continues.
			if (InvokeRequired)
			{
				Invoke(new DeviceNameValidDelegate(DeviceNameValid), new object[] { valid });
				return;
			}
			// A valid result clears every device-name error. An invalid one is pinned on the box
			// that holds the remote device: destination when outbound, source otherwise.
			if (valid)
			{
				errPrvdrDeviceName.Clear();
			}
			else if (mOutbound)
			{
				errPrvdrDeviceName.SetError(txtDestDevice, InSightDisplay.InvalidHostName);
			}
			else
			{
				errPrvdrDeviceName.SetError(txtSourceDevice, InSightDisplay.InvalidHostName);
			}
		}

		/// <summary>
		/// Testable
		/// </summary>
		public bool ValidateControls()
		{
			// Returns false if any field is in error, and sets error icons for empty or missing
			// choices as it goes. UpdatePorts runs first so port parse errors are on the providers
			// before they are read.
			bool isValid = true;
			UpdatePorts();
			if (!String.IsNullOrEmpty(errPrvdrSrcPorts.GetError(txtSrcPorts)) ||
				 !String.IsNullOrEmpty(errPrvdrDestPorts.GetError(txtDestPorts)) ||
				 !String.IsNullOrEmpty(errPrvdrKey.GetError(txtPresharedKey)) ||
				 !String.IsNullOrEmpty(errPrvdrDeviceName.GetError(txtDestDevice)) ||
				 !String.IsNullOrEmpty(errPrvdrDeviceName.GetError(txtSourceDevice)))
			{
				isValid = false;
			}
         // Compared by item text rather than index, because the destination list holds different
         // entries at each position.
         if (cboSource.SelectedItem != null && cboSource.SelectedItem.Text == _devices[(int)DeviceStrings.OtherDevice]
               && String.IsNullOrEmpty(txtSourceDevice.Text))
         {
				isValid = false;
            errPrvdrDeviceName.SetError(txtSourceDevice, InSightDisplay.CannotBeEmpty);
         }
			// Under outbound, the destination list is [ThisPC, OtherDevice], so OtherDevice sits
			// at index 1 there. The text match avoids depending on that.
			if (cboDestination.SelectedItem != null && cboDestination.SelectedItem.Text == _devices[(int)DeviceStrings.OtherDevice] && String.IsNullOrEmpty(txtDestDevice.Text))
			{
				isValid = false;
				errPrvdrDeviceName.SetError(txtDestDevice, InSightDisplay.CannotBeEmpty);
			}
			// errPrvdrAlg.Clear removes every error on that provider, so at most one algorithm
			// list shows an icon. For example, ESP with integrity None and encryption DES marks
			// only cboIntegrityAlg.
			if (mIsAHMode)
			{
				if (cboAH.SelectedIndex == 0)
				{
					isValid = false;
					errPrvdrAlg.Clear();
					errPrvdrAlg.SetError(cboAH, InSightDisplay.CannotBeEmpty);
				}
				else
				{
               errPrvdrAlg.Clear();
				}
			}
			else 
			{
				if (cboIntegrityAlg.SelectedIndex == 0)
				{
					isValid = false;
					errPrvdrAlg.Clear();
					errPrvdrAlg.SetError(cboIntegrityAlg, InSightDisplay.CannotBeEmpty);
				}
				else if (cboEncryptAlg.SelectedIndex == 0)
				{
					isValid = false;
					errPrvdrAlg.Clear();
					errPrvdrAlg.SetError(cboEncryptAlg, InSightDisplay.CannotBeEmpty);
				}
				else
				{
					errPrvdrAlg.Clear();
				}
			}

			// A key is demanded when any of the three lists is off index 0, including a list in
			// the mode not currently chosen. mPresharedKey is kept in step by
			// txtPresharedKey_TextChanged.
			if ((cboEncryptAlg.SelectedIndex != 0 || cboIntegrityAlg.SelectedIndex != 0 || cboAH.SelectedIndex != 0)
				&& String.IsNullOrEmpty(mPresharedKey))
			{
				errPrvdrKey.SetError(txtPresharedKey, InSightDisplay.CannotBeEmpty);
				isValid = false;
			}
			else
			{
				errPrvdrKey.Clear();
			}

			return isValid;
		}

		protected virtual void OnDataValidChange(ControlDataValidEventArgs e)
		{
			if (DataValidChange != null)
			{
				DataValidChange(this, e);
			}
		}

		/// <summary>
		/// Outbound and DestDeviceName must be set first: mOutbound picks which list and box to
		/// fill, and mHostName takes priority over the numeric text. Outbound destination index 0
		/// is this PC. Inbound source index 1 is this PC and 2 is another device. Any leaves the
		/// box empty.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IPAddress DestIPAddress
		{
			get { return mDestIpAddress; }
			set
			{
				mDestIpAddress = value;
				string strIPAdd;
				if (mOutbound)
				{
               if (mDestIpAddress != null && mDestIpAddress.Equals(mPcIpAddress))
					{
						cboDestination.SelectedIndex = 0;
					}
					else
					{
						cboDestination.SelectedIndex = 1;
						strIPAdd = String.Empty;
						if (!mDestIpAddress.Equals(IPAddress.Any))
						{
							strIPAdd = mDestIpAddress.ToString();
						}
                  txtDestDevice.Text = (String.IsNullOrEmpty(mHostName)) ? strIPAdd : mHostName;
					}
				}
				else
				{
               if (mDestIpAddress != null && mDestIpAddress.Equals(mPcIpAddress))
					{
						cboSource.SelectedIndex = 1;
					}
					else
					{
						cboSource.SelectedIndex = 2;
						strIPAdd = String.Empty;
						if (!mDestIpAddress.Equals(IPAddress.Any))
						{
							strIPAdd = mDestIpAddress.ToString();
						}
                  txtSourceDevice.Text = (String.IsNullOrEmpty(mHostName)) ? strIPAdd : mHostName;
					}
				}
			}
		}

		/// <summary>
		/// Appends "-" and the end address to whichever box DestIPAddress filled, so it must be set
		/// after it. Each extra call appends again.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IPAddress DestIPAddressLast
		{
			get { return mDestIpAddressLast; }
			set
			{
				mDestIpAddressLast = value;
            if (mDestIpAddressLast != null && !mDestIpAddressLast.Equals(IPAddress.Any) && !mDestIpAddressLast.Equals(IPAddress.None))
				{
               if (Outbound)
						txtDestDevice.Text += "-" + mDestIpAddressLast;
					else
						txtSourceDevice.Text += "-" + mDestIpAddressLast;
				}
			}
		}

		/// <summary>
		/// An invalid name leaves the previous mHostName in place rather than clearing it.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DestDeviceName
		{
			get { return mHostName; }
			set
			{
				string checkHostNameResult = CheckHostName(value);
				if (!String.IsNullOrEmpty(checkHostNameResult))
				{
					mHostName = checkHostNameResult;
				}
			}
		}

		/// <summary>
		/// Setting index 1 lets cboSrcPorts_SelectedIndexChanged rebuild the text from mSrcPort and
		/// mSrcPortLast. Index 0 disables the box.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SrcPort
		{
			get { return mSrcPort; }
			set
			{
				mSrcPort = value;
				if (mSrcPort == 0)
				{
					cboSrcPorts.SelectedIndex = 0;
				}
				else
				{
					cboSrcPorts.SelectedIndex = 1;
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SrcPortLast
		{
			get { return mSrcPortLast; }
			set
			{
				mSrcPortLast = value;
				// Appends "-" and the end port to the text already built, so set it once, after
				// SrcPort.
				if (mSrcPortLast != 0)
				{
					txtSrcPorts.Text += "-" + mSrcPortLast;
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DestPort
		{
			get { return mDestPort; }
			set
			{
				// Same scheme as SrcPort, using the destination port list and box.
				mDestPort = value;
				if (mDestPort == 0)
				{
					cboDestPorts.SelectedIndex = 0;
				}
				else
				{
					cboDestPorts.SelectedIndex = 1;
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DestPortLast
		{
			get { return mDestPortLast; }
			set
			{
				// Same scheme as SrcPortLast: appends the range end to the destination port text,
				// so set it after DestPort.
				mDestPortLast = value;
				if (mDestPortLast != 0)
				{
					txtDestPorts.Text += "-" + mDestPortLast;
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SolmetorProtocols Protocol
		{
			get { return mProtocol; }
			set
			{
				mProtocol = value;
				// The enum value is used directly as the list index, so SolmetorProtocols must keep the
				// order Any, TCP, UDP used in InitializeDropDowns.
				cboProtocols.SelectedIndex = (int)mProtocol;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SolmetorEncryptionAlgorithms EncryptionAlgorithm
		{
			get { return mEncryptAlgorithm; }
			set
			{
				// Must be set before AuthenticationAlgorithm, whose setter reads mEncryptAlgorithm
				// to choose between cboAH and cboIntegrityAlg. It also sets mIsAHMode.
				mEncryptAlgorithm = value;
				mIsAHMode = mEncryptAlgorithm == SolmetorEncryptionAlgorithms.None;
				switch (mEncryptAlgorithm)
				{
               case SolmetorEncryptionAlgorithms.DES:
						cboEncryptAlg.SelectedIndex = 1;
						break;
					case SolmetorEncryptionAlgorithms.TripleDES:
						cboEncryptAlg.SelectedIndex = 2;
						break;
					case SolmetorEncryptionAlgorithms.AES:
						cboEncryptAlg.SelectedIndex = 3;
						break;
					case SolmetorEncryptionAlgorithms.Blowfish:
						cboEncryptAlg.SelectedIndex = 4;
						break;
					default:
						cboEncryptAlg.SelectedIndex = 0;
						break;
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SolmetorAuthenticationAlgorithms AuthenticationAlgorithm
		{
			get { return mAuthenAlgorithm; }
			set
			{
				// Only one list is written: cboAH when there is no encryption (AH),
				// cboIntegrityAlg otherwise. The other list keeps its current index.
				mAuthenAlgorithm = value;
				if (mEncryptAlgorithm == SolmetorEncryptionAlgorithms.None)
				{
					switch (mAuthenAlgorithm)
					{
                  case SolmetorAuthenticationAlgorithms.MD5:
							cboAH.SelectedIndex = 1;
							break;
						case SolmetorAuthenticationAlgorithms.SHA1:
							cboAH.SelectedIndex = 2;
							break;
						default:
							cboAH.SelectedIndex = 0;
							break;
					}
				}
				else
				{
					switch (mAuthenAlgorithm)
					{
						case SolmetorAuthenticationAlgorithms.MD5:
							cboIntegrityAlg.SelectedIndex = 1;
							break;
						case SolmetorAuthenticationAlgorithms.SHA1:
							cboIntegrityAlg.SelectedIndex = 2;
							break;
						default:
							cboIntegrityAlg.SelectedIndex = 0;
							break;
					}
				}
				
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public String PresharedKey
		{
			get
			{
				// Returns empty when both algorithms are None, even if the box still has text, so
				// a rule with no security stores no key.
				return (mAuthenAlgorithm == SolmetorAuthenticationAlgorithms.None && mEncryptAlgorithm == SolmetorEncryptionAlgorithms.None)
						 ? String.Empty 
						 : mPresharedKey;
			}
			set
			{
				mPresharedKey = value;
				// Writing the box raises TextChanged, which copies the same text back into
				// mPresharedKey.
				txtPresharedKey.Text = mPresharedKey;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public String Description { get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public String IPsecRuleName { get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool RuleEnabled
		{
			get { return mRuleEnabled; }
			set
			{
				mRuleEnabled = value;
				chkEnabled.Checked = (mRuleEnabled);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Outbound
		{
			get { return mOutbound; }
			set
			{
				mOutbound = value;
				// Selecting source index 0 repopulates the destination list for outbound use.
				// False leaves the source list alone, and DestIPAddress later picks index 1 or 2.
				if (Outbound)
				{
					cboSource.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// When re-enabling, the radio buttons, list selections and key box are resynced from the
		/// stored fields.
		/// </summary>
		public void UpdateEnables(bool enabled)
		{
			grpSource.Enabled = enabled;
			grpDestination.Enabled = enabled;
			grpProtocolsPorts.Enabled = enabled;
			grpAuthentication.Enabled = enabled;
			if (enabled)
			{
				UpdateSecruityMode();
			   secAlgorithmSelectionChanged();
			}
		}
		#endregion Properties

		#region Private Methods

		private void txtSourceDevice_TextChanged(object sender, EventArgs e)
		{
			// An empty string removes only this box's error icon. Other boxes on the same provider
			// keep theirs.
			errPrvdrDeviceName.SetError(txtSourceDevice, String.Empty);
		}

		private void txtDestDevice_TextChanged(object sender, EventArgs e)
		{
			errPrvdrDeviceName.SetError(txtDestDevice, String.Empty);
		}

		/// <summary>
		/// The text is first parsed as an address or range. Only when both results stay None is it
		/// sent to the controller as a host name, and the result comes back through
		/// DeviceNameValid. A FormatException means a malformed address. Any other exception marks
		/// it as an invalid host name.
		/// </summary>
		private void txtSourceDevice_Leave(object sender, EventArgs e)
		{
			try
			{
				IPAddress tempIP1 = IPAddress.None;
				IPAddress tempIP2 = IPAddress.None;
				SolmetorIPsecHelper.ConvertStringToIPAddresses(txtSourceDevice.Text, ref tempIP1, ref tempIP2);
				if (tempIP1.Equals(IPAddress.None) && tempIP2.Equals(IPAddress.None))
				{
					mController.OnValidateDeviceName(txtSourceDevice.Text);
				}
			}
			catch (FormatException ex)
			{
				errPrvdrDeviceName.SetError(txtSourceDevice, InSightDisplay.InvalidIpAddressFormat);
				Trace.TraceError(string.Format("AddEditIPsecRuleControl :: txtDestDevice_TextChanged: {0}", ex.Message));
			}
			catch (Exception)
			{
				errPrvdrDeviceName.SetError(txtSourceDevice, InSightDisplay.InvalidHostName);
				Trace.TraceError(string.Format("AddEditIPsecRuleControl :: txtDestDevice_TextChanged: {0}", "Invalid host name"));
			}
		}

		/// <summary>
		/// Same flow as txtSourceDevice_Leave, applied to the destination box.
		/// </summary>
		private void txtDestDevice_Leave(object sender, EventArgs e)
		{
			try
			{
				IPAddress tempIP1 = IPAddress.None;
				IPAddress tempIP2 = IPAddress.None;
				SolmetorIPsecHelper.ConvertStringToIPAddresses(txtDestDevice.Text, ref tempIP1, ref tempIP2);
				if (tempIP1.Equals(IPAddress.None) && tempIP2.Equals(IPAddress.None))
				{
					mController.OnValidateDeviceName(txtDestDevice.Text);
				}
			}
			catch (FormatException ex)
			{
				errPrvdrDeviceName.SetError(txtDestDevice, InSightDisplay.InvalidIpAddressFormat);
				Trace.TraceError(string.Format("AddEditIPsecRuleControl :: txtDestDevice_leave: {0}", ex.Message));
			}
			catch (Exception)
			{
				errPrvdrDeviceName.SetError(txtDestDevice, InSightDisplay.InvalidHostName);
				Trace.TraceError(string.Format("AddEditIPsecRuleControl :: txtDestDevice_TextChanged: {0}", "Invalid host name"));
			}
		}

		/// <summary>
		/// Returns the name unchanged when valid, or an empty string, which callers treat as no
		/// host name.
		/// </summary>
		private string CheckHostName(string hostName)
		{
         if (SolmetorHost.IsValidHostName(hostName, false))
				return hostName;
			return String.Empty;
		}

		private void cboProtocols_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Reverse of the Protocol setter's cast, so list position and enum order must stay
			// aligned.
			mProtocol = (SolmetorProtocols)cboProtocols.SelectedIndex;
		}
		
		private void chkEnabled_CheckedChanged(object sender, EventArgs e)
		{
			mRuleEnabled = (chkEnabled.Checked);
		}

		private void secAlgorithmSelectionChanged()
		{
			// The key box is usable only when some algorithm is chosen. A disabled box also drops
			// any key error below.
			txtPresharedKey.Enabled = (cboIntegrityAlg.SelectedIndex != 0 || cboEncryptAlg.SelectedIndex != 0 || cboAH.SelectedIndex != 0);

			if (cboAH.SelectedIndex != 0)
			{
				errPrvdrAlg.Clear();
			}
			
			if (cboIntegrityAlg.SelectedIndex != 0)
			{
				errPrvdrAlg.Clear();
			}

			if (cboEncryptAlg.SelectedIndex != 0)
			{
				errPrvdrAlg.Clear();
			}

			if (!txtPresharedKey.Enabled)
			{
				errPrvdrKey.Clear();
			}
		}

		/// <summary>
		/// Each edit clears the key error and stores the text that ValidateControls and the
		/// PresharedKey getter read.
		/// </summary>
		private void txtPresharedKey_TextChanged(object sender, EventArgs e)
		{
			if (txtPresharedKey.Text != null)
			{
				errPrvdrKey.Clear();
				mPresharedKey = txtPresharedKey.Text;
			}
			else
			{
				errPrvdrKey.SetError(txtPresharedKey, InSightDisplay.CannotBeEmpty);
			}
		}

		private void cboAuthenticationAlgorithms_SelectedIndexChanged(object sender, EventArgs e)
		{
			secAlgorithmSelectionChanged();
		}

		private void cboEncryptionAlgorithms_SelectedIndexChanged(object sender, EventArgs e)
		{
			secAlgorithmSelectionChanged();
		}

		/// <summary>
		/// Parsed only to validate as the user types. The parsed ports are discarded, and
		/// UpdatePorts parses again later. The helper's own message is shown for its exception
		/// type, and a generic one for anything else.
		/// </summary>
		private void txtSrcPorts_TextChanged(object sender, EventArgs e)
		{
			try
			{
				int port = 0;
				int portLast = 0;
				SolmetorIPsecHelper.ConvertStringToPorts(txtSrcPorts.Text, ref port, ref portLast);
				errPrvdrSrcPorts.Clear();
			}
			catch (SolmetorIPsecException ex)
			{
				errPrvdrSrcPorts.SetError(txtSrcPorts, ex.Message);
			}
			catch (Exception)
			{
				errPrvdrSrcPorts.SetError(txtSrcPorts, InSightDisplay.InvalidPortNumber);
			}
		}

		/// <summary>
		/// Same validation as txtSrcPorts_TextChanged, for the destination port box and its error
		/// provider.
		/// </summary>
		private void txtDestPorts_TextChanged(object sender, EventArgs e)
		{
			try
			{
				int port = 0;
				int portLast = 0;
				SolmetorIPsecHelper.ConvertStringToPorts(txtDestPorts.Text, ref port, ref portLast);
				errPrvdrDestPorts.Clear();
			}
			catch (SolmetorIPsecException ex)
			{
				errPrvdrDestPorts.SetError(txtDestPorts, ex.Message);
			}
			catch (Exception)
			{
				errPrvdrDestPorts.SetError(txtDestPorts, InSightDisplay.InvalidPortNumber);
			}
		}

		private void cboSrcPorts_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Choosing any port disables the box and clears its error but leaves the old text in
			// it.
			if (cboSrcPorts.SelectedIndex == 0)
			{
				txtSrcPorts.Enabled = false;
				errPrvdrSrcPorts.Clear();
			}
			else if (cboSrcPorts.SelectedIndex == 1)
			{
				txtSrcPorts.Enabled = true;
				try
				{
					// Rebuilds the text from the stored fields. A string of "0" (no port yet) is
					// shown as an empty box.
					String portString = SolmetorIPsecHelper.ConvertPortsToString(mSrcPort, mSrcPortLast);
					if (portString.Equals("0"))
					{
						txtSrcPorts.Text = String.Empty;
					}
					else
					{
						txtSrcPorts.Text = portString;
					}
					errPrvdrSrcPorts.Clear();
				}
				catch (Exception ex)
				{
					errPrvdrSrcPorts.SetError(txtSrcPorts, ex.Message);
				}
			}
		}

		/// <summary>
		/// Mirrors cboSrcPorts_SelectedIndexChanged, using the destination port list, box and
		/// fields.
		/// </summary>
		private void cboDestPorts_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboDestPorts.SelectedIndex == 0)
			{
				txtDestPorts.Enabled = false;
				errPrvdrDestPorts.Clear();
			}
			else if (cboDestPorts.SelectedIndex == 1)
			{
				txtDestPorts.Enabled = true;
				try
				{
					String portString = SolmetorIPsecHelper.ConvertPortsToString(mDestPort, mDestPortLast);
					if (portString.Equals("0"))
					{
						txtDestPorts.Text = String.Empty;
					}
					else
					{
						txtDestPorts.Text = portString;
					}
					errPrvdrDestPorts.Clear();
				}
				catch (Exception ex)
				{
					errPrvdrDestPorts.SetError(txtDestPorts, ex.Message);
				}
			}
		}

		private void cboSource_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The destination list is rebuilt before the encryption list, because
			// PopulateEncryptAlgorithms reads both source and destination indices. mOutbound is
			// recomputed here as true only for index 0.
			PopulateDestinationDevices();
         txtSourceDevice.Enabled = cboSource.SelectedIndex == (int)DeviceStrings.OtherDevice;
         mOutbound = cboSource.SelectedIndex == (int)DeviceStrings.ConnectedInSight;
			if (!txtSourceDevice.Enabled)
			{
				txtSourceDevice.Text = String.Empty;
			}
         PopulateEncryptAlgorithms();
			errPrvdrDeviceName.SetError(txtSourceDevice, String.Empty);
		}

		private void cboDestination_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 1 is the other-device entry only in the outbound list. In the one-entry
			// inbound list it never occurs, so the box stays disabled.
			txtDestDevice.Enabled = (cboDestination.SelectedIndex == 1);
			if (!txtDestDevice.Enabled)
			{
				txtDestDevice.Text = String.Empty;
			}
		   PopulateEncryptAlgorithms();
			errPrvdrDeviceName.SetError(txtDestDevice, String.Empty);
		}

		private void PopulateDestinationDevices()
		{
         // Outbound offers [this PC, other device] and defaults to other device. Inbound from this
         // PC or another device offers only the vision system.
         if (cboSource.SelectedIndex == 0)
			{
				cboDestination.Items.SafeClear();
				cboDestination.Items.Add(_devices[(int)DeviceStrings.ThisPC]);
				cboDestination.Items.Add(_devices[(int)DeviceStrings.OtherDevice]);
				cboDestination.SelectedIndex = 1;
			}
         else if (cboSource.SelectedIndex == 1 || cboSource.SelectedIndex == 2)
			{
				cboDestination.Items.SafeClear();
				cboDestination.Items.Add(_devices[(int)DeviceStrings.ConnectedInSight]);
				cboDestination.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Resolves the remote end from the lists. This PC uses mPcIpAddress with no range. An
		/// other-device box is parsed into start and end addresses, and if the start stays None the
		/// same text is kept as a host name when valid. Parse exceptions propagate to the caller.
		/// </summary>
		private void UpdateDestDeviceAndIpAddress()
		{
			if (cboSource.SelectedIndex == 0)
			{
				if (cboDestination.SelectedIndex == 0)
				{
					mDestIpAddress = mPcIpAddress;
					mDestIpAddressLast = IPAddress.None;
				}
				else if (cboDestination.SelectedIndex == 1)
				{
					SolmetorIPsecHelper.ConvertStringToIPAddresses(txtDestDevice.Text, ref mDestIpAddress, ref mDestIpAddressLast);
				}
				if (mDestIpAddress.Equals(IPAddress.None))
				{
               mHostName = CheckHostName(txtDestDevice.Text);
				}
				else
				{
               mHostName = String.Empty;
				}
			}
			else if (cboSource.SelectedIndex == 1)
			{
				mDestIpAddress = mPcIpAddress;
				mDestIpAddressLast = IPAddress.None;
				mHostName = String.Empty;
			}
			else if (cboSource.SelectedIndex == 2)
			{
				SolmetorIPsecHelper.ConvertStringToIPAddresses(txtSourceDevice.Text, ref mDestIpAddress, ref mDestIpAddressLast);
				if (mDestIpAddress.Equals(IPAddress.None))
				{
               mHostName = CheckHostName(txtSourceDevice.Text);
				}
				else
				{
               mHostName = String.Empty;
				}
			}
		}

		/// <summary>
		/// Any sets the start port to 0. Parse failures set the error icon instead of throwing, so
		/// ValidateControls can see them afterwards.
		/// </summary>
		private void UpdatePorts()
		{
			if (cboSrcPorts.SelectedIndex == 0)
			{
				mSrcPort = 0;
			}
			else
			{
				try
				{
					SolmetorIPsecHelper.ConvertStringToPorts(txtSrcPorts.Text, ref mSrcPort, ref mSrcPortLast);
				}
				catch (SolmetorIPsecException ex)
				{
					errPrvdrSrcPorts.SetError(txtSrcPorts, ex.Message);
				}
				catch (Exception)
				{
					errPrvdrSrcPorts.SetError(txtSrcPorts, InSightDisplay.InvalidPortNumber);
				}
			}
			
			if (cboDestPorts.SelectedIndex == 0)
			{
				mDestPort = 0;
			}
			else
			{
				try
				{
					SolmetorIPsecHelper.ConvertStringToPorts(txtDestPorts.Text, ref mDestPort, ref mDestPortLast);
				}
				catch (SolmetorIPsecException ex)
				{
					errPrvdrDestPorts.SetError(txtDestPorts, ex.Message);
				}
				catch (Exception)
				{
					errPrvdrDestPorts.SetError(txtDestPorts, InSightDisplay.InvalidPortNumber);
				}
			}
		}
		/// <summary>
		/// The shorter PC list is used when this PC is either end: source index 1, or outbound with
		/// destination index 0. The old index is kept if it still fits. For example, AES (3) falls
		/// back to None (0) on the 3-entry PC list.
		/// </summary>
		private void PopulateEncryptAlgorithms()
		{
		   var currentIndex = cboEncryptAlg.SelectedIndex;
			cboEncryptAlg.Items.SafeClear();
			if (cboSource.SelectedIndex == 1 || (cboSource.SelectedIndex == 0 && cboDestination.SelectedIndex == 0))
			{
				cboEncryptAlg.Items.AddRange(_espAlgPC);
			}
			else
			{
				cboEncryptAlg.Items.AddRange(_espAlgSensor);
			}
			if (currentIndex < cboEncryptAlg.Items.Count)
			{
				cboEncryptAlg.SelectedIndex = currentIndex;
			}
			else
			{
				cboEncryptAlg.SelectedIndex = 0;
			}
		}
		/// <summary>
		/// Both lists get identical entries and start at None, so index positions mean the same
		/// algorithm in each.
		/// </summary>
		private void PopulateAuthAlgorithms()
		{
			cboAH.Items.SafeClear();
			cboIntegrityAlg.Items.SafeClear();
         cboAH.Items.AddRange(_authAlg);
			cboIntegrityAlg.Items.AddRange(_authAlg);

         cboAH.SelectedIndex = 0;
         cboIntegrityAlg.SelectedIndex = 0;
		}

		/// <summary>
		/// radioESP has no handler of its own, so mode changes are picked up through radioAH's
		/// CheckedChanged.
		/// </summary>
		private void radioAH_CheckedChanged(object sender, EventArgs e)
		{
			mIsAHMode = radioAH.Checked;
			UpdateSecruityMode();
		}

		/// <summary>
		/// Writes the stored enums into the active mode's lists by direct cast, then enables only
		/// that mode's lists.
		/// </summary>
		private void UpdateSecruityMode()
		{
			if (mIsAHMode)
			{
				radioAH.Checked = true;
				cboAH.SelectedIndex = (int)mAuthenAlgorithm;
			}
			else
			{
            radioESP.Checked = true;
				cboIntegrityAlg.SelectedIndex = (int)mAuthenAlgorithm;
				cboEncryptAlg.SelectedIndex = (int)mEncryptAlgorithm;
			}
			cboAH.Enabled = radioAH.Checked;
			cboIntegrityAlg.Enabled = radioESP.Checked;
			cboEncryptAlg.Enabled = radioESP.Checked;
		}

		private void cboAH_SelectedIndexChanged(object sender, EventArgs e)
		{
			secAlgorithmSelectionChanged();
		}

		/// <summary>
		/// Inverse of the two algorithm setters: list indices are read back into the enums, and AH
		/// forces encryption to None. Missing choices set an error icon but do not stop the caller.
		/// </summary>
		private void UpdateSecurity()
		{
			mIsAHMode = radioAH.Checked;
			if (mIsAHMode)
			{
				mEncryptAlgorithm = SolmetorEncryptionAlgorithms.None;
				switch (cboAH.SelectedIndex)
				{
					case 1:
						mAuthenAlgorithm = SolmetorAuthenticationAlgorithms.MD5;
						break;
					case 2:
						mAuthenAlgorithm = SolmetorAuthenticationAlgorithms.SHA1;
						break;
					default:
						mAuthenAlgorithm = SolmetorAuthenticationAlgorithms.None;
						break;
				}
				if (mAuthenAlgorithm == SolmetorAuthenticationAlgorithms.None)
				{
					errPrvdrAlg.SetError(cboAH, InSightDisplay.CannotBeEmpty);
				}
			}
			else
			{
				switch (cboIntegrityAlg.SelectedIndex)
				{
					case 1:
						mAuthenAlgorithm = SolmetorAuthenticationAlgorithms.MD5;
						break;
					case 2:
						mAuthenAlgorithm = SolmetorAuthenticationAlgorithms.SHA1;
						break;
					default:
						mAuthenAlgorithm = SolmetorAuthenticationAlgorithms.None;
						break;
				}
				switch (cboEncryptAlg.SelectedIndex)
				{
               case 1:
                  mEncryptAlgorithm = SolmetorEncryptionAlgorithms.DES;
						break;
					case 2:
						mEncryptAlgorithm = SolmetorEncryptionAlgorithms.TripleDES;
						break;
					case 3:
						mEncryptAlgorithm = SolmetorEncryptionAlgorithms.AES;
						break;
					case 4:
						mEncryptAlgorithm = SolmetorEncryptionAlgorithms.Blowfish;
						break;
					default:
						mEncryptAlgorithm = SolmetorEncryptionAlgorithms.None;
						break;
				}
				if (mAuthenAlgorithm == SolmetorAuthenticationAlgorithms.None)
				{
					errPrvdrAlg.SetError(cboIntegrityAlg, InSightDisplay.CannotBeEmpty);
				}
				else if (mEncryptAlgorithm == SolmetorEncryptionAlgorithms.None)
				{
					errPrvdrAlg.SetError(cboEncryptAlg, InSightDisplay.CannotBeEmpty);
				}
			}
		}
		#endregion Private Methods

		#region Component Designer

		/// <summary>
		/// Owns the error providers, so Dispose releases them with it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Cognex.InSight.Controls.UI.CheckBox chkEnabled;
		private Cognex.InSight.Controls.UI.DropDownList cboAH;
		private Cognex.InSight.Controls.UI.DropDownList cboDestination;
		private Cognex.InSight.Controls.UI.DropDownList cboDestPorts;
		private Cognex.InSight.Controls.UI.DropDownList cboEncryptAlg;
		private Cognex.InSight.Controls.UI.DropDownList cboIntegrityAlg;
		private Cognex.InSight.Controls.UI.DropDownList cboProtocols;
		private Cognex.InSight.Controls.UI.DropDownList cboSource;
		private Cognex.InSight.Controls.UI.DropDownList cboSrcPorts;
		private System.Windows.Forms.ErrorProvider errPrvdrAlg;
		private System.Windows.Forms.ErrorProvider errPrvdrDestPorts;
		private System.Windows.Forms.ErrorProvider errPrvdrKey;
		private System.Windows.Forms.ErrorProvider errPrvdrSrcPorts;
		private Cognex.InSight.Controls.UI.GroupBox grpAuthentication;
		private Cognex.InSight.Controls.UI.GroupBox grpDestination;
		private Cognex.InSight.Controls.UI.GroupBox grpProtocolsPorts;
		private Cognex.InSight.Controls.UI.GroupBox grpSource;
		private System.Windows.Forms.Label lblAH;
		private System.Windows.Forms.Label lblDestExample;
		private System.Windows.Forms.Label lblDestPorts;
		private System.Windows.Forms.Label lblDestPortsExample1;
		private System.Windows.Forms.Label lblDestPortsExample2;
		private System.Windows.Forms.Label lblESP;
		private System.Windows.Forms.Label lblExamples;
		private System.Windows.Forms.Label lblExamples1;
		private System.Windows.Forms.Label lblHostnameExample;
		private System.Windows.Forms.Label lblHostnameExample1;
		private System.Windows.Forms.Label lblIpExample1;
		private System.Windows.Forms.Label lblIpExample2;
		private System.Windows.Forms.Label lblIpExample3;
		private System.Windows.Forms.Label lblIpExample4;
		private System.Windows.Forms.Label lblPresharedKey;
		private System.Windows.Forms.Label lblProtocolType;
		private System.Windows.Forms.Label lblSrcExample;
		private System.Windows.Forms.Label lblSrcPorts;
		private System.Windows.Forms.Label lblSrcPortsExample1;
		private System.Windows.Forms.Label lblSrcPortsExample2;
		private Cognex.InSight.Controls.UI.RadioButton radioAH;
		private Cognex.InSight.Controls.UI.RadioButton radioESP;
		private Cognex.InSight.Controls.UI.TabControl tabIpSecRule;
		private Telerik.WinControls.UI.RadPageViewPage tbpgAuthentication;
		private Telerik.WinControls.UI.RadPageViewPage tbpgDevices;
		private Telerik.WinControls.UI.RadPageViewPage tbpgProtocolPorts;
		private System.Windows.Forms.TextBox txtDestDevice;
		private System.Windows.Forms.TextBox txtDestPorts;
		private System.Windows.Forms.TextBox txtPresharedKey;
		private System.Windows.Forms.TextBox txtSourceDevice;
		private System.Windows.Forms.TextBox txtSrcPorts;
		private System.Windows.Forms.ErrorProvider errPrvdrDeviceName;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout, wires the designer-attached handlers, starts with radioAH checked to
		/// match mIsAHMode, and masks the key box with the system password character.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditIPsecRuleControl));
			this.errPrvdrDeviceName = new System.Windows.Forms.ErrorProvider(this.components);
			this.errPrvdrSrcPorts = new System.Windows.Forms.ErrorProvider(this.components);
			this.errPrvdrKey = new System.Windows.Forms.ErrorProvider(this.components);
			this.errPrvdrDestPorts = new System.Windows.Forms.ErrorProvider(this.components);
			this.errPrvdrAlg = new System.Windows.Forms.ErrorProvider(this.components);
			this.tbpgAuthentication = new Telerik.WinControls.UI.RadPageViewPage();
			this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
			this.grpAuthentication = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
			this.radioAH = new Cognex.InSight.Controls.UI.RadioButton();
			this.radioESP = new Cognex.InSight.Controls.UI.RadioButton();
			this.cboAH = new Cognex.InSight.Controls.UI.DropDownList();
			this.lblAH = new System.Windows.Forms.Label();
			this.cboIntegrityAlg = new Cognex.InSight.Controls.UI.DropDownList();
			this.lblESP = new System.Windows.Forms.Label();
			this.cboEncryptAlg = new Cognex.InSight.Controls.UI.DropDownList();
			this.lblPresharedKey = new System.Windows.Forms.Label();
			this.txtPresharedKey = new System.Windows.Forms.TextBox();
			this.chkEnabled = new Cognex.InSight.Controls.UI.CheckBox();
			this.tbpgProtocolPorts = new Telerik.WinControls.UI.RadPageViewPage();
			this.grpProtocolsPorts = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.lblProtocolType = new System.Windows.Forms.Label();
			this.cboDestPorts = new Cognex.InSight.Controls.UI.DropDownList();
			this.cboProtocols = new Cognex.InSight.Controls.UI.DropDownList();
			this.cboSrcPorts = new Cognex.InSight.Controls.UI.DropDownList();
			this.txtDestPorts = new System.Windows.Forms.TextBox();
			this.lblSrcPorts = new System.Windows.Forms.Label();
			this.txtSrcPorts = new System.Windows.Forms.TextBox();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.lblSrcExample = new System.Windows.Forms.Label();
			this.lblSrcPortsExample1 = new System.Windows.Forms.Label();
			this.lblSrcPortsExample2 = new System.Windows.Forms.Label();
			this.lblDestPorts = new System.Windows.Forms.Label();
			this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
			this.lblDestExample = new System.Windows.Forms.Label();
			this.lblDestPortsExample2 = new System.Windows.Forms.Label();
			this.lblDestPortsExample1 = new System.Windows.Forms.Label();
			this.tbpgDevices = new Telerik.WinControls.UI.RadPageViewPage();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.grpDestination = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.lblExamples = new System.Windows.Forms.Label();
			this.lblIpExample1 = new System.Windows.Forms.Label();
			this.lblHostnameExample = new System.Windows.Forms.Label();
			this.lblIpExample2 = new System.Windows.Forms.Label();
			this.cboDestination = new Cognex.InSight.Controls.UI.DropDownList();
			this.txtDestDevice = new System.Windows.Forms.TextBox();
			this.grpSource = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.cboSource = new Cognex.InSight.Controls.UI.DropDownList();
			this.txtSourceDevice = new System.Windows.Forms.TextBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.lblExamples1 = new System.Windows.Forms.Label();
			this.lblIpExample3 = new System.Windows.Forms.Label();
			this.lblHostnameExample1 = new System.Windows.Forms.Label();
			this.lblIpExample4 = new System.Windows.Forms.Label();
			this.tabIpSecRule = new Cognex.InSight.Controls.UI.TabControl();
			((System.ComponentModel.ISupportInitialize)(this.errPrvdrDeviceName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errPrvdrSrcPorts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errPrvdrKey)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errPrvdrDestPorts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errPrvdrAlg)).BeginInit();
			this.tbpgAuthentication.SuspendLayout();
			this.tableLayoutPanel10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpAuthentication)).BeginInit();
			this.grpAuthentication.SuspendLayout();
			this.tableLayoutPanel9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioAH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioESP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboAH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboIntegrityAlg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboEncryptAlg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).BeginInit();
			this.tbpgProtocolPorts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpProtocolsPorts)).BeginInit();
			this.grpProtocolsPorts.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboDestPorts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboProtocols)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboSrcPorts)).BeginInit();
			this.tableLayoutPanel7.SuspendLayout();
			this.tableLayoutPanel8.SuspendLayout();
			this.tbpgDevices.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpDestination)).BeginInit();
			this.grpDestination.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboDestination)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSource)).BeginInit();
			this.grpSource.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboSource)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabIpSecRule)).BeginInit();
			this.tabIpSecRule.SuspendLayout();
			this.SuspendLayout();
			// 
			// errPrvdrDeviceName
			// 
			this.errPrvdrDeviceName.ContainerControl = this;
			// 
			// errPrvdrSrcPorts
			// 
			this.errPrvdrSrcPorts.ContainerControl = this;
			// 
			// errPrvdrKey
			// 
			this.errPrvdrKey.ContainerControl = this;
			// 
			// errPrvdrDestPorts
			// 
			this.errPrvdrDestPorts.ContainerControl = this;
			// 
			// errPrvdrAlg
			// 
			this.errPrvdrAlg.ContainerControl = this;
			// 
			// tbpgAuthentication
			// 
			this.tbpgAuthentication.Controls.Add(this.tableLayoutPanel10);
			resources.ApplyResources(this.tbpgAuthentication, "tbpgAuthentication");
			this.tbpgAuthentication.Name = "tbpgAuthentication";
			// 
			// tableLayoutPanel10
			// 
			resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
			this.tableLayoutPanel10.Controls.Add(this.grpAuthentication, 0, 0);
			this.tableLayoutPanel10.Controls.Add(this.chkEnabled, 0, 1);
			this.tableLayoutPanel10.Name = "tableLayoutPanel10";
			// 
			// grpAuthentication
			// 
			this.grpAuthentication.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpAuthentication.Controls.Add(this.tableLayoutPanel9);
			resources.ApplyResources(this.grpAuthentication, "grpAuthentication");
			this.grpAuthentication.Name = "grpAuthentication";
			this.grpAuthentication.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpAuthentication.RootElement.Padding")));
			this.grpAuthentication.TabStop = false;
			// 
			// tableLayoutPanel9
			// 
			resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
			this.tableLayoutPanel9.Controls.Add(this.radioAH, 0, 0);
			this.tableLayoutPanel9.Controls.Add(this.radioESP, 0, 3);
			this.tableLayoutPanel9.Controls.Add(this.cboAH, 1, 1);
			this.tableLayoutPanel9.Controls.Add(this.lblAH, 1, 4);
			this.tableLayoutPanel9.Controls.Add(this.cboIntegrityAlg, 1, 5);
			this.tableLayoutPanel9.Controls.Add(this.lblESP, 1, 7);
			this.tableLayoutPanel9.Controls.Add(this.cboEncryptAlg, 1, 8);
			this.tableLayoutPanel9.Controls.Add(this.lblPresharedKey, 1, 10);
			this.tableLayoutPanel9.Controls.Add(this.txtPresharedKey, 1, 11);
			this.tableLayoutPanel9.Name = "tableLayoutPanel9";
			// 
			// radioAH
			// 
			resources.ApplyResources(this.radioAH, "radioAH");
			this.radioAH.Checked = true;
			this.tableLayoutPanel9.SetColumnSpan(this.radioAH, 3);
			this.radioAH.Name = "radioAH";
			this.radioAH.TabStop = true;
			this.radioAH.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			this.radioAH.CheckedChanged += new System.EventHandler(this.radioAH_CheckedChanged);
			// 
			// radioESP
			// 
			resources.ApplyResources(this.radioESP, "radioESP");
			this.radioESP.Checked = false;
			this.tableLayoutPanel9.SetColumnSpan(this.radioESP, 3);
			this.radioESP.Name = "radioESP";
			// 
			// cboAH
			// 
			resources.ApplyResources(this.cboAH, "cboAH");
			this.cboAH.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboAH.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboAH.Name = "cboAH";
			this.cboAH.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboAH.SelectedTextValue = null;
			this.cboAH.SuspendSelectionEvents = false;
			this.cboAH.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboAH_SelectedIndexChanged);
			// 
			// lblAH
			// 
			resources.ApplyResources(this.lblAH, "lblAH");
			this.lblAH.Name = "lblAH";
			// 
			// cboIntegrityAlg
			// 
			resources.ApplyResources(this.cboIntegrityAlg, "cboIntegrityAlg");
			this.cboIntegrityAlg.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboIntegrityAlg.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboIntegrityAlg.Name = "cboIntegrityAlg";
			this.cboIntegrityAlg.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboIntegrityAlg.SelectedTextValue = null;
			this.cboIntegrityAlg.SuspendSelectionEvents = false;
			this.cboIntegrityAlg.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboAuthenticationAlgorithms_SelectedIndexChanged);
			// 
			// lblESP
			// 
			resources.ApplyResources(this.lblESP, "lblESP");
			this.lblESP.Name = "lblESP";
			// 
			// cboEncryptAlg
			// 
			resources.ApplyResources(this.cboEncryptAlg, "cboEncryptAlg");
			this.cboEncryptAlg.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboEncryptAlg.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboEncryptAlg.Name = "cboEncryptAlg";
			this.cboEncryptAlg.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboEncryptAlg.SelectedTextValue = null;
			this.cboEncryptAlg.SuspendSelectionEvents = false;
			// 
			// lblPresharedKey
			// 
			resources.ApplyResources(this.lblPresharedKey, "lblPresharedKey");
			this.lblPresharedKey.Name = "lblPresharedKey";
			// 
			// txtPresharedKey
			// 
			resources.ApplyResources(this.txtPresharedKey, "txtPresharedKey");
			this.tableLayoutPanel9.SetColumnSpan(this.txtPresharedKey, 2);
			this.txtPresharedKey.Name = "txtPresharedKey";
			this.txtPresharedKey.UseSystemPasswordChar = true;
			this.txtPresharedKey.TextChanged += new System.EventHandler(this.txtPresharedKey_TextChanged);
			// 
			// chkEnabled
			// 
			resources.ApplyResources(this.chkEnabled, "chkEnabled");
			this.chkEnabled.Name = "chkEnabled";
			this.chkEnabled.CheckedChanged += new System.EventHandler(this.chkEnabled_CheckedChanged);
			// 
			// tbpgProtocolPorts
			// 
			this.tbpgProtocolPorts.Controls.Add(this.grpProtocolsPorts);
			resources.ApplyResources(this.tbpgProtocolPorts, "tbpgProtocolPorts");
			this.tbpgProtocolPorts.Name = "tbpgProtocolPorts";
			// 
			// grpProtocolsPorts
			// 
			this.grpProtocolsPorts.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpProtocolsPorts.Controls.Add(this.tableLayoutPanel6);
			resources.ApplyResources(this.grpProtocolsPorts, "grpProtocolsPorts");
			this.grpProtocolsPorts.Name = "grpProtocolsPorts";
			this.grpProtocolsPorts.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpProtocolsPorts.RootElement.Padding")));
			this.grpProtocolsPorts.TabStop = false;
			// 
			// tableLayoutPanel6
			// 
			resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
			this.tableLayoutPanel6.Controls.Add(this.lblProtocolType, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.cboDestPorts, 1, 5);
			this.tableLayoutPanel6.Controls.Add(this.cboProtocols, 1, 0);
			this.tableLayoutPanel6.Controls.Add(this.cboSrcPorts, 1, 1);
			this.tableLayoutPanel6.Controls.Add(this.txtDestPorts, 1, 6);
			this.tableLayoutPanel6.Controls.Add(this.lblSrcPorts, 0, 1);
			this.tableLayoutPanel6.Controls.Add(this.txtSrcPorts, 1, 2);
			this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 1, 3);
			this.tableLayoutPanel6.Controls.Add(this.lblDestPorts, 0, 5);
			this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel8, 1, 7);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			// 
			// lblProtocolType
			// 
			resources.ApplyResources(this.lblProtocolType, "lblProtocolType");
			this.lblProtocolType.Name = "lblProtocolType";
			// 
			// cboDestPorts
			// 
			resources.ApplyResources(this.cboDestPorts, "cboDestPorts");
			this.cboDestPorts.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboDestPorts.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboDestPorts.Name = "cboDestPorts";
			this.cboDestPorts.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboDestPorts.SelectedTextValue = null;
			this.cboDestPorts.SuspendSelectionEvents = false;
			// 
			// cboProtocols
			// 
			resources.ApplyResources(this.cboProtocols, "cboProtocols");
			this.cboProtocols.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboProtocols.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboProtocols.Name = "cboProtocols";
			this.cboProtocols.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboProtocols.SelectedTextValue = null;
			this.cboProtocols.SuspendSelectionEvents = false;
			// 
			// cboSrcPorts
			// 
			resources.ApplyResources(this.cboSrcPorts, "cboSrcPorts");
			this.cboSrcPorts.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboSrcPorts.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboSrcPorts.Name = "cboSrcPorts";
			this.cboSrcPorts.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboSrcPorts.SelectedTextValue = null;
			this.cboSrcPorts.SuspendSelectionEvents = false;
			// 
			// txtDestPorts
			// 
			resources.ApplyResources(this.txtDestPorts, "txtDestPorts");
			this.txtDestPorts.Name = "txtDestPorts";
			this.txtDestPorts.TextChanged += new System.EventHandler(this.txtDestPorts_TextChanged);
			// 
			// lblSrcPorts
			// 
			resources.ApplyResources(this.lblSrcPorts, "lblSrcPorts");
			this.lblSrcPorts.Name = "lblSrcPorts";
			// 
			// txtSrcPorts
			// 
			resources.ApplyResources(this.txtSrcPorts, "txtSrcPorts");
			this.txtSrcPorts.Name = "txtSrcPorts";
			this.txtSrcPorts.TextChanged += new System.EventHandler(this.txtSrcPorts_TextChanged);
			// 
			// tableLayoutPanel7
			// 
			resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
			this.tableLayoutPanel6.SetColumnSpan(this.tableLayoutPanel7, 2);
			this.tableLayoutPanel7.Controls.Add(this.lblSrcExample, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this.lblSrcPortsExample1, 1, 0);
			this.tableLayoutPanel7.Controls.Add(this.lblSrcPortsExample2, 1, 1);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			// 
			// lblSrcExample
			// 
			resources.ApplyResources(this.lblSrcExample, "lblSrcExample");
			this.lblSrcExample.Name = "lblSrcExample";
			// 
			// lblSrcPortsExample1
			// 
			resources.ApplyResources(this.lblSrcPortsExample1, "lblSrcPortsExample1");
			this.lblSrcPortsExample1.Name = "lblSrcPortsExample1";
			// 
			// lblSrcPortsExample2
			// 
			resources.ApplyResources(this.lblSrcPortsExample2, "lblSrcPortsExample2");
			this.lblSrcPortsExample2.Name = "lblSrcPortsExample2";
			// 
			// lblDestPorts
			// 
			resources.ApplyResources(this.lblDestPorts, "lblDestPorts");
			this.lblDestPorts.Name = "lblDestPorts";
			// 
			// tableLayoutPanel8
			// 
			resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
			this.tableLayoutPanel6.SetColumnSpan(this.tableLayoutPanel8, 2);
			this.tableLayoutPanel8.Controls.Add(this.lblDestExample, 0, 0);
			this.tableLayoutPanel8.Controls.Add(this.lblDestPortsExample2, 1, 1);
			this.tableLayoutPanel8.Controls.Add(this.lblDestPortsExample1, 1, 0);
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			// 
			// lblDestExample
			// 
			resources.ApplyResources(this.lblDestExample, "lblDestExample");
			this.lblDestExample.Name = "lblDestExample";
			// 
			// lblDestPortsExample2
			// 
			resources.ApplyResources(this.lblDestPortsExample2, "lblDestPortsExample2");
			this.lblDestPortsExample2.Name = "lblDestPortsExample2";
			// 
			// lblDestPortsExample1
			// 
			resources.ApplyResources(this.lblDestPortsExample1, "lblDestPortsExample1");
			this.lblDestPortsExample1.Name = "lblDestPortsExample1";
			// 
			// tbpgDevices
			// 
			this.tbpgDevices.Controls.Add(this.tableLayoutPanel5);
			resources.ApplyResources(this.tbpgDevices, "tbpgDevices");
			this.tbpgDevices.Name = "tbpgDevices";
			// 
			// tableLayoutPanel5
			// 
			resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
			this.tableLayoutPanel5.Controls.Add(this.grpDestination, 0, 1);
			this.tableLayoutPanel5.Controls.Add(this.grpSource, 0, 0);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			// 
			// grpDestination
			// 
			this.grpDestination.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpDestination.Controls.Add(this.tableLayoutPanel3);
			resources.ApplyResources(this.grpDestination, "grpDestination");
			this.grpDestination.Name = "grpDestination";
			this.grpDestination.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpDestination.RootElement.Padding")));
			this.grpDestination.TabStop = false;
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.cboDestination, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.txtDestDevice, 1, 1);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// tableLayoutPanel4
			// 
			resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
			this.tableLayoutPanel3.SetColumnSpan(this.tableLayoutPanel4, 3);
			this.tableLayoutPanel4.Controls.Add(this.lblExamples, 1, 1);
			this.tableLayoutPanel4.Controls.Add(this.lblIpExample1, 2, 2);
			this.tableLayoutPanel4.Controls.Add(this.lblHostnameExample, 2, 1);
			this.tableLayoutPanel4.Controls.Add(this.lblIpExample2, 2, 3);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			// 
			// lblExamples
			// 
			resources.ApplyResources(this.lblExamples, "lblExamples");
			this.lblExamples.Name = "lblExamples";
			// 
			// lblIpExample1
			// 
			resources.ApplyResources(this.lblIpExample1, "lblIpExample1");
			this.lblIpExample1.Name = "lblIpExample1";
			// 
			// lblHostnameExample
			// 
			resources.ApplyResources(this.lblHostnameExample, "lblHostnameExample");
			this.lblHostnameExample.Name = "lblHostnameExample";
			// 
			// lblIpExample2
			// 
			resources.ApplyResources(this.lblIpExample2, "lblIpExample2");
			this.lblIpExample2.Name = "lblIpExample2";
			// 
			// cboDestination
			// 
			this.cboDestination.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboDestination.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			resources.ApplyResources(this.cboDestination, "cboDestination");
			this.cboDestination.Name = "cboDestination";
			this.cboDestination.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboDestination.SelectedTextValue = null;
			this.cboDestination.SuspendSelectionEvents = false;
			this.cboDestination.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboDestination_SelectedIndexChanged);
			// 
			// txtDestDevice
			// 
			resources.ApplyResources(this.txtDestDevice, "txtDestDevice");
			this.txtDestDevice.Name = "txtDestDevice";
			this.txtDestDevice.TextChanged += new System.EventHandler(this.txtDestDevice_TextChanged);
			this.txtDestDevice.Leave += new System.EventHandler(this.txtDestDevice_Leave);
			// 
			// grpSource
			// 
			this.grpSource.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpSource.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.grpSource, "grpSource");
			this.grpSource.Name = "grpSource";
			this.grpSource.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpSource.RootElement.Padding")));
			this.grpSource.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.cboSource, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.txtSourceDevice, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// cboSource
			// 
			resources.ApplyResources(this.cboSource, "cboSource");
			this.cboSource.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboSource.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboSource.Name = "cboSource";
			this.cboSource.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboSource.SelectedTextValue = null;
			this.cboSource.SuspendSelectionEvents = false;
			this.cboSource.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboSource_SelectedIndexChanged);
			// 
			// txtSourceDevice
			// 
			resources.ApplyResources(this.txtSourceDevice, "txtSourceDevice");
			this.txtSourceDevice.Name = "txtSourceDevice";
			this.txtSourceDevice.TextChanged += new System.EventHandler(this.txtSourceDevice_TextChanged);
			this.txtSourceDevice.Leave += new System.EventHandler(this.txtSourceDevice_Leave);
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 3);
			this.tableLayoutPanel2.Controls.Add(this.lblExamples1, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.lblIpExample3, 2, 2);
			this.tableLayoutPanel2.Controls.Add(this.lblHostnameExample1, 2, 1);
			this.tableLayoutPanel2.Controls.Add(this.lblIpExample4, 2, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// lblExamples1
			// 
			resources.ApplyResources(this.lblExamples1, "lblExamples1");
			this.lblExamples1.Name = "lblExamples1";
			// 
			// lblIpExample3
			// 
			resources.ApplyResources(this.lblIpExample3, "lblIpExample3");
			this.lblIpExample3.Name = "lblIpExample3";
			// 
			// lblHostnameExample1
			// 
			resources.ApplyResources(this.lblHostnameExample1, "lblHostnameExample1");
			this.lblHostnameExample1.Name = "lblHostnameExample1";
			// 
			// lblIpExample4
			// 
			resources.ApplyResources(this.lblIpExample4, "lblIpExample4");
			this.lblIpExample4.Name = "lblIpExample4";
			// 
			// tabIpSecRule
			// 
			this.tabIpSecRule.Controls.Add(this.tbpgDevices);
			this.tabIpSecRule.Controls.Add(this.tbpgProtocolPorts);
			this.tabIpSecRule.Controls.Add(this.tbpgAuthentication);
			resources.ApplyResources(this.tabIpSecRule, "tabIpSecRule");
			this.tabIpSecRule.Name = "tabIpSecRule";
			this.tabIpSecRule.SelectedPage = this.tbpgDevices;
			this.tabIpSecRule.StripButtons = ~Telerik.WinControls.UI.StripViewButtons.None;
			// 
			// AddEditIPsecRuleControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabIpSecRule);
			this.Name = "AddEditIPsecRuleControl";
			((System.ComponentModel.ISupportInitialize)(this.errPrvdrDeviceName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errPrvdrSrcPorts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errPrvdrKey)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errPrvdrDestPorts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errPrvdrAlg)).EndInit();
			this.tbpgAuthentication.ResumeLayout(false);
			this.tableLayoutPanel10.ResumeLayout(false);
			this.tableLayoutPanel10.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpAuthentication)).EndInit();
			this.grpAuthentication.ResumeLayout(false);
			this.tableLayoutPanel9.ResumeLayout(false);
			this.tableLayoutPanel9.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioAH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioESP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboAH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboIntegrityAlg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboEncryptAlg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEnabled)).EndInit();
			this.tbpgProtocolPorts.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpProtocolsPorts)).EndInit();
			this.grpProtocolsPorts.ResumeLayout(false);
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboDestPorts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboProtocols)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboSrcPorts)).EndInit();
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			this.tableLayoutPanel8.ResumeLayout(false);
			this.tableLayoutPanel8.PerformLayout();
			this.tbpgDevices.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpDestination)).EndInit();
			this.grpDestination.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboDestination)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSource)).EndInit();
			this.grpSource.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboSource)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabIpSecRule)).EndInit();
			this.tabIpSecRule.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion Component Designer
	}
}
