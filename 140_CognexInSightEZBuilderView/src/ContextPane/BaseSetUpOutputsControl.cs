/*
 * A WinForms user control that shows fourteen discrete output lines as rows of a grid, with one
 * row per output line. Each row holds a line label, a name box, a signal-type list, a
 * programmed-signal list, a forced-value list and a Details button. User edits reach a
 * DiscreteOutputController through handlers that find the row from the control's
 * DiscreteOutputTag. The controller drives the view back through the public Set/Clear methods,
 * which mute a control's tag while they change it so the edits are not echoed back. Toggling
 * Active loads sensor settings, signals and the outputs snippet; turning it off commits the
 * settings, may write them to the sensor, and may record an undo entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Common;
using Cognex.Common.Localization;
using Cognex.Extensions;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Components;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.EZBuilderView.UserAccess;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// The Set Up Outputs Control for the SOLMETOR EZBuilderView.ContextPane.
    /// </summary>
    public class BaseSetUpOutputsControl : UserControl, IEasyBuilderStateControl, IDiscreteOutputView, IUndoIOChangesControl, IFenvavelPermissionBasedUsingEasyBuilder
    {
        #region Private Classes Definitions

        /// <summary>
        /// Each cell control in the grid carries its own instance of this tag. It lets a handler or
        /// view method map the control back to its output line, and it lets that one control's
        /// change events be muted.
        /// </summary>
        internal class DiscreteOutputTag
        {
            /// <summary>
            /// While this is true, every change handler for the control that carries this tag
            /// returns early. Programmatic changes to its items or selection are then not passed to
            /// the controller as user edits.
            /// </summary>
            public bool IgnoreChangeEvents { get; set; }

            public int LineIndex { get; private set; }

            public DiscreteOutputTag(int lineIndex)
            {
                LineIndex = lineIndex;
            }

            /// <summary>
            /// Returns null when the control's Tag is not a DiscreteOutputTag. Callers use the
            /// result without a null check, so every control they touch must have been tagged in
            /// InitializeGridStructure.
            /// </summary>
            public static DiscreteOutputTag From(Control control)
            {
                var x = control.Tag as DiscreteOutputTag;
                return x;
            }
        }

        #endregion

        /// <summary>
        /// Created in the constructor with this control as its view. The view methods below are
        /// what it calls to fill and enable the grid.
        /// </summary>
        private readonly DiscreteOutputController mController;
        /// <summary>
        /// Init sets this only while it turns Active off and on again. While it is true,
        /// deactivation does not write the controller's settings to the sensor.
        /// </summary>
        private bool mUndoInitInProgress;
        /// <summary>
        /// Raised by ClearOutputLineName around its text write, so txtName_TextChanged does not
        /// pass the emptied name to the controller.
        /// </summary>
        private bool mIgnoreLineNameChange;
        private EasyBuilderSignals mBooleanSignals;
        /// <summary>
        /// True between BeginInit and EndInit. While it is set, the Programmed handler does nothing
        /// and UpdateDirtyFlag leaves mDirty unchanged.
        /// </summary>
        private bool mInitializingGUI;
        private ISetUpInputsControl mSetUpInputsControl;
        /// <summary>
        /// Local value for DeEnergizeOutputsWhileOffline. It is used only when no ancestor control
        /// implements IDiscreteOutputView.
        /// </summary>
        private bool mDeEnergize;
        private EasyBuilderSystem mEasyBuilderSystem;
        private bool mActive;
        /// <summary>
        /// Set by snippet Changed events and cleared on activation. Together with the undo record's
        /// SettingsChanged, it decides whether deactivation adds an undo entry.
        /// </summary>
        private bool mDirty;
        private UndoIOChanges mUndo;
        private EasyBuilderTool mSelectedTool;
        private bool mSelectedToolGraphicsOnly;
        private bool mShowImmediateFeedback;
        private System.ComponentModel.IContainer components;
        private ControlGridView gridOutputs;
        private RadObjectList mRadObjectList;
        /// <summary>
        /// Recomputed on activation from the sensor's SoftOnline flag. It gates both creating the
        /// undo record and writing settings back on deactivation.
        /// </summary>
        private bool mIsOffline = true;
        /// <summary>
        /// For each I/O module, holds one format string per grid row, fourteen in all, used to
        /// build the Line column label. BuildIdTable rebuilds it every time Subject is set.
        /// </summary>
        private readonly Dictionary<SolmetorIOModule, string[]> mIdTable = new Dictionary<SolmetorIOModule, string[]>();
        private bool mHasPermissions = true;
        /// <summary>
        /// When false, deactivation skips OnOK, the settings write to the sensor and undo
        /// registration, but still runs the cleanup.
        /// </summary>
        private bool mCommit = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseSetUpOutputsControl"/> class.
        /// </summary>
        public BaseSetUpOutputsControl()
        {
            // InitializeComponent must run first, because it creates gridOutputs, which
            // InitializeGridStructure fills.
            InitializeComponent();
            mController = new DiscreteOutputController(this, false);
            InitializeGridStructure();
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the <see cref="BaseSetUpOutputsControl"/> 
        /// is reclaimed by garbage collection.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged 
        /// resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Passing null as the new system removes the permission-update registration made
                // for the current system in the EZSystem setter.
                this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, null);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows are grouped by the hidden ToolName column and sorted by Key, and Key is both shown
        /// and used as the value. The empty BindingList&lt;FormatElement&gt; assigned here is later
        /// cast back and refilled in place by SetValidProgrammedItems and
        /// ClearProgrammedComboBoxLists, so the data source must keep this type.
        /// </summary>
        private void InitializeMultiColumnDropDown(MultiColumnDropDownList dropDown)
        {

            dropDown.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
            dropDown.DropDownStyle = RadDropDownStyle.DropDownList;
            dropDown.MultiColumnComboBoxElement.DropDownWidth = 420;


            dropDown.EditorControl.AllowAddNewRow = false;
            dropDown.EditorControl.AllowRowReorder = false;
            dropDown.EditorControl.AllowRowResize = false;
            dropDown.EditorControl.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            dropDown.EditorControl.EnableGrouping = true;
            dropDown.EditorControl.ShowGroupedColumns = false;
            dropDown.EditorControl.ShowGroupPanel = false;
            dropDown.EditorControl.ShowRowHeaderColumn = false;
            dropDown.EditorControl.ShowColumnHeaders = false;
            dropDown.EditorControl.MasterTemplate.SelectLastAddedRow = false;
            dropDown.EditorControl.AutoGenerateColumns = false;
            dropDown.EditorControl.Columns.Add(new GridViewTextBoxColumn("ToolName") { IsVisible = false });
            dropDown.EditorControl.Columns.Add(new GridViewTextBoxColumn("Key"));
            dropDown.EditorControl.Columns.Add(new GridViewTextBoxColumn("Name"));
            dropDown.EditorControl.SortDescriptors.Add("Key", System.ComponentModel.ListSortDirection.Ascending);
            dropDown.EditorControl.GroupDescriptors.Add("ToolName", System.ComponentModel.ListSortDirection.Ascending);
            dropDown.EditorControl.BindingContext = new BindingContext();
            dropDown.DataSource = new BindingList<FormatElement>();
            dropDown.DisplayMember = "Key";
            dropDown.ValueMember = "Key";
        }

        /// <summary>
        /// Builds six columns and fourteen rows. The row index is also the output line index passed
        /// to the controller, so the row count must match the fourteen entries per module in
        /// mIdTable.
        /// </summary>
        private void InitializeGridStructure()
        {
            int rowIndex = 0;

            gridOutputs.AddColumn(String.Empty, "Line", ControlGridColumnType.ReadOnly);
            gridOutputs.AddColumn(EZBuilderView.Resources.EZBuilderView.NameCaption, "Name", ControlGridColumnType.StringEditor);
            gridOutputs.AddColumn(EZBuilderView.Resources.EZBuilderView.SignalTypeCaption, "LineType", ControlGridColumnType.ComboBox);
            gridOutputs.AddColumn(EZBuilderView.Resources.EZBuilderView.JobResultCaption, "Programmed", ControlGridColumnType.Special1);
            gridOutputs.AddColumn(EZBuilderView.Resources.EZBuilderView.ForceOutputCaption, "Forced", ControlGridColumnType.ComboBox);
            gridOutputs.AddColumn(String.Empty, "Details", ControlGridColumnType.Command);

            // Resize and set extra width for headers as needed.
            int[] minWidths = { 80, 104, 176, 190, 90 };

            // Each of the first five columns takes the larger of its minimum width and its
            // measured header width plus 6. For example, a header measuring 120 in column 2 keeps
            // 176, while one measuring 200 gives 206.
            for (rowIndex = 0; rowIndex < minWidths.Length; rowIndex++)
            {
                var column = gridOutputs.Columns[rowIndex];
                var headerText = column.Header;
                var size = TextRenderer.MeasureText(headerText, Font);
                column.Width = Math.Max(minWidths[rowIndex], size.Width + 6);
            }

            var detailsText = Resource.OutputControlDetailsButton;
            var detailsSize = TextRenderer.MeasureText(detailsText, Font);
            // The Details column has an empty header, so it is sized from the button caption
            // instead, with 80 as the minimum.
            gridOutputs.Columns[5].Width = Math.Max(80, detailsSize.Width + 6);

            // Every cell control in a row gets its own tag holding the row index. The Line label
            // shows the bare row number only until SetOutputLineName formats it from mIdTable.
            for (rowIndex = 0; rowIndex < 14; rowIndex++)
            {
                gridOutputs.AddRow();

                // Line Number
                Control lineNumber = gridOutputs[0, rowIndex];
                lineNumber.Anchor = AnchorStyles.None;
                lineNumber.AutoSize = true;
                lineNumber.Text = rowIndex.ToString(CultureInfo.CurrentCulture);
                lineNumber.Tag = new DiscreteOutputTag(rowIndex);

                // Line Name
                RadTextBox nameControl = (RadTextBox)gridOutputs[1, rowIndex];
                // Output line names are limited to 15 characters.
                nameControl.MaxLength = 15;
                nameControl.TextChanged += txtName_TextChanged;
                nameControl.Tag = new DiscreteOutputTag(rowIndex);

                // Line Type
                RadDropDownList typeControl = (RadDropDownList)gridOutputs[2, rowIndex];
                typeControl.SelectedIndexChanged += new PositionChangedEventHandler(this.cboLineType_SelectedIndexChanged);
                typeControl.Tag = new DiscreteOutputTag(rowIndex);

                // Programmed 
                MultiColumnDropDownList programmedControl = (MultiColumnDropDownList)gridOutputs[3, rowIndex];
                programmedControl.Tag = new DiscreteOutputTag(rowIndex);
                InitializeMultiColumnDropDown(programmedControl);
                programmedControl.SelectedIndexChanged += new EventHandler(mcboProgrammed_SelectedIndexChanged);

                // Forced
                RadDropDownList forcedControl = (RadDropDownList)gridOutputs[4, rowIndex];
                forcedControl.SelectedIndexChanged += new PositionChangedEventHandler(this.cboForced_SelectedIndexChanged);
                forcedControl.Tag = new DiscreteOutputTag(rowIndex);

                // Details
                RadButton detailsControl = (RadButton)gridOutputs[5, rowIndex];
                detailsControl.Click += new EventHandler(btnDetails_Click);
                detailsControl.Text = detailsText;
                detailsControl.Tag = new DiscreteOutputTag(rowIndex);
            }
        }

        /// <summary>
        /// direct is true when the bit with value 4 is set in LocalIOSettings.OutputMask, and dual
        /// is true when LedCount is 4. With null settings both are false. Every module first gets
        /// the default layout, then the Driver and ButtonFlash rows are overwritten, and
        /// 2000-series subtypes change some rows again.
        /// </summary>
        private void BuildIdTable(SolmetorSettings settings)
        {
            bool direct = settings != null && (settings.LocalIOSettings.OutputMask & 4) != 0;
            bool dual = settings != null && settings.LedCount == 4;

            mIdTable.Clear();

            foreach (SolmetorIOModule module in Enums<SolmetorIOModule>.Values)
            {
                // Default layout: rows 0–7 show a plain number, and rows 8–9 show "Direct". Rows
                // 10–11 show Direct or LED depending on direct, and rows 12–13 show LED or a plain
                // number. With direct false, for example, row 10 formats as "LED 10".
                mIdTable[module] = new[] { "{0}", "{0}", "{0}", "{0}", "{0}", "{0}", "{0}",
                    "{0}", "Direct {0}", "Direct {0}", direct ? "Direct {0}" : "LED {0}", direct ? "Direct {0}" : "LED {0}",
                    direct ? "LED {0}" : "{0}", direct ? "LED {0}" : "{0}" };
            }

            // dr is the array stored in the dictionary, so assigning its elements changes the
            // table in place without storing it again.
            var dr = mIdTable[SolmetorIOModule.Driver];
            dr[0] = "Direct {0}";
            dr[1] = "Direct {0}";
            dr[2] = direct ? "Direct {0}" : "{0}";
            dr[3] = direct ? "Direct {0}" : "{0}";
            dr[4] = "{0}";
            dr[5] = "{0}";
            dr[6] = "{0}";
            dr[7] = "{0}";
            dr[8] = "LED {0}";
            dr[9] = "LED {0}";
            dr[10] = "{0}";
            dr[11] = "{0}";
            dr[12] = "{0}";
            dr[13] = "{0}";

            // The entry keyed by module value -1 is filled with the bare placeholder for every
            // row.
            mIdTable[(SolmetorIOModule)(-1)].Fill("{0}");

            var bf = mIdTable[SolmetorIOModule.ButtonFlash];
            bf[0] = "Direct {0}";
            bf[1] = "Direct {0}";
            bf[2] = direct ? "Direct {0}" : "{0}";
            bf[3] = direct ? "Direct {0}" : "{0}";
            bf[4] = "LED {0}";
            bf[5] = "LED {0}";
            // ButtonFlash rows 6 and 7 are LED only when direct and dual are both true.
            bf[6] = direct && dual ? "LED {0}" : "{0}";
            bf[7] = direct && dual ? "LED {0}" : "{0}";
            bf[8] = "{0}";
            bf[9] = "{0}";
            bf[10] = "{0}";
            bf[11] = "{0}";
            bf[12] = "{0}";
            bf[13] = "{0}";

            // For 2000-series subtypes, ButtonFlash rows 4–6 get fixed texts with no placeholder,
            // so the later string.Format leaves them as they are. Rows 7–13 become the row number
            // minus one, also with no placeholder: row 7 shows "6" and row 13 shows "12". Driver
            // rows 2–3 go back to plain numbers, and row 10 becomes "LED 10".
            if (settings != null && settings.SystemSubtype.IsBasedOn2000Series())
            {
                bf[4] = "LED 4 (Green)";
                bf[5] = "LED 4 (Red)";
                bf[6] = "LED 5";
                for (int i = 7; i < bf.Length; i++) bf[i] = string.Format("{0}", i - 1);

                dr[2] = "{0}";
                dr[3] = "{0}";
                dr[10] = "LED {0}";
            }
        }

        /// <summary>
        /// Gets or sets the subject of the set up outputs control.
        /// </summary>
        /// <value>The subject of the set up outputs control.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorSettings Subject
        {
            get { return mController.Settings; }

            set
            {
                // The label table is rebuilt before the controller receives the settings, so
                // labels formatted from then on use the new module layout. A null value rebuilds
                // it with direct and dual false.
                BuildIdTable(value);
                mController.Settings = value;
            }
        }

        internal ISetUpInputsControl SetupInputsControlObject
        {
            get { return mSetUpInputsControl; }

            set { mSetUpInputsControl = value; }
        }

        /// <summary>
        /// Passes a user-edited name to the controller. It is skipped while ClearOutputLineName is
        /// writing or while the row's tag is muted.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (mIgnoreLineNameChange)
            {
                return;
            }

            var control = sender as RadTextBox;
            var tag = DiscreteOutputTag.From(control);

            if (tag.IgnoreChangeEvents) return;

            mController.OnLineNameTextChanged(tag.LineIndex, control.Text);
        }

        private void cboLineType_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            var control = sender as RadDropDownList;
            var tag = DiscreteOutputTag.From(control);

            if (tag.IgnoreChangeEvents) return;

            // SelectedValue is null when nothing is selected, and GetValueOrDefault then passes
            // the default SolmetorOutputType value.
            var value = control.SelectedValue as SolmetorOutputType?;
            mController.OnLineOutputTypeChanged(tag.LineIndex, value.GetValueOrDefault());
        }

        private void mcboProgrammed_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The init flag is checked before the tag, so nothing is passed on during
            // BeginInit/EndInit, whatever the tag's state.
            if (mInitializingGUI)
            {
                return;
            }

            var control = sender as MultiColumnDropDownList;
            var tag = DiscreteOutputTag.From(control);

            if (tag.IgnoreChangeEvents) return;

            string value = control.SelectedValue as string;

            // A null or non-string selection is not passed on, so emptying the list does not reset
            // the controller's signal for the line.
            if (value != null)
            {
                mController.OnUserDefinedSignalChanged(tag.LineIndex, value);
            }
        }

        private void cboForced_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            var control = sender as RadDropDownList;
            var tag = DiscreteOutputTag.From(control);

            if (tag.IgnoreChangeEvents) return;

            // With no selection, the default DiscreteIOForce value is passed, the same as for the
            // line type.
            var value = control.SelectedValue as DiscreteIOForce?;
            mController.SetForceOutputInSnippet(tag.LineIndex, value.GetValueOrDefault());
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            var control = sender as RadButton;
            var tag = DiscreteOutputTag.From(control);

            if (tag.IgnoreChangeEvents) return;

            mController.OnDetailsButtonClick(tag.LineIndex);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetDetailsButtonEnable(int outputLineIndex, bool enable)
        {
            // Cells are addressed by the column names given in InitializeGridStructure and by a
            // row index from 0 to 13.
            var control = (RadButton)gridOutputs["Details", outputLineIndex];
            control.Enabled = enable;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetLineNumberLabelEnable(int outputLineIndex, bool enable)
        {
            gridOutputs["Line", outputLineIndex].Enabled = enable;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetNameTextboxEnable(int outputLineIndex, bool enable)
        {
            gridOutputs["Name", outputLineIndex].Enabled = enable;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetTypeComboBoxEnable(int outputLineIndex, bool enable)
        {
            gridOutputs["LineType", outputLineIndex].Enabled = enable;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetProgrammedComboBoxEnable(int outputLineIndex, bool enable)
        {
            gridOutputs["Programmed", outputLineIndex].Enabled = enable;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetForcedComboBoxEnable(int outputLineIndex, bool enable)
        {
            gridOutputs["Forced", outputLineIndex].Enabled = enable;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetOutputLineName(int outputLineIndex, string name)
        {
            // Subject must not be null here. Example: with the Driver module and row 0, the format
            // "Direct {0}" gives "Direct 0".
            var settings = Subject;
            var labelIdFormat = mIdTable[settings.ActiveIOModule][outputLineIndex];

            gridOutputs["Line", outputLineIndex].Text = string.Format(labelIdFormat, outputLineIndex);
            gridOutputs["Name", outputLineIndex].Text = name;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearOutputLineName(int outputLineIndex)
        {
            // The flag stays raised only for this write, so the text-change handler ignores the
            // emptied name.
            mIgnoreLineNameChange = true;
            this.SetOutputLineName(outputLineIndex, String.Empty);
            mIgnoreLineNameChange = false;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetOutputLineSignalItem(int outputLineIndex, string signalName)
        {
            var control = gridOutputs["Programmed", outputLineIndex] as MultiColumnDropDownList;
            var tag = DiscreteOutputTag.From(control);

            // The tag is not muted here, so a real selection change goes through
            // mcboProgrammed_SelectedIndexChanged to the controller, unless mInitializingGUI is
            // set.
            control.SelectedValue = signalName;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetOutputLineForceValue(int outputLineIndex, DiscreteIOForce value)
        {
            var control = gridOutputs["Forced", outputLineIndex] as RadDropDownList;
            var tag = DiscreteOutputTag.From(control);

            control.SelectedValue = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetOutputLineType(int outputLineIndex, SolmetorOutputType outputType)
        {
            var control = gridOutputs["LineType", outputLineIndex] as RadDropDownList;
            var tag = DiscreteOutputTag.From(control);

            // The assignment happens while the tag is unmuted, so a selection change raised by it
            // is passed on by cboLineType_SelectedIndexChanged.
            control.SelectedValue = outputType;

            // The controller is then called directly, with the tag muted, using the value read
            // back from the list. If outputType is not among the items, that value is null and the
            // default type is passed.
            tag.IgnoreChangeEvents = true;
            var value = control.SelectedValue as SolmetorOutputType?;
            mController.OnLineOutputTypeChanged(tag.LineIndex, value.GetValueOrDefault());
            tag.IgnoreChangeEvents = false;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetValidOutputTypeItems(int outputLineIndex, IEnumerable<SolmetorOutputTypeDisplayItem> items)
        {
            var control = gridOutputs["LineType", outputLineIndex] as RadDropDownList;
            var tag = DiscreteOutputTag.From(control);

            // The items are replaced with the tag muted, so selection events caused by clearing
            // and refilling do not reach the controller. Each item shows Text and carries Type as
            // the value that the handler reads back.
            tag.IgnoreChangeEvents = true;
            control.Items.Clear();
            control.Items.AddRange(items.Select(t => new RadListDataItem(t.Text, t.Type)));
            tag.IgnoreChangeEvents = false;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearComboBoxOutputTypeLists(int outputLineIndex)
        {
            var control = gridOutputs["LineType", outputLineIndex] as RadDropDownList;
            var tag = DiscreteOutputTag.From(control);

            tag.IgnoreChangeEvents = true;
            control.Items.Clear();
            control.Text = "";
            tag.IgnoreChangeEvents = false;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetValidProgrammedItems(int outputLineIndex, IEnumerable<FormatElement> elements)
        {
            var control = gridOutputs["Programmed", outputLineIndex] as MultiColumnDropDownList;
            var tag = DiscreteOutputTag.From(control);

            tag.IgnoreChangeEvents = true;
            // The bound list is emptied and refilled in place, so the drop-down stays bound to the
            // same BindingList that InitializeMultiColumnDropDown created.
            var bindingList = control.DataSource as BindingList<FormatElement>;
            bindingList.Clear();
            bindingList.AddRange(elements);
            tag.IgnoreChangeEvents = false;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetValidForceItems(int outputLineIndex, IEnumerable<DiscreteIOForceDisplayItem> items)
        {
            var control = gridOutputs["Forced", outputLineIndex] as RadDropDownList;
            var tag = DiscreteOutputTag.From(control);

            tag.IgnoreChangeEvents = true;
            // The current forced value is read before the items are replaced and selected again
            // afterwards. When nothing was selected, the default DiscreteIOForce value is selected
            // instead.
            var value = control.SelectedValue as DiscreteIOForce?;

            tag.IgnoreChangeEvents = true;
            control.Items.Clear();
            control.Items.AddRange(items.Select(i => new RadListDataItem(i.Text, i.Type)));
            control.SelectedValue = value.GetValueOrDefault();
            tag.IgnoreChangeEvents = false;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearProgrammedComboBoxLists(int outputLineIndex)
        {
            var control = gridOutputs["Programmed", outputLineIndex] as MultiColumnDropDownList;
            var tag = DiscreteOutputTag.From(control);

            tag.IgnoreChangeEvents = true;
            // The selection is cleared before the bound list is emptied, with the tag muted
            // throughout so no change reaches the controller.
            control.SelectedItem = null;
            var bindingList = control.DataSource as BindingList<FormatElement>;
            bindingList.Clear();
            control.Text = "";
            tag.IgnoreChangeEvents = false;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearForcedComboBoxLists(int outputLineIndex)
        {
            var control = gridOutputs["Forced", outputLineIndex] as RadDropDownList;
            var tag = DiscreteOutputTag.From(control);

            tag.IgnoreChangeEvents = true;
            control.Items.Clear();
            control.Text = "";
            tag.IgnoreChangeEvents = false;
        }

        /// <summary>
        /// The getter returns the value of the nearest ancestor that implements
        /// IDiscreteOutputView, falling back to mDeEnergize only when there is none. The setter
        /// stores the value locally and also pushes it to that ancestor.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeEnergizeOutputsWhileOffline
        {
            get
            {
                var result = mDeEnergize;

                Control ctrl = this;
                IDiscreteOutputView dioc = null;
                // Walks up the Parent chain and stops at the first match, or at null once the top
                // of the control tree is passed.
                while (ctrl != null && dioc == null)
                {
                    ctrl = ctrl.Parent;
                    dioc = ctrl as IDiscreteOutputView;
                }

                if (dioc != null)
                {
                    result = dioc.DeEnergizeOutputsWhileOffline;
                }

                return result;
            }

            set
            {
                mDeEnergize = value;

                Control ctrl = this;
                IDiscreteOutputView dioc = null;
                while (ctrl != null && dioc == null)
                {
                    ctrl = ctrl.Parent;
                    dioc = ctrl as IDiscreteOutputView;
                }

                if (dioc != null)
                {
                    dioc.DeEnergizeOutputsWhileOffline = mDeEnergize;
                }
            }
        }

        /// <summary>
        /// The value is accepted and discarded.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeEnergizeOutputsWhileOfflineEnabled { set { } } // No Op

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void BeginInit()
        {
            mInitializingGUI = true;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void EndInit()
        {
            mInitializingGUI = false;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderSystem EZSystem
        {
            get
            {
                return mEasyBuilderSystem;
            }

            set
            {
                this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, value);
                mEasyBuilderSystem = value;
                mController.EZSystem = mEasyBuilderSystem;
            }
        }

        /// <summary>
        /// Sets the Suppressed flag of six settings-dialog menu items on the display's Edit object.
        /// It does nothing when the system, its display or the Edit object is null.
        /// </summary>
        private void SuppressSettingsDialogMenuItems(bool suppress)
        {
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.Display != null && mEasyBuilderSystem.Display.Edit != null)
            {
                mEasyBuilderSystem.Display.Edit.EditFtpSettings.Suppressed = suppress;
                mEasyBuilderSystem.Display.Edit.EditNetworkSettings.Suppressed = suppress;
                mEasyBuilderSystem.Display.Edit.EditDateTimeSettings.Suppressed = suppress;
                mEasyBuilderSystem.Display.Edit.EditImageSettings.Suppressed = suppress;
                mEasyBuilderSystem.Display.Edit.EditActiveCellsLimit.Suppressed = suppress;
                mEasyBuilderSystem.Display.Edit.EditHostTableSettings.Suppressed = suppress;
            }
        }

        /// <summary>
        /// Update the <see cref="BaseSetUpOutputsControl"/>'s dirty flag
        /// </summary>
        /// <param name="dirty">If the settings have changed since this tool became active</param>
        internal void UpdateDirtyFlag(bool dirty)
        {
            // Changes during BeginInit/EndInit do not touch the flag, so filling the view from
            // code does not mark the settings dirty.
            if (!mInitializingGUI)
            {
                mDirty = dirty;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Active
        {
            get
            {
                return mActive;
            }

            set
            {
                // Only a real change of state acts; setting the same value again does nothing.
                if (mActive != value)
                {
                    mActive = value;

                    if (mActive)
                    {
                        // Activation clears the dirty flag and enables the control. When an
                        // InSight is present, it also reads the offline state, prepares or drops
                        // the undo record, and suppresses the settings menus. After that it feeds
                        // the controller its InSight, signals, snippet and settings, in that
                        // order.
                        this.UpdateDirtyFlag(false);
                        this.Enabled = true;

                        if (mEasyBuilderSystem.InSight != null)
                        {
                            mIsOffline = !mEasyBuilderSystem.InSight.SoftOnline;

                            // An undo record is only started when the sensor is offline and not
                            // node-locked; otherwise mUndo is cleared.
                            if (mIsOffline && !mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked)
                            {
                                mUndo = new UndoIOChanges(mEasyBuilderSystem.InSight, this);
                            }
                            else
                            {
                                mUndo = null;
                            }

                            SuppressSettingsDialogMenuItems(true);
                            mController.InSight = mEasyBuilderSystem.InSight;
                            mBooleanSignals = mEasyBuilderSystem.GetBooleanSignals();
                            // The undefined-signal entry, located at SolmetorCellLocation.Invalid,
                            // is added to the boolean signals before they are handed to the
                            // controller and InitializeProgrammedData runs.
                            mBooleanSignals.Add(EZBuilderView.Resources.EZBuilderView.SetupOutputsSignalUndefined, SolmetorCellLocation.Invalid, true);
                            mController.BooleanSignals = mBooleanSignals;
                            mController.InitializeProgrammedData();
                            Snippet = mEasyBuilderSystem.DiscreteOutputs;

                            // Any of these three sensor errors leaves the control disabled while
                            // Active stays true.
                            try
                            {
                                Subject = mEasyBuilderSystem.InSight.Sensor.GetSettings();
                            }
                            catch (SolmetorNotConnectedException)
                            {
                                Enabled = false;
                            }
                            catch (SolmetorInSightLockedException)
                            {
                                Enabled = false;
                            }
                            catch (SolmetorNetworkException)
                            {
                                Enabled = false;
                            }
                        }
                    }
                    else
                    {
                        // The snippet is unhooked first, so changes made while committing do not
                        // set mDirty through its Changed event.
                        Snippet = null;

                        if (Commit && mController.Settings != null)
                        {
                            try
                            {
                                mController.OnOK();

                                // Settings are written to the sensor only when it was offline at
                                // activation, when this is not Init's re-activation, and when the
                                // system, InSight and sensor all exist.
                                if (mIsOffline && !mUndoInitInProgress &&
                                    mEasyBuilderSystem != null &&
                                    mEasyBuilderSystem.InSight != null &&
                                    mEasyBuilderSystem.InSight.Sensor != null)
                                {
                                    var curSettings = mEasyBuilderSystem.InSight.Sensor.GetSettings();

                                    if (curSettings != null)
                                    {
                                        // Serial port 1 settings are copied from the sensor's
                                        // current settings into the controller's settings, so the
                                        // write keeps the sensor's present serial port 1 values.
                                        mController.Settings.SetSerialPort1Settings(curSettings.SerialPort1Settings);
                                        mEasyBuilderSystem.InSight.Sensor.SetSettings(mController.Settings);
                                    }
                                }
                            }
                            catch (SolmetorCommunicationException)
                            {
                                // Settings not saved to sensor.
                            }
                            catch (ArgumentNullException)
                            {
                                // Undo not registered.
                            }

                            // The undo state is saved, then registered with the InSight's undo
                            // handler only if the snippet changed or the undo record reports
                            // changed settings. mUndo is null when the sensor was online or
                            // node-locked, and during Init.
                            if (mEasyBuilderSystem.InSight != null && mUndo != null)
                            {
                                try
                                {
                                    mUndo.SaveState();

                                    if (mDirty || mUndo.SettingsChanged)
                                    {
                                        mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.AddUndo(mUndo);
                                    }
                                }
                                catch (SolmetorCommunicationException)
                                {
                                    // Fail Silently
                                }
                            }
                        }

                        // This cleanup runs whether or not Commit is set. Setting Subject to null
                        // also rebuilds mIdTable with null settings.
                        mController.InSight = null;
                        Subject = null;
                        SuppressSettingsDialogMenuItems(false);
                    }
                }
            }
        }

        /// <summary>
        /// The setter moves the Changed subscription from the old snippet to the new one, so only
        /// the current snippet can mark the control dirty.
        /// </summary>
        private DiscreteOutputsSnippet Snippet
        {
            get
            {
                return mController.DiscreteOutputs;
            }

            set
            {
                if (mController.DiscreteOutputs != null)
                {
                    mController.DiscreteOutputs.Changed -= new EventHandler(this.mDiscreteOutputSnippet_Changed);
                }

                mController.DiscreteOutputs = value;

                if (mController.DiscreteOutputs != null)
                {
                    mController.DiscreteOutputs.Changed += new EventHandler(this.mDiscreteOutputSnippet_Changed);
                }
            }
        }

        private void mDiscreteOutputSnippet_Changed(object sender, EventArgs e)
        {
            this.UpdateDirtyFlag(true);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Commit
        {
            get { return mCommit; }

            set { mCommit = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderTool SelectedTool
        {
            get { return mSelectedTool; }

            set { mSelectedTool = value; }
        }

        public event EventHandler SelectedToolChanged;

        private void FireSelectedToolChanged()
        {
            if (SelectedToolChanged != null)
            {
                SelectedToolChanged(this, EventArgs.Empty);
            }
        }

        public bool ResultsEnabled
        {
            get { return true; }
        }

        public event EasyBuilderModeChange ModeChanged;

        /// <summary>
        /// Raises ModeChanged with the given mode only when there are subscribers.
        /// </summary>
        public void FireModeChanged(EasyBuilderMode mode)
        {
            if (ModeChanged != null)
            {
                ModeChanged(this, mode);
            }
        }

        /// <summary>
        /// Help topic returned until a caller sets another one.
        /// </summary>
        private string mDynamicHelpTopic = "Outputs_Home.htm";

        [Browsable(false)]
        public string DynamicHelpTopic
        {
            get
            {
                return mDynamicHelpTopic;
            }

            set
            {
                mDynamicHelpTopic = value;
            }
        }

        /// <summary>
        /// Placeholder member: the getter always returns null and the setter ignores its value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cognex.Explorer.ISolmetorExplorer Explorer
        {
            get { return null; }

            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FilmstripControl FilmstripControl
        {
            get { return null; }

            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorAction EditToolAction
        {
            get { return null; }

            set { }
        }

        /// <summary>
        /// Handlers are discarded, so subscribers never receive this event.
        /// </summary>
        public event EventHandler ToolChanged
        {
            add { }
            remove { }
        }

        public bool SelectedToolGraphicsOnly
        {
            get { return mSelectedToolGraphicsOnly; }

            set { mSelectedToolGraphicsOnly = value; }
        }

        public bool ShowImmediateFeedback
        {
            get { return mShowImmediateFeedback; }

            set { mShowImmediateFeedback = value; }
        }

        /// <summary>
        /// When active, the view is reloaded by turning Active off and on. mUndoInitInProgress
        /// blocks the settings write to the sensor, and clearing mUndo blocks undo registration,
        /// although OnOK still runs when Commit is true. When inactive, the call is passed to the
        /// inputs control if that control is active.
        /// </summary>
        public void Init()
        {
            if (this.Active)
            {
                mUndoInitInProgress = true;
                mUndo = null;
                this.Active = false;
                this.Active = true;
                mUndoInitInProgress = false;
            }
            else if (mSetUpInputsControl != null && mSetUpInputsControl.Active)
            {
                mSetUpInputsControl.Init();
            }
        }
        
        /// <summary>
        /// Maintains visibility mode regardless of inherited state.
        /// </summary>
        bool IEasyBuilderStateControl.Visible
        {
            get { return base.Visible; }

            set { base.Visible = value; }
        }

        /// <summary>
        /// Maintains enabled mode regardless of inherited state.
        /// </summary>
        bool IEasyBuilderStateControl.Enabled
        {
            get { return base.Enabled; }

            set { base.Enabled = value; }
        }

        /// <summary>
        /// The grid is enabled only when the InSight user has modify permission for "IS.CFG".
        /// explorerUser is not read.
        /// </summary>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            mHasPermissions = inSightUser.HasModifyPermission("IS.CFG");
            gridOutputs.Enabled = mHasPermissions;
        }
       
        /// <summary>
        /// The sender is passed on as an EasyBuilderSystem, which is null when the sender is of
        /// another type.
        /// </summary>
        void IFenvavelPermissionBasedUsingEasyBuilder.UpdatePermissionsOnInsightChange(object sender, EventArgs notUsed)
        {
            this.UpdatePermissionFromEasyBuilderSystem(sender as EasyBuilderSystem);
        }

        /// <summary>
        /// Creates the grid and the object list, applies localized resources to the grid and this
        /// control, and adds the grid to the control. The constructor calls it before anything else
        /// touches gridOutputs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseSetUpOutputsControl));
            this.gridOutputs = new ControlGridView();
            this.mRadObjectList = new RadObjectList(this.components);
            this.SuspendLayout();
            // 
            // gridOutputs
            // 
            resources.ApplyResources(this.gridOutputs, "gridOutputs");
            this.gridOutputs.Name = "gridOutputs";
            // 
            // BaseSetUpOutputsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridOutputs);
            this.Name = "BaseSetUpOutputsControl";
            this.ResumeLayout(false);
        }

    }
}
