/*
 * Shows 14 discrete output lines as grid rows, each with a line number, a name box, an output-type
 * drop-down and a details button, above an I/O module display and a de-energize-while-offline
 * check box. User edits flow one way: each row handler turns the sender's Tag into a line index
 * and passes it to a DiscreteOutputController built over this control. The controller pushes state
 * back through the IDiscreteOutputView setters. Settings and InSight set here go to both the
 * controller and the module display, and mIgnoreLineNameChange stops names written from code from
 * coming back as edits.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using ErrorProvider = System.Windows.Forms.ErrorProvider;
using Resource = Cognex.InSight.Explorer.Resources.Resource;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Acts as the view the controller drives, and as a permission target so the IS.CFG right
    /// decides whether anything can be edited.
    /// </summary>
    internal class DiscreteOutputControl : UserControl, IDiscreteOutputView, IFenvavelPermissionBased
    {
        /// <summary>
        /// Owns errorProvider1, which InitializeComponent creates with it, so Dispose releases that
        /// provider.
        /// </summary>
        private IContainer components;
        private Cognex.InSight.Controls.UI.CheckBox chkDeEnergizeOutputsWhileOffline;
        private ErrorProvider errorProvider1;
        private SolmetorIoModuleDisplayControl ctrlIoModuleDisplay;
        private TableLayoutPanel tableLayoutPanel1;
        private ControlGridView gridDiscreteOutputs;

        /// <summary>
        /// Created over this control, so the controller's view calls land on the setters below.
        /// </summary>
        private readonly DiscreteOutputController mController;
        /// <summary>
        /// Set while the name box is set or cleared from code, so LineNameText_Changed does not send
        /// that text back to the controller as a user edit.
        /// </summary>
        private bool mIgnoreLineNameChange;
        /// <summary>
        /// All four arrays are indexed by output line, 0 to 13, and hold the controls the grid made
        /// for that row, so a view setter given an index outside that range throws
        /// IndexOutOfRangeException.
        /// </summary>
        private readonly Cognex.InSight.Controls.UI.Button[] DetailsButtonArray;
        private readonly Cognex.InSight.Controls.UI.TextBox[] LineNameTextBoxArray;
        private readonly Cognex.InSight.Controls.UI.DropDownList[] LineTypeComboBoxArray;
        private readonly Cognex.Controls.Label[] LineNumberLabelArray;

        /// <summary>
        /// Creates a new discrete output control object.
        /// </summary>
        public DiscreteOutputControl()
        {
            // Must run first, because it creates gridDiscreteOutputs and the other child controls
            // used below.
            InitializeComponent();
            mController = new DiscreteOutputController(this);

            // These run after InitializeComponent, so they replace its header height of 30,
            // Control back color and FixedSingle border; RowHeight stays at 30.
            gridDiscreteOutputs.ShowHeaderGradient = false;
            gridDiscreteOutputs.RowHeight = 30;
            gridDiscreteOutputs.HeaderHeight = 22;
            gridDiscreteOutputs.BackColor = Cognex.InSight.Controls.UI.Theme.ThemeManager.GetColorFor(Cognex.Controls.Theming.ThemeColorId.BackgroundColor);
            gridDiscreteOutputs.BorderStyle = BorderStyle.None;
            gridDiscreteOutputs.AddColumn("Line", "Line", ControlGridColumnType.Label);
            gridDiscreteOutputs.AddColumn("Name", "Name", ControlGridColumnType.TextBox);
            gridDiscreteOutputs.AddColumn("Type", "Type", ControlGridColumnType.ComboBox);
            gridDiscreteOutputs.AddColumn("Details", "Details", ControlGridColumnType.Button);

            gridDiscreteOutputs.SetColumnWidths(new int[] { 32, 180, 228, 60 });
            var strDetails = Resource.OutputControlDetailsButton;
            // Tab order runs across each row's four cells in turn: row 0 takes 0 to 3 and row 13
            // takes 52 to 55, so the module display gets 56 and the check box 57.
            int tabIndex = 0;    

            // Sized to the same 14 rows the loop below adds, one slot per output line.
            LineNumberLabelArray = new Cognex.Controls.Label[14];
            LineNameTextBoxArray = new Cognex.InSight.Controls.UI.TextBox[14];
            LineTypeComboBoxArray = new Cognex.InSight.Controls.UI.DropDownList[14];
            DetailsButtonArray = new Cognex.InSight.Controls.UI.Button[14];

            for (int i = 0; i < 14; i++)
            {
                //add a new gridview row
                gridDiscreteOutputs.AddRow();

                // setup the label
                LineNumberLabelArray[i] = (Cognex.Controls.Label)gridDiscreteOutputs["Line", i];
                // The visible number uses the current culture, while the control names below use
                // the invariant culture, so a name such as txtLineName3 is the same on every
                // machine.
                LineNumberLabelArray[i].Text = i.ToString(CultureInfo.CurrentCulture);
                LineNumberLabelArray[i].TextAlign = ContentAlignment.MiddleCenter;
                LineNumberLabelArray[i].Name = "lblLineNumber" + i.ToString(CultureInfo.InvariantCulture);
                LineNumberLabelArray[i].TabIndex = tabIndex++;

                // setup the textbox
                LineNameTextBoxArray[i] = (Cognex.InSight.Controls.UI.TextBox)gridDiscreteOutputs["Name", i];
                // All 14 name boxes share this one handler, which tells rows apart by the sender's
                // Tag.
                LineNameTextBoxArray[i].TextChanged += LineNameText_Changed;
                LineNameTextBoxArray[i].MaxLength = 15;
                LineNameTextBoxArray[i].Name = "txtLineName" + i.ToString(CultureInfo.InvariantCulture);
                LineNameTextBoxArray[i].TabIndex = tabIndex++;

                // setup the combobox
                LineTypeComboBoxArray[i] = (Cognex.InSight.Controls.UI.DropDownList)gridDiscreteOutputs["Type", i];
                // All drop-downs share one handler, so a change in any row reaches the controller
                // through the same path.
                LineTypeComboBoxArray[i].SelectedIndexChanged += LineType_SelectedIndexChanged;
                LineTypeComboBoxArray[i].Name = "cboLineType" + i.ToString(CultureInfo.InvariantCulture);
                LineTypeComboBoxArray[i].TabIndex = tabIndex++;

                // setup the details buttons
                DetailsButtonArray[i] = (Cognex.InSight.Controls.UI.Button)gridDiscreteOutputs["Details", i];
                DetailsButtonArray[i].Text = strDetails;
                // All buttons share one handler, which finds the line from the sender's Tag.
                DetailsButtonArray[i].Click += DetailsButton_Click;
                DetailsButtonArray[i].Name = "btnDetails" + i.ToString(CultureInfo.InvariantCulture);
                DetailsButtonArray[i].TabIndex = tabIndex++;
            }
            
            // setup the ctrlIoModuleDisplay
            ctrlIoModuleDisplay.TabIndex = tabIndex++;
            chkDeEnergizeOutputsWhileOffline.TabIndex = tabIndex++;
        }

        /// <summary>
        /// Disposes the components container only when called from Dispose() and not from a
        /// finalizer. The base call then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, applies their localized resources and places the grid,
        /// module display and check box in rows 0, 1 and 2 of tableLayoutPanel1. Layout and
        /// initialization are suspended until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(DiscreteOutputControl));
            chkDeEnergizeOutputsWhileOffline = new Cognex.InSight.Controls.UI.CheckBox();
            errorProvider1 = new ErrorProvider(components);
            ctrlIoModuleDisplay = new SolmetorIoModuleDisplayControl();
            tableLayoutPanel1 = new TableLayoutPanel();
            gridDiscreteOutputs = new ControlGridView();
            ((ISupportInitialize)chkDeEnergizeOutputsWhileOffline).BeginInit();
            ((ISupportInitialize)errorProvider1).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            // chkDeEnergizeOutputsWhileOffline
            resources.ApplyResources(chkDeEnergizeOutputsWhileOffline, "chkDeEnergizeOutputsWhileOffline");
            chkDeEnergizeOutputsWhileOffline.Name = "chkDeEnergizeOutputsWhileOffline";

            // errorProvider1
            errorProvider1.ContainerControl = this;

            // ctrlIoModuleDisplay
            resources.ApplyResources(ctrlIoModuleDisplay, "ctrlIoModuleDisplay");
            ctrlIoModuleDisplay.Name = "ctrlIoModuleDisplay";
            ctrlIoModuleDisplay.ConfigureModuleClicked += ctrlIoModuleDisplay_ConfigureModuleClicked;

            // tableLayoutPanel1
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(gridDiscreteOutputs, 0, 0);
            tableLayoutPanel1.Controls.Add(chkDeEnergizeOutputsWhileOffline, 0, 2);
            tableLayoutPanel1.Controls.Add(ctrlIoModuleDisplay, 0, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";

            // gridDiscreteOutputs
            gridDiscreteOutputs.BackColor = SystemColors.Control;
            gridDiscreteOutputs.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(gridDiscreteOutputs, "gridDiscreteOutputs");
            gridDiscreteOutputs.HeaderHeight = 30;
            gridDiscreteOutputs.Name = "gridDiscreteOutputs";
            gridDiscreteOutputs.RowHeight = 30;

            // DiscreteOutputControl
            Controls.Add(tableLayoutPanel1);
            Name = "DiscreteOutputControl";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize)chkDeEnergizeOutputsWhileOffline).EndInit();
            ((ISupportInitialize)errorProvider1).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Gets or sets the subject.
        /// </summary>
        ///
        /// <value>The subject.</value>
        public Sensor.SolmetorSettings Subject
        {
            get => mController.Settings;
            set
            {
                // The controller and the module display both receive the new settings, so the grid
                // and the module panel work from the same value.
                mController.Settings = value;
                ctrlIoModuleDisplay.Settings = value;
            }
        }

        /// <summary>
        /// Gets or sets the in sight.
        /// </summary>
        ///
        /// <value>The in sight.</value>
        public SolmetorInSight InSight
        {
            get => mController.InSight;
            set
            {
                mController.InSight = value;
                ctrlIoModuleDisplay.InSight = value;
                // Runs after the controller and module display have the new InSight, so
                // permissions are applied for that same connection.
                this.UpdatePermissionsFromInSight(value);
            }
        }

        /// <summary>
        /// Executes the 'ok' operation.
        /// </summary>
        public void OnOK()
        {
            // Only the controller does the commit work; this control adds nothing of its own.
            mController.OnOK();
        }

        #region Control Event Handlers
        private void DetailsButton_Click(object sender, EventArgs e)
        {
            mController.OnDetailsButtonClick((int)((Control)sender).Tag - 1);
        }

        private void LineNameText_Changed(object sender, EventArgs e)
        {
            // Names written by SetOutputLineName or ClearOutputLineName raise TextChanged with
            // this flag set, so only typed text reaches the controller.
            if (!mIgnoreLineNameChange)
            {
                mController.OnLineNameTextChanged((int)((Control)sender).Tag - 1, ((Control)sender).Text);
            }
        }

        private void LineType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var control = (Cognex.InSight.Controls.UI.DropDownList)sender;
            int index = (int)control.Tag - 1;
            // EngineeringUnit is what the controller gets when SelectedValue is null or is neither
            // an output type nor a display item.
            Sensor.SolmetorOutputType type = Sensor.SolmetorOutputType.EngineeringUnit;
            // SetValidOutputTypeItems stores the SolmetorOutputType as each item's value, so the first
            // branch is the usual case.
            if (control.SelectedValue is Sensor.SolmetorOutputType selectedType)
            {
                type = selectedType;
            }
            else if (control.SelectedValue is SolmetorOutputTypeDisplayItem item)
            {
                type = item.Type;
            }
            mController.OnLineOutputTypeChanged(index, type);
        }

        private void ctrlIoModuleDisplay_ConfigureModuleClicked(object sender, SolmetorIoConfigureModuleEventArgs e)
        {
            // A null Subject keeps the current settings. A non-null one goes through the Subject
            // setter, so the controller and the module display both take it.
            if (e.Subject != null)
            {
                Subject = e.Subject;
            }
        }
        #endregion

        #region IDiscreteIOControl members
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetIOModules(string[] modules)
        {
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetDetailsButtonEnable(int outputLineIndex, bool enable)
        {
            // Like the other per-line enable setters, this touches only the control in that row,
            // at index 0 to 13.
            DetailsButtonArray[outputLineIndex].Enabled = enable;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetLineNumberLabelEnable(int outputLineIndex, bool enable)
        {
            LineNumberLabelArray[outputLineIndex].Enabled = enable;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetNameTextboxEnable(int outputLineIndex, bool enable)
        {
            LineNameTextBoxArray[outputLineIndex].Enabled = enable;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetTypeComboBoxEnable(int outputLineIndex, bool enable)
        {
            LineTypeComboBoxArray[outputLineIndex].Enabled = enable;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetProgrammedComboBoxEnable(int outputLineIndex, bool enable)
        {
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetForcedComboBoxEnable(int outputLineIndex, bool enable)
        {
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetOutputLineName(int outputLineIndex, string name)
        {
            // The flag is raised before the write, and the finally block clears it even if setting
            // Text throws, so later typing is never silently ignored.
            mIgnoreLineNameChange = true;
            try
            {
                LineNameTextBoxArray[outputLineIndex].Text = name;
            }
            finally
            {
                mIgnoreLineNameChange = false;
            }
        }

        /// <summary>
        /// Clearing goes through mIgnoreLineNameChange so the controller sees no name change, as
        /// setting a name does.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearOutputLineName(int outputLineIndex)
        {
            mIgnoreLineNameChange = true;
            LineNameTextBoxArray[outputLineIndex].Text = "";
            mIgnoreLineNameChange = false;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetOutputLineSignalItem(int outputLineIndex, string signalName)
        {
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetOutputLineForceValue(int outputLineIndex, DiscreteIOForce value)
        {
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetOutputLineType(int outputLineIndex, Cognex.InSight.Sensor.SolmetorOutputType outputType)
        {
            // Matches against the SolmetorOutputType values that SetValidOutputTypeItems stores,
            // so that row's list must be loaded first. No flag guards this write, so any
            // SelectedIndexChanged it raises is forwarded to the controller by
            // LineType_SelectedIndexChanged.
            LineTypeComboBoxArray[outputLineIndex].SelectedValue = outputType;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetValidOutputTypeItems(int outputLineIndex, System.Collections.Generic.IEnumerable<SolmetorOutputTypeDisplayItem> items)
        {
            // The list is cleared and then refilled. Each entry shows the item text and carries
            // its SolmetorOutputType as the value.
            LineTypeComboBoxArray[outputLineIndex].Items.SafeClear();
            // Each display item becomes a RadListDataItem, with Text as the shown text and Type as
            // the value. A null items argument makes Select throw ArgumentNullException after the
            // list has already been cleared.
            LineTypeComboBoxArray[outputLineIndex].Items.AddRange(items.Select(i => new RadListDataItem(i.Text, i.Type)));
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearComboBoxOutputTypeLists(int outputLineIndex)
        {
            // Emptying Text as well as Items removes any text still shown, and Invalidate repaints
            // the empty drop-down.
            LineTypeComboBoxArray[outputLineIndex].Items.SafeClear();
            LineTypeComboBoxArray[outputLineIndex].Text = string.Empty;
            LineTypeComboBoxArray[outputLineIndex].Invalidate();
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetValidProgrammedItems(int outputLineIndex, System.Collections.Generic.IEnumerable<FormatElement> items)
        {
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearProgrammedComboBoxLists(int outputLineIndex)
        {
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetValidForceItems(int outputLineIndex, System.Collections.Generic.IEnumerable<DiscreteIOForceDisplayItem> items)
        {
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearForcedComboBoxLists(int outputLineIndex)
        {
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeEnergizeOutputsWhileOffline
        {
            // Reads and writes the check box directly, so its checked state is the only store for
            // this value.
            get => chkDeEnergizeOutputsWhileOffline.Checked;
            set => chkDeEnergizeOutputsWhileOffline.Checked = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeEnergizeOutputsWhileOfflineEnabled
        {
            // There is no getter. A later UpdatePermissions call overwrites the enabled state set
            // here.
            set => chkDeEnergizeOutputsWhileOffline.Enabled = value;
        }

        #pragma warning disable SA1300
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "for internal use")]
        void IDiscreteOutputView.BeginInit()
        {
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "for internal use")]
        void IDiscreteOutputView.EndInit()
        {
        }
        #pragma warning restore SA1300
        #endregion

        #region ICDSPermissionBase members
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // Editing depends only on the InSight user's IS.CFG modify permission, and
            // explorerUser is not used. Disabling the control also disables every row and the
            // module display.
            Enabled = inSightUser.HasModifyPermission("IS.CFG");
            // The check box is given the same enabled state, which replaces any earlier value from
            // DeEnergizeOutputsWhileOfflineEnabled.
            chkDeEnergizeOutputsWhileOffline.Enabled = Enabled;
        }
        #endregion ICDSPermissionBased members
    }
}
