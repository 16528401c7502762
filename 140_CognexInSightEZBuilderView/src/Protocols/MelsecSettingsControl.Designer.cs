namespace Cognex.InSight.EZBuilderView.Protocols
{
	partial class MelsecSettingsControl
	{
		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.IContainer components;

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MelsecSettingsControl));
			this.lblIPAddress = new Cognex.InSight.Controls.UI.Label();
			this.lblPort = new Cognex.InSight.Controls.UI.Label();
			this.lblTimeout = new Cognex.InSight.Controls.UI.Label();
			this.lblSource = new Cognex.InSight.Controls.UI.Label();
			this.lblDestination = new Cognex.InSight.Controls.UI.Label();
			this.numTimeout = new Cognex.InSight.Controls.UI.NumericEdit();
			this.lblSourceAddress = new Cognex.InSight.Controls.UI.Label();
			this.lblDestinationAddress = new Cognex.InSight.Controls.UI.Label();
			this.txtSourceAddress = new Cognex.InSight.Controls.UI.TextBox();
			this.txtDestinationAddress = new Cognex.InSight.Controls.UI.TextBox();
			this.errSourceAddress = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblSourceAddressUnits = new Cognex.InSight.Controls.UI.Label();
			this.lblDestinationAddressUnits = new Cognex.InSight.Controls.UI.Label();
			this.errDestinationAddress = new System.Windows.Forms.ErrorProvider(this.components);
			this.errIPAddress = new System.Windows.Forms.ErrorProvider(this.components);
			this.errPort = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblDestinationDevice = new Cognex.InSight.Controls.UI.Label();
			this.lblSourceDevice = new Cognex.InSight.Controls.UI.Label();
			this.cboSourceDevice = new Cognex.InSight.Controls.UI.DropDownList();
			this.cboDestinationDevice = new Cognex.InSight.Controls.UI.DropDownList();
			this.lblDestinationError = new Cognex.InSight.Controls.UI.Label();
			this.lblSourceError = new Cognex.InSight.Controls.UI.Label();
			this.lblControllerType = new Cognex.InSight.Controls.UI.Label();
			this.cbControllerType = new Cognex.InSight.Controls.UI.DropDownList();
			this.ipIPAddress = new Cognex.InSight.Controls.UI.IPAddressEditBox();
			this.pnlMelsecSettings = new System.Windows.Forms.TableLayoutPanel();
			this.pnlDestination = new System.Windows.Forms.TableLayoutPanel();
			this.pnlDestinationOffset = new System.Windows.Forms.TableLayoutPanel();
			this.pnlIPSettings = new System.Windows.Forms.TableLayoutPanel();
			this.pnlHostPort = new System.Windows.Forms.TableLayoutPanel();
			this.labelHexPort = new Cognex.InSight.Controls.UI.Label();
			this.cboFormat = new Cognex.InSight.Controls.UI.DropDownList();
			this.numPort = new Cognex.InSight.Controls.UI.NumericEdit();
			this.pnlSource = new System.Windows.Forms.TableLayoutPanel();
			this.pnlSourceOffset = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.lblIPAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDestination)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSourceAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDestinationAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSourceAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDestinationAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errSourceAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSourceAddressUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDestinationAddressUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errDestinationAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errIPAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDestinationDevice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSourceDevice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboSourceDevice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboDestinationDevice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDestinationError)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSourceError)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblControllerType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbControllerType)).BeginInit();
			this.pnlMelsecSettings.SuspendLayout();
			this.pnlDestination.SuspendLayout();
			this.pnlDestinationOffset.SuspendLayout();
			this.pnlIPSettings.SuspendLayout();
			this.pnlHostPort.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelHexPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboFormat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
			this.pnlSource.SuspendLayout();
			this.pnlSourceOffset.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblIPAddress
			// 
			resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
			this.lblIPAddress.BackColor = System.Drawing.Color.Transparent;
			this.lblIPAddress.Name = "lblIPAddress";
			// 
			// lblPort
			// 
			resources.ApplyResources(this.lblPort, "lblPort");
			this.lblPort.BackColor = System.Drawing.Color.Transparent;
			this.lblPort.Name = "lblPort";
			// 
			// lblTimeout
			// 
			resources.ApplyResources(this.lblTimeout, "lblTimeout");
			this.lblTimeout.BackColor = System.Drawing.Color.Transparent;
			this.lblTimeout.Name = "lblTimeout";
			// 
			// lblSource
			// 
			resources.ApplyResources(this.lblSource, "lblSource");
			this.lblSource.BackColor = System.Drawing.Color.Transparent;
			this.pnlSource.SetColumnSpan(this.lblSource, 3);
			this.lblSource.Name = "lblSource";
			// 
			// lblDestination
			// 
			resources.ApplyResources(this.lblDestination, "lblDestination");
			this.lblDestination.BackColor = System.Drawing.Color.Transparent;
			this.pnlDestination.SetColumnSpan(this.lblDestination, 3);
			this.lblDestination.Name = "lblDestination";
			this.lblDestination.RootElement.AccessibleDescription = resources.GetString("lblDestination.RootElement.AccessibleDescription");
			this.lblDestination.RootElement.AccessibleName = resources.GetString("lblDestination.RootElement.AccessibleName");
			this.lblDestination.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDestination.RootElement.Alignment")));
			this.lblDestination.RootElement.AngleTransform = ((float)(resources.GetObject("lblDestination.RootElement.AngleTransform")));
			this.lblDestination.RootElement.FlipText = ((bool)(resources.GetObject("lblDestination.RootElement.FlipText")));
			this.lblDestination.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblDestination.RootElement.Margin")));
			this.lblDestination.RootElement.Text = resources.GetString("lblDestination.RootElement.Text");
			this.lblDestination.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblDestination.RootElement.TextOrientation")));
			// 
			// numTimeout
			// 
			resources.ApplyResources(this.numTimeout, "numTimeout");
			this.numTimeout.Maximum = new decimal(new int[] {
			30000,
			0,
			0,
			0});
			this.numTimeout.Minimum = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.numTimeout.Name = "numTimeout";
			this.numTimeout.RootElement.AccessibleDescription = resources.GetString("numTimeout.RootElement.AccessibleDescription");
			this.numTimeout.RootElement.AccessibleName = resources.GetString("numTimeout.RootElement.AccessibleName");
			this.numTimeout.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numTimeout.RootElement.Alignment")));
			this.numTimeout.RootElement.AngleTransform = ((float)(resources.GetObject("numTimeout.RootElement.AngleTransform")));
			this.numTimeout.RootElement.FlipText = ((bool)(resources.GetObject("numTimeout.RootElement.FlipText")));
			this.numTimeout.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numTimeout.RootElement.Margin")));
			this.numTimeout.RootElement.Text = resources.GetString("numTimeout.RootElement.Text");
			this.numTimeout.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numTimeout.RootElement.TextOrientation")));
			this.numTimeout.TabStop = false;
			this.numTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.numTimeout.Value = new decimal(new int[] {
			300,
			0,
			0,
			0});
			this.numTimeout.ValueChanged += new System.EventHandler(this.numTimeout_ValueChanged);
			this.numTimeout.Leave += new System.EventHandler(this.numTimeout_Leave);
			// 
			// lblSourceAddress
			// 
			resources.ApplyResources(this.lblSourceAddress, "lblSourceAddress");
			this.lblSourceAddress.BackColor = System.Drawing.Color.Transparent;
			this.lblSourceAddress.Name = "lblSourceAddress";
			// 
			// lblDestinationAddress
			// 
			resources.ApplyResources(this.lblDestinationAddress, "lblDestinationAddress");
			this.lblDestinationAddress.BackColor = System.Drawing.Color.Transparent;
			this.lblDestinationAddress.Name = "lblDestinationAddress";
			this.lblDestinationAddress.RootElement.AccessibleDescription = resources.GetString("lblDestinationAddress.RootElement.AccessibleDescription");
			this.lblDestinationAddress.RootElement.AccessibleName = resources.GetString("lblDestinationAddress.RootElement.AccessibleName");
			this.lblDestinationAddress.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDestinationAddress.RootElement.Alignment")));
			this.lblDestinationAddress.RootElement.AngleTransform = ((float)(resources.GetObject("lblDestinationAddress.RootElement.AngleTransform")));
			this.lblDestinationAddress.RootElement.FlipText = ((bool)(resources.GetObject("lblDestinationAddress.RootElement.FlipText")));
			this.lblDestinationAddress.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblDestinationAddress.RootElement.Margin")));
			this.lblDestinationAddress.RootElement.Text = resources.GetString("lblDestinationAddress.RootElement.Text");
			this.lblDestinationAddress.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblDestinationAddress.RootElement.TextOrientation")));
			// 
			// txtSourceAddress
			// 
			resources.ApplyResources(this.txtSourceAddress, "txtSourceAddress");
			this.txtSourceAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtSourceAddress.Name = "txtSourceAddress";
			this.txtSourceAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtSourceAddress.TextChanged += new System.EventHandler(this.txtSourceAddress_TextChanged);
			this.txtSourceAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSourceAddress_KeyPress);
			this.txtSourceAddress.Leave += new System.EventHandler(this.txtSourceAddress_Leave);
			// 
			// txtDestinationAddress
			// 
			resources.ApplyResources(this.txtDestinationAddress, "txtDestinationAddress");
			this.txtDestinationAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtDestinationAddress.Name = "txtDestinationAddress";
			this.txtDestinationAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtDestinationAddress.TextChanged += new System.EventHandler(this.txtDestinationAddress_TextChanged);
			this.txtDestinationAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDestinationAddress_KeyPress);
			this.txtDestinationAddress.Leave += new System.EventHandler(this.txtDestinationAddress_Leave);
			// 
			// errSourceAddress
			// 
			this.errSourceAddress.ContainerControl = this;
			// 
			// lblSourceAddressUnits
			// 
			resources.ApplyResources(this.lblSourceAddressUnits, "lblSourceAddressUnits");
			this.lblSourceAddressUnits.BackColor = System.Drawing.Color.Transparent;
			this.lblSourceAddressUnits.Name = "lblSourceAddressUnits";
			// 
			// lblDestinationAddressUnits
			// 
			resources.ApplyResources(this.lblDestinationAddressUnits, "lblDestinationAddressUnits");
			this.lblDestinationAddressUnits.BackColor = System.Drawing.Color.Transparent;
			this.lblDestinationAddressUnits.Name = "lblDestinationAddressUnits";
			// 
			// errDestinationAddress
			// 
			this.errDestinationAddress.ContainerControl = this;
			// 
			// errIPAddress
			// 
			this.errIPAddress.ContainerControl = this;
			// 
			// errPort
			// 
			this.errPort.ContainerControl = this;
			// 
			// lblDestinationDevice
			// 
			resources.ApplyResources(this.lblDestinationDevice, "lblDestinationDevice");
			this.lblDestinationDevice.BackColor = System.Drawing.Color.Transparent;
			this.lblDestinationDevice.Name = "lblDestinationDevice";
			this.lblDestinationDevice.RootElement.AccessibleDescription = resources.GetString("lblDestinationDevice.RootElement.AccessibleDescription");
			this.lblDestinationDevice.RootElement.AccessibleName = resources.GetString("lblDestinationDevice.RootElement.AccessibleName");
			this.lblDestinationDevice.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDestinationDevice.RootElement.Alignment")));
			this.lblDestinationDevice.RootElement.AngleTransform = ((float)(resources.GetObject("lblDestinationDevice.RootElement.AngleTransform")));
			this.lblDestinationDevice.RootElement.FlipText = ((bool)(resources.GetObject("lblDestinationDevice.RootElement.FlipText")));
			this.lblDestinationDevice.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblDestinationDevice.RootElement.Margin")));
			this.lblDestinationDevice.RootElement.Text = resources.GetString("lblDestinationDevice.RootElement.Text");
			this.lblDestinationDevice.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblDestinationDevice.RootElement.TextOrientation")));
			// 
			// lblSourceDevice
			// 
			resources.ApplyResources(this.lblSourceDevice, "lblSourceDevice");
			this.lblSourceDevice.BackColor = System.Drawing.Color.Transparent;
			this.lblSourceDevice.Name = "lblSourceDevice";
			// 
			// cboSourceDevice
			// 
			this.cboSourceDevice.AutoCompleteDisplayMember = "Text";
			this.cboSourceDevice.DisplayMember = "Text";
			this.cboSourceDevice.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboSourceDevice.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			resources.ApplyResources(this.cboSourceDevice, "cboSourceDevice");
			this.cboSourceDevice.Name = "cboSourceDevice";
			this.cboSourceDevice.RootElement.AccessibleDescription = resources.GetString("cboSourceDevice.RootElement.AccessibleDescription");
			this.cboSourceDevice.RootElement.AccessibleName = resources.GetString("cboSourceDevice.RootElement.AccessibleName");
			this.cboSourceDevice.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboSourceDevice.RootElement.Alignment")));
			this.cboSourceDevice.RootElement.AngleTransform = ((float)(resources.GetObject("cboSourceDevice.RootElement.AngleTransform")));
			this.cboSourceDevice.RootElement.FlipText = ((bool)(resources.GetObject("cboSourceDevice.RootElement.FlipText")));
			this.cboSourceDevice.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboSourceDevice.RootElement.Margin")));
			this.cboSourceDevice.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboSourceDevice.RootElement.Text = resources.GetString("cboSourceDevice.RootElement.Text");
			this.cboSourceDevice.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboSourceDevice.RootElement.TextOrientation")));
			this.cboSourceDevice.SelectedTextValue = null;
			this.cboSourceDevice.SuspendSelectionEvents = false;
			this.cboSourceDevice.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboSourceDevice_SelectedIndexChanged);
			// 
			// cboDestinationDevice
			// 
			resources.ApplyResources(this.cboDestinationDevice, "cboDestinationDevice");
			this.cboDestinationDevice.AutoCompleteDisplayMember = "Text";
			this.cboDestinationDevice.DisplayMember = "Text";
			this.cboDestinationDevice.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboDestinationDevice.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboDestinationDevice.Name = "cboDestinationDevice";
			this.cboDestinationDevice.RootElement.AccessibleDescription = resources.GetString("cboDestinationDevice.RootElement.AccessibleDescription");
			this.cboDestinationDevice.RootElement.AccessibleName = resources.GetString("cboDestinationDevice.RootElement.AccessibleName");
			this.cboDestinationDevice.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboDestinationDevice.RootElement.Alignment")));
			this.cboDestinationDevice.RootElement.AngleTransform = ((float)(resources.GetObject("cboDestinationDevice.RootElement.AngleTransform")));
			this.cboDestinationDevice.RootElement.FlipText = ((bool)(resources.GetObject("cboDestinationDevice.RootElement.FlipText")));
			this.cboDestinationDevice.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboDestinationDevice.RootElement.Margin")));
			this.cboDestinationDevice.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboDestinationDevice.RootElement.Text = resources.GetString("cboDestinationDevice.RootElement.Text");
			this.cboDestinationDevice.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboDestinationDevice.RootElement.TextOrientation")));
			this.cboDestinationDevice.SelectedTextValue = null;
			this.cboDestinationDevice.SuspendSelectionEvents = false;
			this.cboDestinationDevice.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboDestinationDevice_SelectedIndexChanged);
			// 
			// lblDestinationError
			// 
			this.lblDestinationError.BackColor = System.Drawing.Color.Transparent;
			this.pnlDestination.SetColumnSpan(this.lblDestinationError, 3);
			resources.ApplyResources(this.lblDestinationError, "lblDestinationError");
			this.lblDestinationError.ForeColor = System.Drawing.Color.Red;
			this.lblDestinationError.Name = "lblDestinationError";
			this.lblDestinationError.RootElement.AccessibleDescription = resources.GetString("lblDestinationError.RootElement.AccessibleDescription");
			this.lblDestinationError.RootElement.AccessibleName = resources.GetString("lblDestinationError.RootElement.AccessibleName");
			this.lblDestinationError.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDestinationError.RootElement.Alignment")));
			this.lblDestinationError.RootElement.AngleTransform = ((float)(resources.GetObject("lblDestinationError.RootElement.AngleTransform")));
			this.lblDestinationError.RootElement.FlipText = ((bool)(resources.GetObject("lblDestinationError.RootElement.FlipText")));
			this.lblDestinationError.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblDestinationError.RootElement.Margin")));
			this.lblDestinationError.RootElement.Text = resources.GetString("lblDestinationError.RootElement.Text");
			this.lblDestinationError.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblDestinationError.RootElement.TextOrientation")));
			// 
			// lblSourceError
			// 
			this.lblSourceError.BackColor = System.Drawing.Color.Transparent;
			this.pnlSource.SetColumnSpan(this.lblSourceError, 3);
			resources.ApplyResources(this.lblSourceError, "lblSourceError");
			this.lblSourceError.ForeColor = System.Drawing.Color.Red;
			this.lblSourceError.Name = "lblSourceError";
			// 
			// lblControllerType
			// 
			resources.ApplyResources(this.lblControllerType, "lblControllerType");
			this.lblControllerType.BackColor = System.Drawing.Color.Transparent;
			this.lblControllerType.Name = "lblControllerType";
			// 
			// cbControllerType
			// 
			resources.ApplyResources(this.cbControllerType, "cbControllerType");
			this.cbControllerType.AutoCompleteDisplayMember = "Text";
			this.pnlIPSettings.SetColumnSpan(this.cbControllerType, 2);
			this.cbControllerType.DisplayMember = "Text";
			this.cbControllerType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cbControllerType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cbControllerType.Name = "cbControllerType";
			this.cbControllerType.RootElement.AccessibleDescription = resources.GetString("cbControllerType.RootElement.AccessibleDescription");
			this.cbControllerType.RootElement.AccessibleName = resources.GetString("cbControllerType.RootElement.AccessibleName");
			this.cbControllerType.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cbControllerType.RootElement.Alignment")));
			this.cbControllerType.RootElement.AngleTransform = ((float)(resources.GetObject("cbControllerType.RootElement.AngleTransform")));
			this.cbControllerType.RootElement.FlipText = ((bool)(resources.GetObject("cbControllerType.RootElement.FlipText")));
			this.cbControllerType.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cbControllerType.RootElement.Margin")));
			this.cbControllerType.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cbControllerType.RootElement.Text = resources.GetString("cbControllerType.RootElement.Text");
			this.cbControllerType.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cbControllerType.RootElement.TextOrientation")));
			this.cbControllerType.SelectedTextValue = null;
			this.cbControllerType.SuspendSelectionEvents = false;
			this.cbControllerType.Leave += new System.EventHandler(this.cbControllerType_Leave);
			// 
			// ipIPAddress
			// 
			resources.ApplyResources(this.ipIPAddress, "ipIPAddress");
			this.ipIPAddress.BackColor = System.Drawing.Color.White;
			this.ipIPAddress.EnableHostIPRanges = false;
			this.ipIPAddress.Name = "ipIPAddress";
			this.ipIPAddress.TextChanged += new System.EventHandler(this.ipIPAddress_TextChanged);
			this.ipIPAddress.Leave += new System.EventHandler(this.ipIPAddress_Leave);
			// 
			// pnlMelsecSettings
			// 
			resources.ApplyResources(this.pnlMelsecSettings, "pnlMelsecSettings");
			this.pnlMelsecSettings.Controls.Add(this.pnlDestination, 2, 0);
			this.pnlMelsecSettings.Controls.Add(this.pnlIPSettings, 0, 0);
			this.pnlMelsecSettings.Controls.Add(this.pnlSource, 1, 0);
			this.pnlMelsecSettings.Name = "pnlMelsecSettings";
			// 
			// pnlDestination
			// 
			resources.ApplyResources(this.pnlDestination, "pnlDestination");
			this.pnlDestination.Controls.Add(this.pnlDestinationOffset, 2, 2);
			this.pnlDestination.Controls.Add(this.cboDestinationDevice, 2, 1);
			this.pnlDestination.Controls.Add(this.lblDestinationError, 1, 3);
			this.pnlDestination.Controls.Add(this.lblDestinationDevice, 1, 1);
			this.pnlDestination.Controls.Add(this.lblDestinationAddress, 1, 2);
			this.pnlDestination.Controls.Add(this.lblDestination, 0, 0);
			this.pnlDestination.Name = "pnlDestination";
			// 
			// pnlDestinationOffset
			// 
			resources.ApplyResources(this.pnlDestinationOffset, "pnlDestinationOffset");
			this.pnlDestinationOffset.Controls.Add(this.txtDestinationAddress, 0, 0);
			this.pnlDestinationOffset.Controls.Add(this.lblDestinationAddressUnits, 1, 0);
			this.pnlDestinationOffset.Name = "pnlDestinationOffset";
			// 
			// pnlIPSettings
			// 
			resources.ApplyResources(this.pnlIPSettings, "pnlIPSettings");
			this.pnlIPSettings.Controls.Add(this.lblControllerType, 0, 0);
			this.pnlIPSettings.Controls.Add(this.lblIPAddress, 0, 1);
			this.pnlIPSettings.Controls.Add(this.lblPort, 0, 2);
			this.pnlIPSettings.Controls.Add(this.lblTimeout, 0, 3);
			this.pnlIPSettings.Controls.Add(this.cbControllerType, 1, 0);
			this.pnlIPSettings.Controls.Add(this.ipIPAddress, 2, 1);
			this.pnlIPSettings.Controls.Add(this.numTimeout, 2, 3);
			this.pnlIPSettings.Controls.Add(this.pnlHostPort, 1, 2);
			this.pnlIPSettings.Name = "pnlIPSettings";
			// 
			// pnlHostPort
			// 
			resources.ApplyResources(this.pnlHostPort, "pnlHostPort");
			this.pnlIPSettings.SetColumnSpan(this.pnlHostPort, 2);
			this.pnlHostPort.Controls.Add(this.labelHexPort, 1, 0);
			this.pnlHostPort.Controls.Add(this.cboFormat, 0, 0);
			this.pnlHostPort.Controls.Add(this.numPort, 2, 0);
			this.pnlHostPort.Name = "pnlHostPort";
			// 
			// labelHexPort
			// 
			resources.ApplyResources(this.labelHexPort, "labelHexPort");
			this.labelHexPort.BackColor = System.Drawing.Color.Transparent;
			this.labelHexPort.Name = "labelHexPort";
			// 
			// cboFormat
			// 
			resources.ApplyResources(this.cboFormat, "cboFormat");
			this.cboFormat.AutoCompleteDisplayMember = "Text";
			this.cboFormat.DisplayMember = "Text";
			this.cboFormat.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboFormat.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboFormat.Name = "cboFormat";
			this.cboFormat.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboFormat.SelectedTextValue = null;
			this.cboFormat.SuspendSelectionEvents = false;
			// 
			// numPort
			// 
			resources.ApplyResources(this.numPort, "numPort");
			this.numPort.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.numPort.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numPort.Name = "numPort";
			this.numPort.TabStop = false;
			this.numPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.numPort.Value = new decimal(new int[] {
			3000,
			0,
			0,
			0});
			this.numPort.ValueChanged += new System.EventHandler(this.txtPort_TextChanged);
			this.numPort.Leave += new System.EventHandler(this.txtPort_Leave);
			// 
			// pnlSource
			// 
			resources.ApplyResources(this.pnlSource, "pnlSource");
			this.pnlSource.Controls.Add(this.lblSourceDevice, 1, 1);
			this.pnlSource.Controls.Add(this.cboSourceDevice, 2, 1);
			this.pnlSource.Controls.Add(this.lblSourceAddress, 1, 2);
			this.pnlSource.Controls.Add(this.pnlSourceOffset, 2, 2);
			this.pnlSource.Controls.Add(this.lblSourceError, 1, 3);
			this.pnlSource.Controls.Add(this.lblSource, 0, 0);
			this.pnlSource.Name = "pnlSource";
			// 
			// pnlSourceOffset
			// 
			resources.ApplyResources(this.pnlSourceOffset, "pnlSourceOffset");
			this.pnlSourceOffset.Controls.Add(this.txtSourceAddress, 0, 0);
			this.pnlSourceOffset.Controls.Add(this.lblSourceAddressUnits, 1, 0);
			this.pnlSourceOffset.Name = "pnlSourceOffset";
			// 
			// MelsecSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlMelsecSettings);
			this.Name = "MelsecSettingsControl";
			((System.ComponentModel.ISupportInitialize)(this.lblIPAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDestination)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSourceAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDestinationAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSourceAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDestinationAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errSourceAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSourceAddressUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDestinationAddressUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errDestinationAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errIPAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDestinationDevice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSourceDevice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboSourceDevice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboDestinationDevice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDestinationError)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSourceError)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblControllerType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbControllerType)).EndInit();
			this.pnlMelsecSettings.ResumeLayout(false);
			this.pnlMelsecSettings.PerformLayout();
			this.pnlDestination.ResumeLayout(false);
			this.pnlDestination.PerformLayout();
			this.pnlDestinationOffset.ResumeLayout(false);
			this.pnlDestinationOffset.PerformLayout();
			this.pnlIPSettings.ResumeLayout(false);
			this.pnlIPSettings.PerformLayout();
			this.pnlHostPort.ResumeLayout(false);
			this.pnlHostPort.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelHexPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboFormat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
			this.pnlSource.ResumeLayout(false);
			this.pnlSource.PerformLayout();
			this.pnlSourceOffset.ResumeLayout(false);
			this.pnlSourceOffset.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private Cognex.InSight.Controls.UI.Label lblIPAddress;
		private Cognex.InSight.Controls.UI.Label lblPort;
		private Cognex.InSight.Controls.UI.Label lblTimeout;
		private Cognex.InSight.Controls.UI.Label lblSource;
		private Cognex.InSight.Controls.UI.Label lblDestination;
		private Cognex.InSight.Controls.UI.NumericEdit numTimeout;
		private Cognex.InSight.Controls.UI.Label lblSourceAddress;
		private Cognex.InSight.Controls.UI.Label lblDestinationAddress;
		private Cognex.InSight.Controls.UI.TextBox txtSourceAddress;
		private Cognex.InSight.Controls.UI.TextBox txtDestinationAddress;
		private Cognex.InSight.Controls.UI.IPAddressEditBox ipIPAddress;
		private Cognex.InSight.Controls.UI.Label lblSourceAddressUnits;
		private Cognex.InSight.Controls.UI.Label lblDestinationAddressUnits;
		private Cognex.InSight.Controls.UI.DropDownList cboDestinationDevice;
		private Cognex.InSight.Controls.UI.DropDownList cboSourceDevice;
		private Cognex.InSight.Controls.UI.Label lblDestinationDevice;
		private Cognex.InSight.Controls.UI.Label lblSourceDevice;
		private Cognex.InSight.Controls.UI.Label lblSourceError;
		private Cognex.InSight.Controls.UI.Label lblDestinationError;
		private Cognex.InSight.Controls.UI.DropDownList cbControllerType;
		private Cognex.InSight.Controls.UI.Label lblControllerType;
		private Cognex.InSight.Controls.UI.DropDownList cboFormat;
		private Cognex.InSight.Controls.UI.NumericEdit numPort;
		private Cognex.InSight.Controls.UI.Label labelHexPort;
		private System.Windows.Forms.ErrorProvider errSourceAddress;
		private System.Windows.Forms.ErrorProvider errDestinationAddress;
		private System.Windows.Forms.ErrorProvider errIPAddress;
		private System.Windows.Forms.ErrorProvider errPort;
		private System.Windows.Forms.TableLayoutPanel pnlMelsecSettings;
		private System.Windows.Forms.TableLayoutPanel pnlIPSettings;
		private System.Windows.Forms.TableLayoutPanel pnlHostPort;
		private System.Windows.Forms.TableLayoutPanel pnlSource;
		private System.Windows.Forms.TableLayoutPanel pnlSourceOffset;
		private System.Windows.Forms.TableLayoutPanel pnlDestination;
		private System.Windows.Forms.TableLayoutPanel pnlDestinationOffset;
	}
}
