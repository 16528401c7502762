/*
 * Provides a WinForms panel for CC-Link settings and routes every user edit to a settings
 * controller that the constructor creates with this control as its view. Each change handler
 * notifies the controller first and then marks the control dirty, which raises DirtyChanged only
 * when the flag turns on. The controller reads and writes the settings through the view
 * properties. Those properties map enums to list positions, clamp the numeric editors to their
 * ranges and store the I/O counts as label text. Assigning InSight hands the device object to the
 * controller and clears the dirty flag, and a commit defers to the controller.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using CheckBox = Cognex.InSight.Controls.UI.CheckBox;
using Label = Cognex.InSight.Controls.UI.Label;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Acts as the view half of a view/controller pair, so it holds no settings of its own beyond
	/// what the controls display.
	/// </summary>
	public class CcLinkControl : UserControl, IEasyBuilderProtocolControl, IEasyBuilderProtocolCommitControl, ICcLinkSettingsView
	{
		/// <summary>
		/// Assigned after InitializeComponent and disposed together with this control.
		/// </summary>
		private ICcLinkSettingsController mController;

		private SolmetorInSight mInSight;

		/// <summary>
		/// Set by the change handlers and reset by the InSight setter, which writes the field
		/// directly and so raises no DirtyChanged.
		/// </summary>
		private bool mDirty;

		/// <summary>
		/// Owns the four error providers created in InitializeComponent, so disposing it disposes
		/// them.
		/// </summary>
		private IContainer components = null;

		private Label lblVersion;

		private Label lblBaudRate;

		private Label lblStationNumber;

		private Label lbInputs;

		private Label lblOutputs;

		private Label lblInputBits;

		private Label lblInputWords;

		private Label lblInputBitsUnits;

		private Label lblInputWordsUnits;

		private Label lblNumberOfStations;

		private Label lblExtCycles;

		private Label lblOutputWords;

		private Label lblOutputBits;

		private Label lblOutputWordsUnits;

		private Label lblOutputBitsUnits;

		private Label lblEnable;

		private CheckBox chkEnable;

		private NumericEdit numNumberOfStations;

		private NumericEdit numStationNumber;

		private System.Windows.Forms.ErrorProvider errSourceAddress;

		private System.Windows.Forms.ErrorProvider errDestinationAddress;

		private System.Windows.Forms.ErrorProvider errIPAddress;

		private System.Windows.Forms.ErrorProvider errPort;

		private DropDownList cboVersion;

		private DropDownList cboExtensionCycles;

		private DropDownList cboBaudRate;

		private TableLayoutPanel tableLayoutPanel2;

		private TableLayoutPanel tableLayoutPanel1;

		public SolmetorInSight InSight
		{
			get
			{
				return this.mInSight;
			}
			set
			{
				// The controller is updated before the flag is cleared, so any change handlers
				// fired while it refreshes the controls still leave the control clean.
				this.mInSight = value;
				if (this.mController != null)
				{
					this.mController.InSight = value;
				}
				this.mDirty = false;
			}
		}

		public bool Dirty
		{
			get
			{
				return this.mDirty;
			}
			set
			{
				// DirtyChanged fires only on a false-to-true transition: setting true while
				// already dirty, or clearing the flag, raises nothing.
				if (this.mDirty != value)
				{
					this.mDirty = value;
					if (this.mDirty && this.DirtyChanged != null)
					{
						this.DirtyChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Hidden from the designer and property grid so that runtime settings are never serialized
		/// into designer code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool ComEnable
		{
			get
			{
				return this.chkEnable.Checked;
			}
			set
			{
				this.chkEnable.Checked = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool ComEnableEnabled
		{
			get
			{
				return this.chkEnable.Enabled;
			}
			set
			{
				this.chkEnable.Enabled = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CcLinkVersion Version
		{
			get
			{
				// The cast is direct, so the enum's underlying values must match the item order in
				// the list.
				return (CcLinkVersion)this.cboVersion.SelectedIndex;
			}
			set
			{
				// Out-of-range values are ignored rather than rejected: with 2 items, a value of 2
				// leaves the current selection unchanged.
				if ((int)value < this.cboVersion.Items.Count)
				{
					this.cboVersion.SelectedIndex = (int)value;
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool VersionEnabled
		{
			get
			{
				return this.cboVersion.Enabled;
			}
			set
			{
				this.cboVersion.Enabled = value;
			}
		}

		public string[] VersionItems
		{
			set
			{
				// The previous position is restored only if it still exists, e.g. index 3 is
				// dropped when the new list has 2 items.
				int selectedIndex = this.cboVersion.SelectedIndex;
				this.cboVersion.Items.SafeClear();
				this.cboVersion.Items.AddRange(value);
				if (selectedIndex < this.cboVersion.Items.Count)
				{
					this.cboVersion.SelectedIndex = selectedIndex;
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CcLinkBaudRate BaudRate
		{
			get
			{
				return (CcLinkBaudRate)this.cboBaudRate.SelectedIndex;
			}
			set
			{
				if ((int)value < this.cboBaudRate.Items.Count)
				{
					this.cboBaudRate.SelectedIndex = (int)value;
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool BaudRateEnabled
		{
			get
			{
				return this.cboBaudRate.Enabled;
			}
			set
			{
				this.cboBaudRate.Enabled = value;
			}
		}

		public string[] BaudRateItems
		{
			set
			{
				int selectedIndex = this.cboBaudRate.SelectedIndex;
				this.cboBaudRate.Items.SafeClear();
				this.cboBaudRate.Items.AddRange(value);
				if (selectedIndex < this.cboBaudRate.Items.Count)
				{
					this.cboBaudRate.SelectedIndex = selectedIndex;
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int StationNumber
		{
			get
			{
				return (int)this.numStationNumber.Value;
			}
			set
			{
				// Clamps instead of throwing: with the designer range of 1 to 64, a value of 0
				// becomes 1 and 70 becomes 64.
				if ((decimal)value >= this.numStationNumber.Minimum && (decimal)value <= this.numStationNumber.Maximum)
				{
					this.numStationNumber.Value = (decimal)value;
					return;
				}
				if ((decimal)value < this.numStationNumber.Minimum)
				{
					this.numStationNumber.Value = this.numStationNumber.Minimum;
					return;
				}
				this.numStationNumber.Value = this.numStationNumber.Maximum;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool StationNumberEnabled
		{
			get
			{
				return this.numStationNumber.Enabled;
			}
			set
			{
				this.numStationNumber.Enabled = value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int NumberOfStations
		{
			get
			{
				return (int)this.numNumberOfStations.Value;
			}
			set
			{
				// Same clamping with the designer range of 1 to 4, so a value of 5 is shown as 4.
				if ((decimal)value >= this.numNumberOfStations.Minimum && (decimal)value <= this.numNumberOfStations.Maximum)
				{
					this.numNumberOfStations.Value = (decimal)value;
					return;
				}
				if ((decimal)value < this.numNumberOfStations.Minimum)
				{
					this.numNumberOfStations.Value = this.numNumberOfStations.Minimum;
					return;
				}
				this.numNumberOfStations.Value = this.numNumberOfStations.Maximum;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool NumberOfStationsEnabled
		{
			get
			{
				return this.numNumberOfStations.Enabled;
			}
			set
			{
				this.numNumberOfStations.Enabled = value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CcLinkExtensionCycles ExtensionCycles
		{
			get
			{
				return (CcLinkExtensionCycles)this.cboExtensionCycles.SelectedIndex;
			}
			set
			{
				if ((int)value < this.cboExtensionCycles.Items.Count)
				{
					this.cboExtensionCycles.SelectedIndex = (int)value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ExtensionCyclesEnabled
		{
			get
			{
				return this.cboExtensionCycles.Enabled;
			}
			set
			{
				this.cboExtensionCycles.Enabled = value;
			}
		}

		public string[] ExtensionCyclesItems
		{
			set
			{
				int selectedIndex = this.cboExtensionCycles.SelectedIndex;
				this.cboExtensionCycles.Items.SafeClear();
				this.cboExtensionCycles.Items.AddRange(value);
				if (selectedIndex < this.cboExtensionCycles.Items.Count)
				{
					this.cboExtensionCycles.SelectedIndex = selectedIndex;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int InputBits
		{
			get
			{
				// The value round-trips through the label text, so reading it parses whatever was
				// last written, or the resource text if nothing was written; non-numeric text
				// makes Convert.ToInt32 throw FormatException.
				return Convert.ToInt32(this.lblInputBits.Text);
			}
			set
			{
				this.lblInputBits.Text = value.ToString();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int InputWords
		{
			get
			{
				// Same label-text round trip as InputBits.
				return Convert.ToInt32(this.lblInputWords.Text);
			}
			set
			{
				this.lblInputWords.Text = value.ToString();
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int OutputBits
		{
			get
			{
				return Convert.ToInt32(this.lblOutputBits.Text);
			}
			set
			{
				this.lblOutputBits.Text = value.ToString();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int OutputWords
		{
			get
			{
				return Convert.ToInt32(this.lblOutputWords.Text);
			}
			set
			{
				this.lblOutputWords.Text = value.ToString();
			}
		}

		/// <summary>
		/// Raised only by the Dirty setter when the control first becomes dirty.
		/// </summary>
		public event EventHandler DirtyChanged;

		public CcLinkControl()
		{
			this.InitializeComponent();
			// Created after InitializeComponent so every control exists before the controller can
			// read or write it through the view properties.
			this.mController = new CcLinkSettingsController(this);
		}

		/// <summary>
		/// The controller is released through its IDisposable interface before the designer
		/// components, then the base control disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.mController != null)
				{
					((IDisposable)this.mController).Dispose();
				}
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The controller reacts before the flag is set, so DirtyChanged subscribers see the state
		/// after the controller has handled the new version.
		/// </summary>
		private void cboVersion_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			this.mController.OnVersionChanged();
			this.Dirty = true;
		}

		/// <summary>
		/// Same order as the version handler: notify the controller, then mark dirty.
		/// </summary>
		private void cboBaudRate_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			this.mController.OnBaudRateChanged();
			this.Dirty = true;
		}

		/// <summary>
		/// Fires for both user edits and programmatic writes to Value, including clamped writes
		/// from StationNumber.
		/// </summary>
		private void numStationNumber_ValueChanged(object sender, EventArgs e)
		{
			this.mController.OnStationNumberChanged();
			this.Dirty = true;
		}

		private void numNumberOfStations_ValueChanged(object sender, EventArgs e)
		{
			this.mController.OnNumberOfStationsChanged();
			this.Dirty = true;
		}

		private void cboExtensionCycles_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			this.mController.OnExtensionCyclesChanged();
			this.Dirty = true;
		}

		/// <summary>
		/// Toggling the enable box counts as an edit like any other field.
		/// </summary>
		private void chkEnable_CheckedChanged(object sender, EventArgs e)
		{
			this.mController.OnComEnableChanged();
			this.Dirty = true;
		}

		/// <summary>
		/// The commit type is ignored, so every kind of commit runs the same controller call.
		/// </summary>
		void IEasyBuilderProtocolCommitControl.Commit(EasyBuilderProtocolCommitType type)
		{
			this.mController.CommitChanges();
		}

		/// <summary>
		/// Lays the editors out in tableLayoutPanel1: labels in column 0, list and check editors in
		/// column 2 and the station fields in columns 4 and 5. The I/O count labels sit in
		/// tableLayoutPanel2 at column 7, spanning four rows. Each numeric editor gets its Value
		/// before its ValueChanged handler is attached, so setting up the initial value never
		/// reaches the controller.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CcLinkControl));
			this.lblVersion = new Label();
			this.lblBaudRate = new Label();
			this.lblStationNumber = new Label();
			this.lbInputs = new Label();
			this.lblOutputs = new Label();
			this.numStationNumber = new NumericEdit();
			this.lblInputBits = new Label();
			this.lblInputWords = new Label();
			this.errSourceAddress = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblInputBitsUnits = new Label();
			this.lblInputWordsUnits = new Label();
			this.errDestinationAddress = new System.Windows.Forms.ErrorProvider(this.components);
			this.errIPAddress = new System.Windows.Forms.ErrorProvider(this.components);
			this.errPort = new System.Windows.Forms.ErrorProvider(this.components);
			this.numNumberOfStations = new NumericEdit();
			this.lblNumberOfStations = new Label();
			this.lblExtCycles = new Label();
			this.lblOutputWordsUnits = new Label();
			this.lblOutputBitsUnits = new Label();
			this.lblOutputWords = new Label();
			this.lblOutputBits = new Label();
			this.lblEnable = new Label();
			this.chkEnable = new CheckBox();
			this.cboVersion = new DropDownList();
			this.cboBaudRate = new DropDownList();
			this.cboExtensionCycles = new DropDownList();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			((ISupportInitialize)this.lblVersion).BeginInit();
			((ISupportInitialize)this.lblBaudRate).BeginInit();
			((ISupportInitialize)this.lblStationNumber).BeginInit();
			((ISupportInitialize)this.lbInputs).BeginInit();
			((ISupportInitialize)this.lblOutputs).BeginInit();
			((ISupportInitialize)this.numStationNumber).BeginInit();
			((ISupportInitialize)this.lblInputBits).BeginInit();
			((ISupportInitialize)this.lblInputWords).BeginInit();
			((ISupportInitialize)this.errSourceAddress).BeginInit();
			((ISupportInitialize)this.lblInputBitsUnits).BeginInit();
			((ISupportInitialize)this.lblInputWordsUnits).BeginInit();
			((ISupportInitialize)this.errDestinationAddress).BeginInit();
			((ISupportInitialize)this.errIPAddress).BeginInit();
			((ISupportInitialize)this.errPort).BeginInit();
			((ISupportInitialize)this.numNumberOfStations).BeginInit();
			((ISupportInitialize)this.lblNumberOfStations).BeginInit();
			((ISupportInitialize)this.lblExtCycles).BeginInit();
			((ISupportInitialize)this.lblOutputWordsUnits).BeginInit();
			((ISupportInitialize)this.lblOutputBitsUnits).BeginInit();
			((ISupportInitialize)this.lblOutputWords).BeginInit();
			((ISupportInitialize)this.lblOutputBits).BeginInit();
			((ISupportInitialize)this.lblEnable).BeginInit();
			((ISupportInitialize)this.chkEnable).BeginInit();
			((ISupportInitialize)this.cboVersion).BeginInit();
			((ISupportInitialize)this.cboBaudRate).BeginInit();
			((ISupportInitialize)this.cboExtensionCycles).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.lblVersion, "lblVersion");
			this.lblVersion.BackColor = Color.Transparent;
			this.lblVersion.Name = "lblVersion";
			componentResourceManager.ApplyResources(this.lblBaudRate, "lblBaudRate");
			this.lblBaudRate.BackColor = Color.Transparent;
			this.lblBaudRate.Name = "lblBaudRate";
			componentResourceManager.ApplyResources(this.lblStationNumber, "lblStationNumber");
			this.lblStationNumber.BackColor = Color.Transparent;
			this.lblStationNumber.Name = "lblStationNumber";
			componentResourceManager.ApplyResources(this.lbInputs, "lbInputs");
			this.lbInputs.BackColor = Color.Transparent;
			this.tableLayoutPanel2.SetColumnSpan(this.lbInputs, 2);
			this.lbInputs.Name = "lbInputs";
			componentResourceManager.ApplyResources(this.lblOutputs, "lblOutputs");
			this.lblOutputs.BackColor = Color.Transparent;
			this.tableLayoutPanel2.SetColumnSpan(this.lblOutputs, 2);
			this.lblOutputs.Name = "lblOutputs";
			componentResourceManager.ApplyResources(this.numStationNumber, "numStationNumber");
			this.numStationNumber.Maximum = new decimal(new int[]
			{
				64,
				0,
				0,
				0
			});
			this.numStationNumber.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numStationNumber.Name = "numStationNumber";
			this.numStationNumber.RootElement.AccessibleDescription = componentResourceManager.GetString("numStationNumber.RootElement.AccessibleDescription");
			this.numStationNumber.RootElement.AccessibleName = componentResourceManager.GetString("numStationNumber.RootElement.AccessibleName");
			this.numStationNumber.RootElement.Alignment = (ContentAlignment)((int)componentResourceManager.GetObject("numStationNumber.RootElement.Alignment"));
			this.numStationNumber.RootElement.AngleTransform = (float)componentResourceManager.GetObject("numStationNumber.RootElement.AngleTransform");
			this.numStationNumber.RootElement.FlipText = (bool)componentResourceManager.GetObject("numStationNumber.RootElement.FlipText");
			this.numStationNumber.RootElement.Margin = (Padding)componentResourceManager.GetObject("numStationNumber.RootElement.Margin");
			this.numStationNumber.RootElement.Text = componentResourceManager.GetString("numStationNumber.RootElement.Text");
			this.numStationNumber.RootElement.TextOrientation = (Orientation)((int)componentResourceManager.GetObject("numStationNumber.RootElement.TextOrientation"));
			this.numStationNumber.TabStop = false;
			this.numStationNumber.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numStationNumber.ValueChanged += new EventHandler(this.numStationNumber_ValueChanged);
			componentResourceManager.ApplyResources(this.lblInputBits, "lblInputBits");
			this.lblInputBits.BackColor = Color.Transparent;
			this.lblInputBits.Name = "lblInputBits";
			componentResourceManager.ApplyResources(this.lblInputWords, "lblInputWords");
			this.lblInputWords.BackColor = Color.Transparent;
			this.lblInputWords.Name = "lblInputWords";
			this.errSourceAddress.ContainerControl = this;
			componentResourceManager.ApplyResources(this.lblInputBitsUnits, "lblInputBitsUnits");
			this.lblInputBitsUnits.BackColor = Color.Transparent;
			this.lblInputBitsUnits.Name = "lblInputBitsUnits";
			componentResourceManager.ApplyResources(this.lblInputWordsUnits, "lblInputWordsUnits");
			this.lblInputWordsUnits.BackColor = Color.Transparent;
			this.lblInputWordsUnits.Name = "lblInputWordsUnits";
			this.errDestinationAddress.ContainerControl = this;
			this.errIPAddress.ContainerControl = this;
			this.errPort.ContainerControl = this;
			componentResourceManager.ApplyResources(this.numNumberOfStations, "numNumberOfStations");
			this.numNumberOfStations.Maximum = new decimal(new int[]
			{
				4,
				0,
				0,
				0
			});
			this.numNumberOfStations.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numNumberOfStations.Name = "numNumberOfStations";
			this.numNumberOfStations.RootElement.AccessibleDescription = componentResourceManager.GetString("numNumberOfStations.RootElement.AccessibleDescription");
			this.numNumberOfStations.RootElement.AccessibleName = componentResourceManager.GetString("numNumberOfStations.RootElement.AccessibleName");
			this.numNumberOfStations.RootElement.Alignment = (ContentAlignment)((int)componentResourceManager.GetObject("numNumberOfStations.RootElement.Alignment"));
			this.numNumberOfStations.RootElement.AngleTransform = (float)componentResourceManager.GetObject("numNumberOfStations.RootElement.AngleTransform");
			this.numNumberOfStations.RootElement.FlipText = (bool)componentResourceManager.GetObject("numNumberOfStations.RootElement.FlipText");
			this.numNumberOfStations.RootElement.Margin = (Padding)componentResourceManager.GetObject("numNumberOfStations.RootElement.Margin");
			this.numNumberOfStations.RootElement.Text = componentResourceManager.GetString("numNumberOfStations.RootElement.Text");
			this.numNumberOfStations.RootElement.TextOrientation = (Orientation)((int)componentResourceManager.GetObject("numNumberOfStations.RootElement.TextOrientation"));
			this.numNumberOfStations.TabStop = false;
			this.numNumberOfStations.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numNumberOfStations.ValueChanged += new EventHandler(this.numNumberOfStations_ValueChanged);
			componentResourceManager.ApplyResources(this.lblNumberOfStations, "lblNumberOfStations");
			this.lblNumberOfStations.BackColor = Color.Transparent;
			this.lblNumberOfStations.Name = "lblNumberOfStations";
			componentResourceManager.ApplyResources(this.lblExtCycles, "lblExtCycles");
			this.lblExtCycles.BackColor = Color.Transparent;
			this.lblExtCycles.Name = "lblExtCycles";
			componentResourceManager.ApplyResources(this.lblOutputWordsUnits, "lblOutputWordsUnits");
			this.lblOutputWordsUnits.BackColor = Color.Transparent;
			this.lblOutputWordsUnits.Name = "lblOutputWordsUnits";
			componentResourceManager.ApplyResources(this.lblOutputBitsUnits, "lblOutputBitsUnits");
			this.lblOutputBitsUnits.BackColor = Color.Transparent;
			this.lblOutputBitsUnits.Name = "lblOutputBitsUnits";
			componentResourceManager.ApplyResources(this.lblOutputWords, "lblOutputWords");
			this.lblOutputWords.BackColor = Color.Transparent;
			this.lblOutputWords.Name = "lblOutputWords";
			componentResourceManager.ApplyResources(this.lblOutputBits, "lblOutputBits");
			this.lblOutputBits.BackColor = Color.Transparent;
			this.lblOutputBits.Name = "lblOutputBits";
			componentResourceManager.ApplyResources(this.lblEnable, "lblEnable");
			this.lblEnable.BackColor = Color.Transparent;
			this.lblEnable.Name = "lblEnable";
			componentResourceManager.ApplyResources(this.chkEnable, "chkEnable");
			this.chkEnable.Name = "chkEnable";
			this.chkEnable.RootElement.AccessibleDescription = componentResourceManager.GetString("chkEnable.RootElement.AccessibleDescription");
			this.chkEnable.RootElement.AccessibleName = componentResourceManager.GetString("chkEnable.RootElement.AccessibleName");
			this.chkEnable.RootElement.Alignment = (ContentAlignment)((int)componentResourceManager.GetObject("chkEnable.RootElement.Alignment"));
			this.chkEnable.RootElement.AngleTransform = (float)componentResourceManager.GetObject("chkEnable.RootElement.AngleTransform");
			this.chkEnable.RootElement.FlipText = (bool)componentResourceManager.GetObject("chkEnable.RootElement.FlipText");
			this.chkEnable.RootElement.Margin = (Padding)componentResourceManager.GetObject("chkEnable.RootElement.Margin");
			this.chkEnable.RootElement.Text = componentResourceManager.GetString("chkEnable.RootElement.Text");
			this.chkEnable.RootElement.TextOrientation = (Orientation)((int)componentResourceManager.GetObject("chkEnable.RootElement.TextOrientation"));
			this.chkEnable.CheckedChanged += new EventHandler(this.chkEnable_CheckedChanged);
			componentResourceManager.ApplyResources(this.cboVersion, "cboVersion");
			this.cboVersion.AutoCompleteDisplayMember = "Text";
			this.cboVersion.DisplayMember = "Text";
			this.cboVersion.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboVersion.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboVersion.Name = "cboVersion";
			this.cboVersion.RootElement.AccessibleDescription = componentResourceManager.GetString("cboVersion.RootElement.AccessibleDescription");
			this.cboVersion.RootElement.AccessibleName = componentResourceManager.GetString("cboVersion.RootElement.AccessibleName");
			this.cboVersion.RootElement.Alignment = (ContentAlignment)((int)componentResourceManager.GetObject("cboVersion.RootElement.Alignment"));
			this.cboVersion.RootElement.AngleTransform = (float)componentResourceManager.GetObject("cboVersion.RootElement.AngleTransform");
			this.cboVersion.RootElement.FlipText = (bool)componentResourceManager.GetObject("cboVersion.RootElement.FlipText");
			this.cboVersion.RootElement.Margin = (Padding)componentResourceManager.GetObject("cboVersion.RootElement.Margin");
			this.cboVersion.RootElement.MinSize = new Size(60, 20);
			this.cboVersion.RootElement.Text = componentResourceManager.GetString("cboVersion.RootElement.Text");
			this.cboVersion.RootElement.TextOrientation = (Orientation)((int)componentResourceManager.GetObject("cboVersion.RootElement.TextOrientation"));
			this.cboVersion.SelectedTextValue = null;
			this.cboVersion.SuspendSelectionEvents = false;
			this.cboVersion.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboVersion_SelectedIndexChanged);
			componentResourceManager.ApplyResources(this.cboBaudRate, "cboBaudRate");
			this.cboBaudRate.AutoCompleteDisplayMember = "Text";
			this.cboBaudRate.DisplayMember = "Text";
			this.cboBaudRate.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboBaudRate.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboBaudRate.Name = "cboBaudRate";
			this.cboBaudRate.RootElement.AccessibleDescription = componentResourceManager.GetString("cboBaudRate.RootElement.AccessibleDescription");
			this.cboBaudRate.RootElement.AccessibleName = componentResourceManager.GetString("cboBaudRate.RootElement.AccessibleName");
			this.cboBaudRate.RootElement.Alignment = (ContentAlignment)((int)componentResourceManager.GetObject("cboBaudRate.RootElement.Alignment"));
			this.cboBaudRate.RootElement.AngleTransform = (float)componentResourceManager.GetObject("cboBaudRate.RootElement.AngleTransform");
			this.cboBaudRate.RootElement.FlipText = (bool)componentResourceManager.GetObject("cboBaudRate.RootElement.FlipText");
			this.cboBaudRate.RootElement.Margin = (Padding)componentResourceManager.GetObject("cboBaudRate.RootElement.Margin");
			this.cboBaudRate.RootElement.MinSize = new Size(60, 20);
			this.cboBaudRate.RootElement.Text = componentResourceManager.GetString("cboBaudRate.RootElement.Text");
			this.cboBaudRate.RootElement.TextOrientation = (Orientation)((int)componentResourceManager.GetObject("cboBaudRate.RootElement.TextOrientation"));
			this.cboBaudRate.SelectedTextValue = null;
			this.cboBaudRate.SuspendSelectionEvents = false;
			this.cboBaudRate.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboBaudRate_SelectedIndexChanged);
			componentResourceManager.ApplyResources(this.cboExtensionCycles, "cboExtensionCycles");
			this.cboExtensionCycles.AutoCompleteDisplayMember = "Text";
			this.cboExtensionCycles.DisplayMember = "Text";
			this.cboExtensionCycles.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboExtensionCycles.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboExtensionCycles.Name = "cboExtensionCycles";
			this.cboExtensionCycles.RootElement.AccessibleDescription = componentResourceManager.GetString("cboExtensionCycles.RootElement.AccessibleDescription");
			this.cboExtensionCycles.RootElement.AccessibleName = componentResourceManager.GetString("cboExtensionCycles.RootElement.AccessibleName");
			this.cboExtensionCycles.RootElement.Alignment = (ContentAlignment)((int)componentResourceManager.GetObject("cboExtensionCycles.RootElement.Alignment"));
			this.cboExtensionCycles.RootElement.AngleTransform = (float)componentResourceManager.GetObject("cboExtensionCycles.RootElement.AngleTransform");
			this.cboExtensionCycles.RootElement.FlipText = (bool)componentResourceManager.GetObject("cboExtensionCycles.RootElement.FlipText");
			this.cboExtensionCycles.RootElement.Margin = (Padding)componentResourceManager.GetObject("cboExtensionCycles.RootElement.Margin");
			this.cboExtensionCycles.RootElement.MinSize = new Size(60, 20);
			this.cboExtensionCycles.RootElement.Text = componentResourceManager.GetString("cboExtensionCycles.RootElement.Text");
			this.cboExtensionCycles.RootElement.TextOrientation = (Orientation)((int)componentResourceManager.GetObject("cboExtensionCycles.RootElement.TextOrientation"));
			this.cboExtensionCycles.SelectedTextValue = null;
			this.cboExtensionCycles.SuspendSelectionEvents = false;
			this.cboExtensionCycles.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboExtensionCycles_SelectedIndexChanged);
			componentResourceManager.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblEnable, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 7, 1);
			this.tableLayoutPanel1.Controls.Add(this.chkEnable, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.cboBaudRate, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblVersion, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.cboVersion, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblBaudRate, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblExtCycles, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.cboExtensionCycles, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.lblStationNumber, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblNumberOfStations, 4, 2);
			this.tableLayoutPanel1.Controls.Add(this.numStationNumber, 5, 1);
			this.tableLayoutPanel1.Controls.Add(this.numNumberOfStations, 5, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			componentResourceManager.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.lbInputs, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.lblOutputWordsUnits, 2, 5);
			this.tableLayoutPanel2.Controls.Add(this.lblOutputWords, 1, 5);
			this.tableLayoutPanel2.Controls.Add(this.lblInputBits, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.lblOutputBits, 1, 4);
			this.tableLayoutPanel2.Controls.Add(this.lblOutputBitsUnits, 2, 4);
			this.tableLayoutPanel2.Controls.Add(this.lblInputBitsUnits, 2, 1);
			this.tableLayoutPanel2.Controls.Add(this.lblInputWords, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.lblInputWordsUnits, 2, 2);
			this.tableLayoutPanel2.Controls.Add(this.lblOutputs, 0, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel2, 4);
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.tableLayoutPanel1);
			base.Name = "CcLinkControl";
			((ISupportInitialize)this.lblVersion).EndInit();
			((ISupportInitialize)this.lblBaudRate).EndInit();
			((ISupportInitialize)this.lblStationNumber).EndInit();
			((ISupportInitialize)this.lbInputs).EndInit();
			((ISupportInitialize)this.lblOutputs).EndInit();
			((ISupportInitialize)this.numStationNumber).EndInit();
			((ISupportInitialize)this.lblInputBits).EndInit();
			((ISupportInitialize)this.lblInputWords).EndInit();
			((ISupportInitialize)this.errSourceAddress).EndInit();
			((ISupportInitialize)this.lblInputBitsUnits).EndInit();
			((ISupportInitialize)this.lblInputWordsUnits).EndInit();
			((ISupportInitialize)this.errDestinationAddress).EndInit();
			((ISupportInitialize)this.errIPAddress).EndInit();
			((ISupportInitialize)this.errPort).EndInit();
			((ISupportInitialize)this.numNumberOfStations).EndInit();
			((ISupportInitialize)this.lblNumberOfStations).EndInit();
			((ISupportInitialize)this.lblExtCycles).EndInit();
			((ISupportInitialize)this.lblOutputWordsUnits).EndInit();
			((ISupportInitialize)this.lblOutputBitsUnits).EndInit();
			((ISupportInitialize)this.lblOutputWords).EndInit();
			((ISupportInitialize)this.lblOutputBits).EndInit();
			((ISupportInitialize)this.lblEnable).EndInit();
			((ISupportInitialize)this.chkEnable).EndInit();
			((ISupportInitialize)this.cboVersion).EndInit();
			((ISupportInitialize)this.cboBaudRate).EndInit();
			((ISupportInitialize)this.cboExtensionCycles).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
