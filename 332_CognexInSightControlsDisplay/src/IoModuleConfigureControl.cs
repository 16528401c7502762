/*
 * A WinForms view with Telerik controls that configures an I/O module, driven by an
 * IoModuleConfigureController that the constructor creates with this control as its view. The
 * controller updates the screen through the explicit IIoModuleView and IIoModuleConfigureView
 * members, which map onto labels, two drop-downs, two IP address boxes, an update-rate box, a
 * button and one ErrorProvider. User edits travel the other way: the drop-down, IP box,
 * update-rate and button handlers pass the new values to controller methods. mIoAddr holds the
 * last address text from either IP box, and the icon and master arrays given with the "Connect to"
 * items drive per-row formatting. InSight, Subject and ConfigValid pass straight through to the
 * controller, and its ConfigValidChanged is raised again with this control as sender.
 */
namespace Cognex.InSight.Controls.Display {
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Net;
  using System.Windows.Forms;

  using Cognex.InSight.Controls.Display.Internal;
  using Cognex.InSight.Controls.Display.Resources;
  using Cognex.InSight.Controls.UI;
  using Cognex.InSight.Controls.UI.Behavior;
  using Cognex.InSight.Sensor;

  using Telerik.WinControls;
  using Telerik.WinControls.UI;

  /// <summary>Configure the names of a supported I/O module devices.</summary>
  internal class IoModuleConfigureControl : UserControl, IIoModuleConfigureView, IIoModuleView, IHaveLayoutConstraints {

    // Data:
    private IoModuleConfigureController mController;
    /// <summary>
    /// Icons for the "Connect to" rows, indexed in step with cbName.Items. They are set by
    /// SetConnectToItems and stay null until then; while null, every row is drawn without an image.
    /// </summary>
    private Bitmap[] mIcons;
    /// <summary>
    /// Master names indexed in step with cbName.Items. A null or empty entry shows the device name
    /// alone.
    /// </summary>
    private string[] mMasters;
    /// <summary>
    /// Last address text. The EthernetIOAddress setter and both address TextChanged handlers write
    /// it, so the getter returns whichever of these ran last instead of reading a box.
    /// </summary>
    private string mIoAddr;

    // Designer:
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblSelectIOModule;
    private Cognex.InSight.Controls.UI.NumericEdit tbUpdateRate;
    private System.Windows.Forms.Label lblUpdateRate;
    private System.Windows.Forms.Label lblIPAddress;
    private Cognex.InSight.Controls.UI.DropDownList cboOutputModule;
    private System.Windows.Forms.ErrorProvider errorProvider1;
    private Cognex.InSight.Controls.UI.Button btnChangeIPSettings;
    private System.Windows.Forms.Label lblModuleAddress;
    private Cognex.InSight.Controls.UI.DropDownList cbName;
    private System.Windows.Forms.Label lblCurrentSerialNumber;
    private System.Windows.Forms.Label lblCurrentFirmwareVersion;
    private System.Windows.Forms.Label lblSerialNumber;
    private System.Windows.Forms.Label lblFirmwareVersion;
    private System.Windows.Forms.Label lblCurrentIPAddress;
    private Cognex.InSight.Controls.UI.GroupBox groupBox1;
    private Cognex.InSight.Controls.Edit.IPAddressControl tbConnectToIPAddress;
    private System.Windows.Forms.Label lblConnectToIpAddress;
    private Cognex.InSight.Controls.Edit.IPAddressControl tbIoModuleAddress;
    private System.Windows.Forms.Label lblIoModuleAddress;
    private TableLayoutPanel tableLayoutPanel1;
    private TableLayoutPanel pnlDetails;
    private TableLayoutPanel tableLayoutPanel2;
    private TableLayoutPanel tableLayoutPanel4;

    /// <summary>Constructor.</summary>
    public IoModuleConfigureControl() {
      // Must run before InitializeDropDowns, because that method uses the cbName and
      // cboOutputModule instances created here.
      InitializeComponent();
      InitializeDropDowns();

      // The controller is not created while the control is hosted by the designer.
      if (LicenseManager.UsageMode != LicenseUsageMode.Designtime) {
        // In the designer mController stays null, so InSight, Subject, ConfigValid and the event
        // handlers that call into it only work in a running instance.
        mController = new IoModuleConfigureController(this);

        // The controller's sender and arguments are ignored; the event is raised again with this
        // control as sender and new EventArgs, and nothing happens when no one has subscribed.
        mController.ConfigValidChanged += delegate {
          if (null != ConfigValidChanged) {
            ConfigValidChanged(this, new EventArgs());
          }
        };
      }
    }

