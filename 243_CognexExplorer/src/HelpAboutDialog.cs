using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Explorer.Framework;
using Cognex.Explorer.InSight;
using Cognex.Explorer.Properties;
using Cognex.Explorer.Resources;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;
using Telerik.WinControls.UI;

namespace Cognex.Explorer {
	/// <summary>
	/// The HelpAboutDialog is used to display About information.
	/// </summary>
	public partial class HelpAboutDialog
		: Dialog, IHaveLayoutConstraints
	{
		#region Constructors
		/// <summary>
		/// Construct a HelpAboutDialog.
		/// </summary>
		public HelpAboutDialog() {
			InitializeComponent();

            //Set image banner based on app config settings
            picBanner.Image = AppConfigSettings.UseMitsubhishiImages ||
                InSightOptions.IsMelvirixInstall() ?
                                  Properties.Resources.ISE_Help_About_Melvirix :
                                  Properties.Resources.ISE_Help_About;

			// Initialize datasource.
			gridSensors.SetPropertiesToList(true);

			// Initialize gridview
			gridSensors.AutoGenerateColumns = false;
            gridSensors.ShowCellToolTips = false;
		    gridSensors.ShowItemToolTips = false;
			gridSensors.ShowColumnHeaders = true;
			
			// Apply custom gridview style.
			gridSensors.UseSmallStyleGridView();

			// Called once here, before the columns are added and before the data source is bound
			// in OnLoad.
			gridSensors.MasterTemplate.BeginRowCopy();

			// Create datasource.
			mItems = new BindingList<HelpAboutItem>();

			// Initialize columns
			InitializeColumns();

			// Build copyright text
			string copyrightText = CopyrightText;
			lblCopyright.Text = copyrightText;

			// Build version text
			Version assemblyVersion = typeof(HelpAboutDialog).Assembly.GetName().Version;
			string productVersion = string.Format("{0}.{1}.{3} ({2})",
			                                      assemblyVersion.Major,
			                                      assemblyVersion.Minor,
			                                      assemblyVersion.Build,
			                                      assemblyVersion.Revision);
			string versionText = Resources.Explorer.HelpAboutVersionTextPrefix;
			string buildTag = BuildTag;

            // The prefix, the version and the build tag are joined with a space. When no build tag
            // is found, the text ends in a trailing space.
            lblProductVersion.Text = string.Format("{0}{1} {2}", versionText, productVersion, buildTag);

			CancelOnEsc = true;
			StateBehavior = DialogStateBehavior.LocationSizeAndDialogState;

			contextMenu.NormalizeItems();
			contextMenuManager.SetRadContextMenu(gridSensors, contextMenu);
			// Both the menu item and its Ctrl+C shortcut copy the grid selection, not the version
			// label.
			mnuCopy.Click += delegate { Copy(); };
			mnuSelectAll.Click += delegate { gridSensors.SelectAll(); };
		}

		#endregion

		#region Methods

		/// <summary>
		/// Copy the active item to the clipboard.
		/// </summary>
		public void Copy() {
			gridSensors.Copy();
		}

		/// <summary>
		/// Initialize columns.
		/// </summary>
		protected void InitializeColumns() {
			// Create columns.
			mNameColumn = new GridViewTextBoxColumn(@"Name");
			mTypeColumn = new GridViewTextBoxColumn(@"Type");
			mFirmwareVersionColumn = new GridViewTextBoxColumn(@"FirmwareVersion");
			mMacAddressColumn = new GridViewTextBoxColumn(@"MacAddress");
			mIpAddressColumn = new GridViewTextBoxColumn(@"IpAddress");
			mSerialNumberColumn = new GridViewTextBoxColumn(@"SerialNumber");

			// Set column headers
			mFirmwareVersionColumn.HeaderText = Resources.Explorer.FirmwareVersionColumn;
			mIpAddressColumn.HeaderText = Resources.Explorer.IPAddressColumn;
			mMacAddressColumn.HeaderText = Resources.Explorer.MACAddressColumn;
			mNameColumn.HeaderText = Resources.Explorer.NameColumn;
			mSerialNumberColumn.HeaderText = Resources.Explorer.SerialNumberColumn;
			mTypeColumn.HeaderText = Resources.Explorer.TypeColumn;

			// Set column sizes
			mFirmwareVersionColumn.Width = 105;
			mIpAddressColumn.Width = 85;
			mMacAddressColumn.Width = 115;
			mNameColumn.Width = 115;
			mSerialNumberColumn.Width = 105;
			mTypeColumn.Width = 65;

			// Add columns to grid
			gridSensors.Columns.Add(mNameColumn);
			gridSensors.Columns.Add(mTypeColumn);
			gridSensors.Columns.Add(mFirmwareVersionColumn);
			gridSensors.Columns.Add(mMacAddressColumn);
			gridSensors.Columns.Add(mIpAddressColumn);
			gridSensors.Columns.Add(mSerialNumberColumn);
		}

		private class HelpAboutItem {
			/// <summary>
			/// The sensor name.
			/// </summary>
			public string Name { get; set; }

			/// <summary>
			/// The string value of the host type.
			/// </summary>
			public string Type { get; set; }

			/// <summary>
			/// String value of the firmware version.
			/// </summary>
			public string FirmwareVersion { get; set; }

			/// <summary>
			/// The hexadecimal string value of the MAC address.
			/// </summary>
			public string MacAddress { get; set; }

			/// <summary>
			/// The string value of the IP address.
			/// </summary>
			public string IpAddress { get; set; }

			/// <summary>
			/// The serial number.
			/// </summary>
			public string SerialNumber { get; set; }
		}

		/// <summary>
		/// Gets an <see cref="Attribute"/> value for the main application assembly.
		/// </summary>
		/// <param name="attributeType">The type of attribute value to retrieve.</param>
		/// <returns>The found attribute value.</returns>
		private Attribute GetAssemblyAttribute(Type attributeType) {
			// Reads from the executing assembly, which is the assembly this dialog is compiled
			// into.
			Assembly assembly = Assembly.GetExecutingAssembly();
			var attributes = assembly.GetCustomAttributes(attributeType, false);

			if (attributes == null)
				return null;

			// Only the first matching attribute is used. Any others of the same type are ignored.
			if (attributes.Length < 1)
				return null;

			return attributes[0] as Attribute;
		}

		#endregion

		#region Properties

		private string BuildTag {
			get {
				// Any failure while reading the attribute yields an empty tag, so building the
				// version text never throws from here.
				try {
                    AssemblyBuildTagAttribute attribute = GetAssemblyAttribute(typeof(AssemblyBuildTagAttribute)) as AssemblyBuildTagAttribute;
					if (attribute == null)
						return string.Empty;

					return attribute.BuildTag;
				}
				catch (Exception) {
				    return string.Empty;
				}
			}
		}

		private string CopyrightText {
			get {
				try {
					AssemblyCopyrightAttribute attribute = GetAssemblyAttribute(typeof(AssemblyCopyrightAttribute)) as AssemblyCopyrightAttribute;
					if (attribute == null)
						return string.Empty;
					return attribute.Copyright;
				}
				catch (Exception) {
				    return string.Empty;
				}
			}
		}

		/// <summary>
		/// Define which sensors to display in the display in the dialog.
		/// </summary>
		/// <param name="hosts">The <see cref="Host" />s to use.</param>
		public void SetInSightSensors(SolmetorHost[] hosts) {

			// The array reference is kept as given, and the grid is rebuilt from it immediately.
			// Passing null empties the list.
			mInSightSensors = hosts;
			UpdateListView();
		}

		private void UpdateListView() {

            // Refresh is deferred so that clearing and re-adding the rows redraws the grid once,
            // not once per row.
            using (gridSensors.DeferRefresh())
            {
				mItems.Clear();

				if (mInSightSensors != null) {
					for (int i = 0; i < mInSightSensors.Length; i++) {
						SolmetorHost host = mInSightSensors[i];
						string type = GetTypeString(host);
                        // Each field starts as the "not available" text. It is replaced only with
                        // what the host actually exposes.
                        string firmwareVersion = Resources.Explorer.HelpAbout_NotAvailable;
						string macAddress = Resources.Explorer.HelpAbout_NotAvailable;
						// The IP address is taken for every host type. The MAC address, firmware
						// and serial number need a SolmetorHostSensor.
						string ipAddress = host.IPAddressString;
						string serialNumber = Resources.Explorer.HelpAbout_NotAvailable;

						SolmetorHostSensor hostSensor = host as SolmetorHostSensor;
						if (hostSensor != null) {
							macAddress = hostSensor.MacAddress;

							// The firmware and serial number are trusted only once a Version is
							// known. Otherwise both stay "not available" while the MAC address is
							// still shown.
							if (hostSensor.Version != null) {
								firmwareVersion = hostSensor.VersionString;
								serialNumber = hostSensor.SerialNumber;
							}
						}

						mItems.Add(new HelpAboutItem() {
							FirmwareVersion = firmwareVersion,
							IpAddress = ipAddress,
							MacAddress = macAddress,
							Name = host.Name,
							SerialNumber = serialNumber,
							Type = type
						});
					}
				}
			}
		}

		private string GetTypeString(SolmetorHost host) {
			// Sensors show their model number. Other hosts show their SolmetorHostType converted to
			// text through its type converter.
			if (host is SolmetorHostSensor)
				return ((SolmetorHostSensor)host).ModelNumber;

			return TypeDescriptor.GetConverter(typeof(SolmetorHostType)).ConvertToString(host.Type);
		}

		#endregion

		#region Interface overrides

		/// <summary>
		/// Handles remaining initialization.
		/// </summary>
		/// <param name="e"> <see cref="EventArgs"/> required by
		/// <see cref="Control.OnLoad"/>.</param>
		protected override void OnLoad(EventArgs e) {
			// Binding happens at load rather than in the constructor, so rows added by
			// SetInSightSensors before Show appear once the grid is live.
			gridSensors.DataSource = mItems;
			base.OnLoad(e);
		}

		/// <summary>
		/// Add the <see cref="IDialogState"/> settings for this control to the
		/// <paramref name="state"/>.
		/// </summary>
		/// <param name="state">The dialog state being read or written.</param>
		protected override void ReadWriteState(DialogState state) {
			// Persists the grid's state, such as column layout, together with the dialog's
			// location and size.
			state.ReadWrite(gridSensors);
		}

		private void btnClose_Click(object sender, EventArgs e) {
			Close();
		}

		private void HelpAboutDialog_HelpRequested(object sender, HelpEventArgs hlpevent) {
			// If no topic mapping, only 'general' type help will work
			SolmetorHelpProvider.ShowHelp(hlpevent, Resources.Explorer.HelpAboutDialogHelpTopic);
		}

		private void InsightVersion_DoubleClick(object sender, EventArgs e) {
            SafeClipboard.SetText(lblProductVersion.Text, TextDataFormat.UnicodeText);
		}

		#endregion

		#region Overriden Methods

		/// <summary>
		/// Returns <see cref="SpecificDialogOptions.NoAcceptOrCancel"/>.  Elements in this dialog
		/// will not be disabled.
		/// </summary>
		/// <returns>A <see cref="SpecificDialogOptions" />.</returns>
		protected override SpecificDialogOptions GetDialogOptions() {
			// No accept or cancel behaviour applies to this dialog, and its elements are not
			// disabled.
			return SpecificDialogOptions.NoAcceptOrCancel;
		}

		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints() {
			return new LayoutConstraints { ButtonsShouldAutosize = true };
		}


		#endregion

		#region Event handlers

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if the managed resources should be
		/// disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// The grid is detached from the binding list before disposal, so it no longer
				// holds or listens to mItems.
				gridSensors.DataSource = null;
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(HelpAboutDialog));
			btnClose = new Cognex.InSight.Controls.UI.Button();
			lblProductVersion = new Cognex.InSight.Controls.UI.Label();
			picBanner = new PictureBox();
			lblCopyright = new Cognex.InSight.Controls.UI.Label();
			tableLayoutPanel1 = new TableLayoutPanel();
			gridSensors = new NamedItemGridView();
			contextMenuManager = new ContextMenuManager(components);
			menuShortcutManager1 = new MenuShortcutManager(components);
			contextMenu = new RadContextMenu(components);
			mnuCopy = new RadMenuItem();
			mnuSelectAll = new RadMenuItem();
			((ISupportInitialize)btnClose).BeginInit();
			((ISupportInitialize)lblProductVersion).BeginInit();
			((ISupportInitialize)picBanner).BeginInit();
			((ISupportInitialize)lblCopyright).BeginInit();
			tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)gridSensors).BeginInit();
			((ISupportInitialize)gridSensors.MasterTemplate).BeginInit();
			((ISupportInitialize)this).BeginInit();
			SuspendLayout();
			// 
			// btnClose
			// 
			resources.ApplyResources(btnClose, "btnClose");
			btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnClose.Name = "btnClose";
			btnClose.RootElement.MinSize = new System.Drawing.Size(74, 24);
			btnClose.RootElement.Padding = (Padding)resources.GetObject("btnClose.RootElement.Padding");
			btnClose.Click += btnClose_Click;
			// 
			// lblProductVersion
			// 
			resources.ApplyResources(lblProductVersion, "lblProductVersion");
			lblProductVersion.BackColor = System.Drawing.Color.Transparent;
			lblProductVersion.Name = "lblProductVersion";
			lblProductVersion.DoubleClick += InsightVersion_DoubleClick;
			// 
			// picBanner
			// 
			resources.ApplyResources(picBanner, "picBanner");
			picBanner.Name = "picBanner";
			picBanner.TabStop = false;
			// 
			// lblCopyright
			// 
			resources.ApplyResources(lblCopyright, "lblCopyright");
			lblCopyright.BackColor = System.Drawing.Color.Transparent;
			lblCopyright.Name = "lblCopyright";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(lblProductVersion, 0, 1);
			tableLayoutPanel1.Controls.Add(picBanner, 0, 0);
			tableLayoutPanel1.Controls.Add(lblCopyright, 0, 2);
			tableLayoutPanel1.Controls.Add(btnClose, 0, 4);
			tableLayoutPanel1.Controls.Add(gridSensors, 0, 3);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// gridSensors
			// 
			resources.ApplyResources(gridSensors, "gridSensors");
			gridSensors.MasterTemplate.AllowCellContextMenu = false;
			gridSensors.MasterTemplate.AllowColumnHeaderContextMenu = false;
			gridSensors.Name = "gridSensors";
			gridSensors.ShowNoDataText = false;
			// 
			// contextMenu
			// 
			contextMenu.Items.AddRange(new Telerik.WinControls.RadItem[] { mnuCopy, mnuSelectAll });
			// 
			// mnuCopy
			// 
			resources.ApplyResources(mnuCopy, "mnuCopy");
			mnuCopy.HintText = "Ctrl+C";
			mnuCopy.Name = "mnuCopy";
			menuShortcutManager1.SetShortcut(mnuCopy, Shortcut.CtrlC);
			mnuCopy.Tag = "Copy";
			mnuCopy.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			// 
			// mnuSelectAll
			// 
			resources.ApplyResources(mnuSelectAll, "mnuSelectAll");
			mnuSelectAll.HintText = "Ctrl+A";
			mnuSelectAll.Name = "mnuSelectAll";
			menuShortcutManager1.SetShortcut(mnuSelectAll, Shortcut.CtrlA);
			mnuSelectAll.Tag = "SelectAll";
			mnuSelectAll.Visibility = Telerik.WinControls.ElementVisibility.Visible;
			// 
			// HelpAboutDialog
			// 
			resources.ApplyResources(this, "$this");
			Controls.Add(tableLayoutPanel1);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "HelpAboutDialog";
			RootElement.ApplyShapeToControl = true;
			HelpRequested += HelpAboutDialog_HelpRequested;
			((ISupportInitialize)btnClose).EndInit();
			((ISupportInitialize)lblProductVersion).EndInit();
			((ISupportInitialize)picBanner).EndInit();
			((ISupportInitialize)lblCopyright).EndInit();
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((ISupportInitialize)gridSensors.MasterTemplate).EndInit();
			((ISupportInitialize)gridSensors).EndInit();
			((ISupportInitialize)this).EndInit();
			ResumeLayout(false);
		}

		#endregion

		#region Member variables

		private Cognex.InSight.Controls.UI.Button btnClose;
		private PictureBox picBanner;
		private Cognex.InSight.Controls.UI.Label lblProductVersion;
		private Cognex.InSight.Controls.UI.Label lblCopyright;
		private TableLayoutPanel tableLayoutPanel1;
		private NamedItemGridView gridSensors;
		private ContextMenuManager contextMenuManager;
		private MenuShortcutManager menuShortcutManager1;
		private RadContextMenu contextMenu;
		private IContainer components;
		private RadMenuItem mnuCopy;
		private RadMenuItem mnuSelectAll;

		// had to declare these here because RadControls can't access the
		// associated risources from the designer.
		private GridViewTextBoxColumn mNameColumn;
		private GridViewTextBoxColumn mTypeColumn;
		private GridViewTextBoxColumn mFirmwareVersionColumn;
		private GridViewTextBoxColumn mMacAddressColumn;
		private GridViewTextBoxColumn mIpAddressColumn;
		private GridViewTextBoxColumn mSerialNumberColumn;

		private SolmetorHost[] mInSightSensors;

	    private readonly BindingList<HelpAboutItem> mItems;

		#endregion
	}
}