    /// <summary>Initialize the dropdown lists of configure IO controls: [cbName, cboOutputModule].</summary>
    private void InitializeDropDowns() {

      // Hack: Needed because VS's designer will break its layout of I/O module configure control
      // if its initialized with strings since it's a user control.
      // Note that an alternate fix is twofold, assign proper values to [Text] properties of combo boxes,
      // and add [...Text] strings to the *.Designer.cs resources manager.
      this.cbName.Items.Add(InSightDisplay.Standard);
      this.cbName.Items.Add(InSightDisplay.I_O_Expansion_Module);
      this.cbName.Items.Add(InSightDisplay.Universal_I_O_Module);
      this.cbName.VisualListItemFormatting += new VisualListItemFormattingEventHandler(this.cbName_VisualListItemFormatting);
      // The handlers are attached only after the three items are added, so filling the lists never
      // reaches the controller, which does not exist yet at this point.
      this.cbName.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cbName_SelectedIndexChanged);

      // Starts with the same three names as cbName. SetIOModules can later replace them with the
      // controller's list.
      this.cboOutputModule.Items.Add(InSightDisplay.Standard);
      this.cboOutputModule.Items.Add(InSightDisplay.I_O_Expansion_Module);
      this.cboOutputModule.Items.Add(InSightDisplay.Universal_I_O_Module);
      this.cboOutputModule.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboOutputModule_SelectedIndexChanged);
    }

    #region IIoModuleConfigureView

    /// <summary>Property: The InSight object.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SolmetorInSight InSight {
      get { return mController.InSight; }
      set { mController.InSight = value; }
    }

    /// <summary>Property: The Sensor's SolmetorSettings object.</summary>
    /// <remarks>Missing the [DesignerSerializationVisibility] tag would serialize the object, causing problems.</remarks>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SolmetorSettings Subject {
      get { return mController.Subject; }
      set { mController.Subject = value; }
    }

    /// <summary>Get whether the current configuration is valid.</summary>
    public bool ConfigValid {
      get { return mController.ConfigValid; }
    }

    /// <summary>
    /// Raised only by the relay set up in the constructor.
    /// </summary>
    public event EventHandler ConfigValidChanged;

    /// <summary>Event handler: Update selected module type (on-board or expansion module).</summary>
    private void cboOutputModule_SelectedIndexChanged(object sender, EventArgs e) {
      // Shows the wait cursor while the controller reacts to the new module choice, then restores
      // the default cursor.
      Cursor = Cursors.WaitCursor;

      // The raw index is passed on, so it can be -1 when nothing is selected.
      mController.OnSelectedModuleIndexChanged(this.cboOutputModule.SelectedIndex);

      Cursor = Cursors.Default;
    }

    /// <summary>Populate I/O module dropdown with module names.</summary>
    /// <param name="modules">A String[] of module names.</param>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [Browsable(false)]
    void IIoModuleView.SetIOModules(string[] modules) {
      // Replaces the whole list, including the three fixed names from InitializeDropDowns, so
      // afterwards the items are exactly the modules argument in its order.
      this.cboOutputModule.Items.SafeClear();  // thread safe.
      this.cboOutputModule.Items.AddRange(modules);
    }

    /// <summary>Get/Set the combo box index to a specific (array/enumeration) index.</summary>
    /// <value>
    /// <para>Connected to the Controller so the Controller can provide the (nominally) latest index change.</para>
    /// <para>Note that you can set &gt;=0 values, then get -1 back when no selection is a valid response.</para>
    /// </value>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [Browsable(false)]
    int IIoModuleView.ModuleIndex {
      get {
        // Returns -1 when nothing is selected, even after a value of 0 or more was set earlier.
        return this.cboOutputModule.SelectedIndex;   // Query the combo box selection.
      }
      set {
        this.cboOutputModule.SelectedIndex = value;  // Set the combo box selection.
      }
    }

    /// <summary>Show/Hide the module dropdown.</summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [Browsable(false)]
    bool IIoModuleView.ModuleComboBoxVisible {
      set {
        this.cboOutputModule.Visible = value;
      }
    }

    /// <summary>Enable/Disable the module dropdown.</summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [Browsable(false)]
    bool IIoModuleView.ModuleComboBoxEnabled {
      set {
        this.cboOutputModule.Enabled = value;
      }
    }

    /// <summary>Build a list of available I/O modules; this view keeps its fixed list.</summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [Browsable(false)]
    void IIoModuleView.BuildModuleComboBoxList() {
    }
    #endregion

    #region IIoModuleView

    /// <summary>Show/Hide the Ethernet I/P updatew rate.</summary>
    bool IIoModuleView.EthernetIOSettingsVisible {
      get {
        // Visibility is read from the numeric box alone; the setter keeps its label in step.
        return this.tbUpdateRate.Visible;
      }
      set {
        this.tbUpdateRate.Visible = value;
        this.lblUpdateRate.Visible = value;
      }
    }

    /// <summary>Enable/Disable the Ethernet I/O address and update rate.</summary>
    bool IIoModuleView.EthernetIOSettingsEnabled {
      get {
        // The enabled state is read from the connect-to address box; the setter switches that box,
        // the IP label and the update-rate pair together.
        return this.tbConnectToIPAddress.Enabled;
      }
      set {
        this.tbConnectToIPAddress.Enabled = value;
        this.lblIPAddress.Enabled = value;

        this.tbUpdateRate.Enabled = value;
        this.lblUpdateRate.Enabled = value;
      }
    }

    /// <summary>Get/Set the Ethernet I/P IP Address.</summary>
    string IIoModuleView.EthernetIOAddress {
      get {
        // Returns the cached text, which the TextChanged handlers may have updated since the last
        // set.
        return this.mIoAddr;
      }
      set {
        // Supply the text value.
        this.tbConnectToIPAddress.Text = value;
        // Both address boxes get the value, so whichever one is visible shows it. mIoAddr is
        // assigned after the Text writes, so it ends equal to value even if a TextChanged handler
        // stored the box text in the meantime.
        this.tbIoModuleAddress.Text = value;
        this.mIoAddr = value;
      }
    }

    /// <summary>Get/Set the Ethernet I/P's update rate.</summary>
    int IIoModuleView.EthernetIOUpdateRate {
      get {
        // The decimal is truncated to int; the box range is 3 to 1000, as set in
        // InitializeComponent.
        return (int)this.tbUpdateRate.Value;
      }
      set {
        this.tbUpdateRate.Value = value;
      }
    }

    /// <summary>Get/Set the Ethernet I/P's Address Error.</summary>
    string IIoModuleView.EthernetIOAddressError {
      get {
        // The error is shown on whichever address box is visible. Getter and setter use the same
        // test, so a value read back matches the one set only while visibility is unchanged.
        // Example: set "bad" while the connect-to box is visible, then hide that box, and the
        // getter returns the module-address box's own error instead of "bad".
        if (this.tbConnectToIPAddress.Visible) {
          return this.errorProvider1.GetError(this.tbConnectToIPAddress);
        }
        else {
          return this.errorProvider1.GetError(this.tbIoModuleAddress);
        }
      }
      set {
        if (this.tbConnectToIPAddress.Visible) {
          this.errorProvider1.SetError(this.tbConnectToIPAddress, value);
        }
        else {
          this.errorProvider1.SetError(this.tbIoModuleAddress, value);
        }
      }
    }

    /// <summary>Get/Set the Ethernet I/P's Update Rate Error.</summary>
    string IIoModuleView.EthernetIOUpdateRateError {
      get {
        // Reads the update-rate box's error text from the same shared ErrorProvider used for the
        // address boxes and cbName.
        return this.errorProvider1.GetError(this.tbUpdateRate);
      }
      set {
        this.errorProvider1.SetError(this.tbUpdateRate, value);
      }
    }

    /// <summary>Event Handler: Call this one when the Ethernet I/P's Address is changed.</summary>
    private void tbIPAddress_TextChanged(object sender, EventArgs e) {
      // Caches the text first, then notifies the controller with the same text.
      this.mIoAddr = this.tbIoModuleAddress.Text;
      this.mController.OnEthernetIOAddressChanged(this.tbIoModuleAddress.Text);
    }

    /// <summary>Event handler: Call this one when the Ethernet I/P's Update rate box is changed.</summary>
    private void tbUpdateRate_ValueChanged(object sender, EventArgs e) {
      // The value is truncated to int before it is passed on, as in the EthernetIOUpdateRate
      // getter.
      mController.OnEthernetIOUpdateRateChanged((int)this.tbUpdateRate.Value);
    }

    #endregion

    #region IIoModuleConfigureView Members

    /// <summary>The "Connect to:" dropdown control.</summary>
    bool IIoModuleConfigureView.ConnectToVisible {
      get {
        // Visibility is read from cbName; the setter also switches the module-address label.
        return cbName.Visible;
      }
      set {
        cbName.Visible = value;
        lblModuleAddress.Visible = value;
      }
    }

    /// <summary>The "Connect to:" IP address.</summary>
    bool IIoModuleConfigureView.ConnectToIpAddressVisible {
      get {
        return tbConnectToIPAddress.Visible;
      }
      set {
        tbConnectToIPAddress.Visible = value;
        lblConnectToIpAddress.Visible = value;
      }
    }

    /// <summary>The "IP:" control.</summary>
    bool IIoModuleConfigureView.IpAddressVisible {
      get {
        return tbIoModuleAddress.Visible;
      }
      set {
        tbIoModuleAddress.Visible = value;
        lblIoModuleAddress.Visible = value;
      }
    }

    /// <summary>Get/Set IP Address.</summary>
    IPAddress IIoModuleConfigureView.IpAddress {
      get {
        return tbIoModuleAddress.IPAddress;
      }
      set {
        tbIoModuleAddress.IPAddress = value;
      }
    }

    /// <summary>The "Connect to" IP address.</summary>
    IPAddress IIoModuleConfigureView.ConnectToIpAddress {
      get {
        return tbConnectToIPAddress.IPAddress;
      }
      set {
        tbConnectToIPAddress.IPAddress = value;
      }
    }

    /// <summary>Get/Set enable/disable the Firmware Update.</summary>
    bool IIoModuleConfigureView.FirmwareUpdateEnabled { get; set; }

    /// <summary>Get/Set whether the "Set Network" button is enabled.</summary>
    bool IIoModuleConfigureView.SetNetworkEnabled {
      get {
        return btnChangeIPSettings.Enabled;
      }
      set {
        btnChangeIPSettings.Enabled = value;
      }
    }

    /// <summary>The device's firmware version.</summary>
    string IIoModuleConfigureView.FirmwareVersion {
      get {
        return lblCurrentFirmwareVersion.Text;
      }
      set {
        lblCurrentFirmwareVersion.Text = value;
      }
    }

    /// <summary>Get/Set the visibility of the Firmware Version label.</summary>
    bool IIoModuleConfigureView.FirmwareVersionVisible {
      get {
        return lblCurrentFirmwareVersion.Visible;
      }
      set {
        lblCurrentFirmwareVersion.Visible = value;
        lblFirmwareVersion.Visible = value;
      }
    }

    /// <summary>The module's serial number.</summary>
    string IIoModuleConfigureView.SerialNumber {
      get {
        return lblCurrentSerialNumber.Text;
      }
      set {
        lblCurrentSerialNumber.Text = value;
      }
    }

    /// <summary>Get/Set the visibility of the Serial Number label.</summary>
    bool IIoModuleConfigureView.SerialNumberVisible {
      get {
        return lblCurrentSerialNumber.Visible;
      }
      set {
        lblCurrentSerialNumber.Visible = value;
        lblSerialNumber.Visible = value;
      }
    }

    /// <summary>Get/Set the I/O module's current IP address.</summary>
    string IIoModuleConfigureView.CurrentIPAddress {
      get {
        return lblCurrentIPAddress.Text;
      }
      set {
        lblCurrentIPAddress.Text = value;
      }
    }

    /// <summary>Get/Set the visibility of the I/O module's current IP address.</summary>
    bool IIoModuleConfigureView.CurrentIPAddressVisible {
      get {
        return lblCurrentIPAddress.Visible;
      }
      set {
        lblCurrentIPAddress.Visible = value;
        lblIPAddress.Visible = value;
        // The group box also holds the serial-number and firmware labels, so hiding the current IP
        // also hides them, whatever their own visibility flags say.
        this.btnChangeIPSettings.Visible = value;
        this.groupBox1.Visible = value;
      }
    }

    /// <summary>Set the list of available devices to "Connect to:".</summary>
    void IIoModuleConfigureView.SetConnectToItems(string[] deviceNames, string[] deviceMasters, Bitmap[] icons) {
      // Both arrays are kept by reference and indexed in step with deviceNames. Rows past the end
      // of a shorter array get no icon, or no master.
      this.mIcons = icons; // save for icon lookup in VisualListItemFormatting event handler.
      this.mMasters = deviceMasters;
      // The handler is removed while the items are replaced, so clearing and refilling never calls
      // OnConnectToSelectionChanged. Removal works with a new delegate because delegates compare
      // equal by target and method. The finally block attaches the handler again even if the
      // refill throws.
      this.cbName.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cbName_SelectedIndexChanged);
      try {
        this.cbName.Items.SafeClear();
        this.cbName.Items.AddRange(deviceNames);
      }
      finally {
        this.cbName.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cbName_SelectedIndexChanged);
      }
    }

    /// <summary>Get/Set the Target Device drop down index [0..N].</summary>
    int IIoModuleConfigureView.ConnectToSelectedItemIndex {
      get {
        return this.cbName.SelectedIndex;
      }
      set {
        this.cbName.SelectedIndex = value;
      }
    }

    /// <summary>Show hour-glass, etc., where appropriate.</summary>
    bool IIoModuleConfigureView.ShowWaitCursor {
      // True only when the cursor is exactly Cursors.WaitCursor; any other cursor reads as false.
      get { return this.Cursor == Cursors.WaitCursor; }
      set {
        this.Cursor = value ? Cursors.WaitCursor : Cursors.Default;
      }
    }

    /// <summary>Get/Set connect by IP address.</summary>
    bool IIoModuleConfigureView.ConnectByIPAddress {
      get {
        // Row 0 stands for connecting by IP address, so any other index, including -1, gives
        // false.
        return 0 == this.cbName.SelectedIndex;
      }
      set {
        if (value) {
          this.cbName.SelectedIndex = 0; // 0 => ip address.
        }
        else {
          // The selection is cleared only when it is the IP-address row. Example: index 0 becomes
          // -1, while index 2 stays 2.
          if (0 == this.cbName.SelectedIndex) {
            this.cbName.SelectedIndex = -1;
          }
        }
      }
    }

    /// <summary>Get/Set the Device/IP address error.</summary>
    string IIoModuleConfigureView.SelectedDeviceError {
      get {
        return this.errorProvider1.GetError(this.cbName);
      }
      set {
        this.errorProvider1.SetError(this.cbName, value);
      }
    }



    /// <summary>Event handler: "Connect to" IP address.</summary>
    private void tbConnectToIPAddress_TextChanged(object sender, EventArgs e) {
      // Unlike the module-address handler, which passes text, this one stores the text but passes
      // the parsed IPAddress object to the controller.
      this.mIoAddr = this.tbConnectToIPAddress.Text;
      this.mController.OnConnectToIPAddressChanged(this.tbConnectToIPAddress.IPAddress);
    }

    /// <summary>Event handler: Selection in the "Connect to:" combo box.</summary>
    private void cbName_SelectedIndexChanged(object sender, EventArgs e) {
      // Same wait-cursor pattern as the module drop-down: the cursor is shown only for the length
      // of the controller call.
      Cursor = Cursors.WaitCursor;

      mController.OnConnectToSelectionChanged(this.cbName.SelectedIndex);

      Cursor = Cursors.Default;
    }

    /// <summary>"Set Network" (IP, etc.) button.</summary>
    private void btnChangeIPSettings_Click(object sender, EventArgs e) {
      // Forwards the click with no arguments; the controller decides what the network change
      // involves.
      this.mController.OnChangeIPSettings();
    }

    /// <summary>Formatting event for the "Connect to:" the combo box.</summary>
    private void cbName_VisualListItemFormatting(object sender, VisualItemFormattingEventArgs e) {
      // 1) Icons:
      RadListVisualItem visualListItem = e.VisualItem;
      RadListDataItem dataItem = visualListItem.Data;
      // Maps the visual row back to its position in cbName.Items, so the parallel icon and master
      // arrays can be indexed. IndexOf gives -1 for an item not in the list.
      int itemIndex = this.cbName.Items.IndexOf(dataItem);
      // The bounds check skips a null array, -1 and indexes past the end; in those cases the image
      // is cleared so no icon is drawn.
      if ((null != this.mIcons) && (-1 < itemIndex) && (itemIndex < this.mIcons.Length)) {
        Bitmap bitMap = this.mIcons[itemIndex];
        visualListItem.Image = bitMap;
      }
      else {
        visualListItem.Image = null;
      }

      string name = dataItem.Text;
      // Example: name "Cam1" with master "Main" shows as "Cam1 (x)", where x is "Main" formatted
      // through the MasterSingleArg resource. A null master is treated as empty, so only the name
      // shows.
      if ((null != this.mMasters) && (-1 < itemIndex) && (itemIndex < this.mMasters.Length)) {
        // 2) Device name and master (if any):
        string master = this.mMasters[itemIndex] ?? String.Empty;
        if (master.Length > 0) {
          string fmtMaster = String.Format(InSightDisplay.MasterSingleArg, master);
          visualListItem.Text = String.Format("{0} ({1})", name, fmtMaster);
        }
        else {
          visualListItem.Text = name;
        }
      }
      else {
        // 3) Defaults to device name:
        visualListItem.Text = name;
      }
    }

    #endregion

    #region IHaveLayoutConstraints Members
    LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints() {
      // Only ButtonsShouldAutosize is set; every other constraint keeps its default.
      return new LayoutConstraints {
        ButtonsShouldAutosize = true,
      };
    }
    #endregion

    /// <summary>Clean up any resources being used.</summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      // Managed parts are released only when disposing is true. The controller is set to null
      // after disposal, so a second Dispose call skips it. base.Dispose always runs last.
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
        if (mController != null) {
          mController.Dispose();
          mController = null;
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>Required method for Designer support.</summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IoModuleConfigureControl));
      this.lblSelectIOModule = new System.Windows.Forms.Label();
      this.lblUpdateRate = new System.Windows.Forms.Label();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.lblModuleAddress = new System.Windows.Forms.Label();
      this.lblConnectToIpAddress = new System.Windows.Forms.Label();
      this.lblIoModuleAddress = new System.Windows.Forms.Label();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.groupBox1 = new Cognex.InSight.Controls.UI.GroupBox();
      this.pnlDetails = new System.Windows.Forms.TableLayoutPanel();
      this.lblIPAddress = new System.Windows.Forms.Label();
      this.lblCurrentFirmwareVersion = new System.Windows.Forms.Label();
      this.lblCurrentIPAddress = new System.Windows.Forms.Label();
      this.lblSerialNumber = new System.Windows.Forms.Label();
      this.lblCurrentSerialNumber = new System.Windows.Forms.Label();
      this.lblFirmwareVersion = new System.Windows.Forms.Label();
      this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
      this.btnChangeIPSettings = new Cognex.InSight.Controls.UI.Button();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.cboOutputModule = new Cognex.InSight.Controls.UI.DropDownList();
      this.tbUpdateRate = new Cognex.InSight.Controls.UI.NumericEdit();
      this.tbConnectToIPAddress = new Cognex.InSight.Controls.Edit.IPAddressControl();
      this.cbName = new Cognex.InSight.Controls.UI.DropDownList();
      this.tbIoModuleAddress = new Cognex.InSight.Controls.Edit.IPAddressControl();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.pnlDetails.SuspendLayout();
      this.tableLayoutPanel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnChangeIPSettings)).BeginInit();
      this.tableLayoutPanel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cboOutputModule)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbUpdateRate)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbName)).BeginInit();
      this.SuspendLayout();
      // 
      // lblSelectIOModule
      // 
      resources.ApplyResources(this.lblSelectIOModule, "lblSelectIOModule");
      this.lblSelectIOModule.Name = "lblSelectIOModule";
      // 
      // lblUpdateRate
      // 
      resources.ApplyResources(this.lblUpdateRate, "lblUpdateRate");
      this.lblUpdateRate.Name = "lblUpdateRate";
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      // 
      // lblModuleAddress
      // 
      resources.ApplyResources(this.lblModuleAddress, "lblModuleAddress");
      this.lblModuleAddress.Name = "lblModuleAddress";
      // 
      // lblConnectToIpAddress
      // 
      resources.ApplyResources(this.lblConnectToIpAddress, "lblConnectToIpAddress");
      this.lblConnectToIpAddress.Name = "lblConnectToIpAddress";
      // 
      // lblIoModuleAddress
      // 
      resources.ApplyResources(this.lblIoModuleAddress, "lblIoModuleAddress");
      this.lblIoModuleAddress.Name = "lblIoModuleAddress";
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // groupBox1
      // 
      this.groupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this.groupBox1.Controls.Add(this.pnlDetails);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.RootElement.AccessibleDescription = resources.GetString("groupBox1.RootElement.AccessibleDescription");
      this.groupBox1.RootElement.AccessibleName = resources.GetString("groupBox1.RootElement.AccessibleName");
      this.groupBox1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("groupBox1.RootElement.Alignment")));
      this.groupBox1.RootElement.AngleTransform = ((float)(resources.GetObject("groupBox1.RootElement.AngleTransform")));
      this.groupBox1.RootElement.FlipText = ((bool)(resources.GetObject("groupBox1.RootElement.FlipText")));
      this.groupBox1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("groupBox1.RootElement.Margin")));
      this.groupBox1.RootElement.Text = resources.GetString("groupBox1.RootElement.Text");
      this.groupBox1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("groupBox1.RootElement.TextOrientation")));
      this.groupBox1.TabStop = false;
      // 
      // pnlDetails
      // 
      resources.ApplyResources(this.pnlDetails, "pnlDetails");
      this.pnlDetails.Controls.Add(this.lblIPAddress, 0, 1);
      this.pnlDetails.Controls.Add(this.lblCurrentFirmwareVersion, 1, 3);
      this.pnlDetails.Controls.Add(this.lblCurrentIPAddress, 1, 1);
      this.pnlDetails.Controls.Add(this.lblSerialNumber, 0, 2);
      this.pnlDetails.Controls.Add(this.lblCurrentSerialNumber, 1, 2);
      this.pnlDetails.Controls.Add(this.lblFirmwareVersion, 0, 3);
      this.pnlDetails.Controls.Add(this.tableLayoutPanel4, 2, 0);
      this.pnlDetails.Name = "pnlDetails";
      // 
      // lblIPAddress
      // 
      resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
      this.lblIPAddress.Name = "lblIPAddress";
      // 
      // lblCurrentFirmwareVersion
      // 
      resources.ApplyResources(this.lblCurrentFirmwareVersion, "lblCurrentFirmwareVersion");
      this.lblCurrentFirmwareVersion.Cursor = System.Windows.Forms.Cursors.Default;
      this.lblCurrentFirmwareVersion.Name = "lblCurrentFirmwareVersion";
      // 
      // lblCurrentIPAddress
      // 
      resources.ApplyResources(this.lblCurrentIPAddress, "lblCurrentIPAddress");
      this.lblCurrentIPAddress.Cursor = System.Windows.Forms.Cursors.Default;
      this.lblCurrentIPAddress.Name = "lblCurrentIPAddress";
      // 
      // lblSerialNumber
      // 
      resources.ApplyResources(this.lblSerialNumber, "lblSerialNumber");
      this.lblSerialNumber.Name = "lblSerialNumber";
      // 
      // lblCurrentSerialNumber
      // 
      resources.ApplyResources(this.lblCurrentSerialNumber, "lblCurrentSerialNumber");
      this.lblCurrentSerialNumber.Cursor = System.Windows.Forms.Cursors.Default;
      this.lblCurrentSerialNumber.Name = "lblCurrentSerialNumber";
      // 
      // lblFirmwareVersion
      // 
      resources.ApplyResources(this.lblFirmwareVersion, "lblFirmwareVersion");
      this.lblFirmwareVersion.Name = "lblFirmwareVersion";
      // 
      // tableLayoutPanel4
      // 
      resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
      this.tableLayoutPanel4.Controls.Add(this.btnChangeIPSettings, 1, 1);
      this.tableLayoutPanel4.Name = "tableLayoutPanel4";
      this.pnlDetails.SetRowSpan(this.tableLayoutPanel4, 5);
      // 
      // btnChangeIPSettings
      // 
      resources.ApplyResources(this.btnChangeIPSettings, "btnChangeIPSettings");
      this.btnChangeIPSettings.Name = "btnChangeIPSettings";
      this.btnChangeIPSettings.RootElement.AccessibleDescription = resources.GetString("btnChangeIPSettings.RootElement.AccessibleDescription");
      this.btnChangeIPSettings.RootElement.AccessibleName = resources.GetString("btnChangeIPSettings.RootElement.AccessibleName");
      this.btnChangeIPSettings.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnChangeIPSettings.RootElement.Alignment")));
      this.btnChangeIPSettings.RootElement.AngleTransform = ((float)(resources.GetObject("btnChangeIPSettings.RootElement.AngleTransform")));
      this.btnChangeIPSettings.RootElement.FlipText = ((bool)(resources.GetObject("btnChangeIPSettings.RootElement.FlipText")));
      this.btnChangeIPSettings.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnChangeIPSettings.RootElement.Margin")));
      this.btnChangeIPSettings.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnChangeIPSettings.RootElement.Text = resources.GetString("btnChangeIPSettings.RootElement.Text");
      this.btnChangeIPSettings.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnChangeIPSettings.RootElement.TextOrientation")));
      this.btnChangeIPSettings.Click += new System.EventHandler(this.btnChangeIPSettings_Click);
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel2.Controls.Add(this.lblSelectIOModule, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.lblUpdateRate, 0, 6);
      this.tableLayoutPanel2.Controls.Add(this.lblConnectToIpAddress, 0, 5);
      this.tableLayoutPanel2.Controls.Add(this.cboOutputModule, 0, 1);
      this.tableLayoutPanel2.Controls.Add(this.tbUpdateRate, 2, 6);
      this.tableLayoutPanel2.Controls.Add(this.tbConnectToIPAddress, 2, 5);
      this.tableLayoutPanel2.Controls.Add(this.lblModuleAddress, 0, 2);
      this.tableLayoutPanel2.Controls.Add(this.cbName, 0, 3);
      this.tableLayoutPanel2.Controls.Add(this.tbIoModuleAddress, 2, 4);
      this.tableLayoutPanel2.Controls.Add(this.lblIoModuleAddress, 0, 4);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // cboOutputModule
      // 
      resources.ApplyResources(this.cboOutputModule, "cboOutputModule");
      this.tableLayoutPanel2.SetColumnSpan(this.cboOutputModule, 3);
      this.cboOutputModule.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
      this.cboOutputModule.DropDownStyle = RadDropDownStyle.DropDownList;
      this.cboOutputModule.Name = "cboOutputModule";
      this.cboOutputModule.RootElement.AccessibleDescription = resources.GetString("cboOutputModule.RootElement.AccessibleDescription");
      this.cboOutputModule.RootElement.AccessibleName = resources.GetString("cboOutputModule.RootElement.AccessibleName");
      this.cboOutputModule.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboOutputModule.RootElement.Alignment")));
      this.cboOutputModule.RootElement.AngleTransform = ((float)(resources.GetObject("cboOutputModule.RootElement.AngleTransform")));
      this.cboOutputModule.RootElement.FlipText = ((bool)(resources.GetObject("cboOutputModule.RootElement.FlipText")));
      this.cboOutputModule.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboOutputModule.RootElement.Margin")));
      this.cboOutputModule.RootElement.MinSize = new System.Drawing.Size(60, 20);
      this.cboOutputModule.RootElement.Text = resources.GetString("cboOutputModule.RootElement.Text");
      this.cboOutputModule.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboOutputModule.RootElement.TextOrientation")));
      this.cboOutputModule.SelectedTextValue = null;
      this.cboOutputModule.SuspendSelectionEvents = false;
      // 
      // tbUpdateRate
      // 
      resources.ApplyResources(this.tbUpdateRate, "tbUpdateRate");
      this.tbUpdateRate.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.tbUpdateRate.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
      this.tbUpdateRate.Name = "tbUpdateRate";
      this.tbUpdateRate.RootElement.AccessibleDescription = resources.GetString("tbUpdateRate.RootElement.AccessibleDescription");
      this.tbUpdateRate.RootElement.AccessibleName = resources.GetString("tbUpdateRate.RootElement.AccessibleName");
      this.tbUpdateRate.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("tbUpdateRate.RootElement.Alignment")));
      this.tbUpdateRate.RootElement.AngleTransform = ((float)(resources.GetObject("tbUpdateRate.RootElement.AngleTransform")));
      this.tbUpdateRate.RootElement.FlipText = ((bool)(resources.GetObject("tbUpdateRate.RootElement.FlipText")));
      this.tbUpdateRate.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("tbUpdateRate.RootElement.Margin")));
      this.tbUpdateRate.RootElement.Text = resources.GetString("tbUpdateRate.RootElement.Text");
      this.tbUpdateRate.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("tbUpdateRate.RootElement.TextOrientation")));
      this.tbUpdateRate.TabStop = false;
      this.tbUpdateRate.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
      this.tbUpdateRate.ValueChanged += new System.EventHandler(this.tbUpdateRate_ValueChanged);
      // 
      // tbConnectToIPAddress
      // 
      resources.ApplyResources(this.tbConnectToIPAddress, "tbConnectToIPAddress");
      this.tbConnectToIPAddress.EnableHostIPRanges = false;
      this.tbConnectToIPAddress.IPAddress = null;
      this.tbConnectToIPAddress.Name = "tbConnectToIPAddress";
      this.tbConnectToIPAddress.TextChanged += new System.EventHandler(this.tbConnectToIPAddress_TextChanged);
      // 
      // cbName
      // 
      resources.ApplyResources(this.cbName, "cbName");
      this.cbName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.tableLayoutPanel2.SetColumnSpan(this.cbName, 3);
      this.cbName.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
      this.cbName.DropDownStyle = RadDropDownStyle.DropDownList;
      this.cbName.Name = "cbName";
      this.cbName.RootElement.AccessibleDescription = resources.GetString("cbName.RootElement.AccessibleDescription");
      this.cbName.RootElement.AccessibleName = resources.GetString("cbName.RootElement.AccessibleName");
      this.cbName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cbName.RootElement.Alignment")));
      this.cbName.RootElement.AngleTransform = ((float)(resources.GetObject("cbName.RootElement.AngleTransform")));
      this.cbName.RootElement.FlipText = ((bool)(resources.GetObject("cbName.RootElement.FlipText")));
      this.cbName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cbName.RootElement.Margin")));
      this.cbName.RootElement.MinSize = new System.Drawing.Size(60, 20);
      this.cbName.RootElement.Text = resources.GetString("cbName.RootElement.Text");
      this.cbName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cbName.RootElement.TextOrientation")));
      this.cbName.SelectedTextValue = null;
      this.cbName.SuspendSelectionEvents = false;
      // 
      // tbIoModuleAddress
      // 
      resources.ApplyResources(this.tbIoModuleAddress, "tbIoModuleAddress");
      this.tbIoModuleAddress.EnableHostIPRanges = false;
      this.tbIoModuleAddress.IPAddress = null;
      this.tbIoModuleAddress.Name = "tbIoModuleAddress";
      this.tbIoModuleAddress.TextChanged += new System.EventHandler(this.tbIPAddress_TextChanged);
      // 
      // IoModuleConfigureControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "IoModuleConfigureControl";
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.pnlDetails.ResumeLayout(false);
      this.pnlDetails.PerformLayout();
      this.tableLayoutPanel4.ResumeLayout(false);
      this.tableLayoutPanel4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnChangeIPSettings)).EndInit();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cboOutputModule)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbUpdateRate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbName)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
