using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Controls.DataBinding;
using Cognex.Explorer.Diagnostics;
using Cognex.Extensions;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using JetBrains.Annotations;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

    /// <summary>
    /// Edit control for write function snippets (images or strings).
    ///
    /// One controller serves all write functions of a kind, as given by the snippet manager.
    ///
    /// The grid and edit controls are not bound. Instead, events update the EasyBuilder Snippet directly.
    /// * User edits of the name update a single named snippet
    /// * Deleting a snippet removes it.
    /// * Adding a snippet adds it.
    /// * Graphics settings are governed by the graphics settings checkbox
    /// </summary>
    public partial class WriteFunctionGridControl : EasyBuilderOpenDialogUserControl
    {
        #region Private Member Variables
        /// <summary>
        /// FTP device index
        /// </summary>
        private const int FtpDevices = 2;

        /// <summary>
        /// Default counter value
        /// </summary>
        private const int DefaultCounterValue = 999;

        /// <summary>
        /// Undefined append signal
        /// </summary>
        [NotNull]
        private readonly FormatElement mUndefinedAppend;

        /// <summary>
        /// Boolean signals
        /// </summary>
        [CanBeNull]
        private EasyBuilderSignals mBooleanSignals;

        /// <summary>
        /// Column for actual file name
        /// </summary>
        [NotNull]
        private GridViewTextBoxColumn mColActualFileName;

        /// <summary>
        /// Column for condition
        /// </summary>
        [NotNull]
        private GridViewTextBoxColumn mColCondition;

        /// <summary>
        /// Column for device
        /// </summary>
        [CanBeNull]
        private GridViewTextBoxColumn mColDevice;

        /// <summary>
        /// Column for enabled
        /// </summary>
        [NotNull]
        private GridViewCheckBoxColumn mColEnabledCol;

        /// <summary>
        /// Column for file format
        /// </summary>
        [NotNull]
        private GridViewTextBoxColumn mColFileFormat;

        /// <summary>
        /// Column for file type
        /// </summary>
        [NotNull]
        private GridViewTextBoxColumn mColFileType;

        /// <summary>
        /// Column for image size
        /// </summary>
        [NotNull]
        private GridViewTextBoxColumn mColImageSize;

        /// <summary>
        /// Column for name
        /// </summary>
        [NotNull]
        private GridViewTextBoxColumn mColName;

        /// <summary>
        /// Column for save graphics
        /// </summary>
        [NotNull]
        private GridViewCheckBoxColumn mColSaveGraphics;

        /// <summary>
        /// Column for write type
        /// </summary>
        [NotNull]
        private GridViewTextBoxColumn mColWriteType;

        /// <summary>
        /// Conditional data
        /// </summary>
        [CanBeNull]
        private List<FormatElement> mConditionalData;

        /// <summary>
        /// Binder for condition
        /// </summary>
        [NotNull]
        private GridViewModelBinder<FormatElement> mConditionBinder;

        /// <summary>
        /// Column for condition key
        /// </summary>
        [NotNull]
        private GridViewTextBoxColumn mConditionKey;

        /// <summary>
        /// Column for condition name
        /// </summary>
        [NotNull]
        private GridViewTextBoxColumn mConditionName;

        /// <summary>
        /// Column for condition tool name
        /// </summary>
        [NotNull]
        private GridViewTextBoxColumn mConditionToolName;

        /// <summary>
        /// Dirty flag
        /// </summary>
        private bool mDirty;

        /// <summary>
        /// Disposed flag
        /// </summary>
        private bool mDisposed;

        /// <summary>
        /// Format elements
        /// </summary>
        [CanBeNull]
        private List<FormatElement> mFormatElements;

        /// <summary>
        /// Column for link key
        /// </summary>
        [NotNull]
        private GridViewTextBoxColumn mLinkKey;

        /// <summary>
        /// Column for link name
        /// </summary>
        [NotNull]
        private GridViewTextBoxColumn mLinkName;

        /// <summary>
        /// Column for link tool name
        /// </summary>
        [NotNull]
        private GridViewTextBoxColumn mLinkToolName;

        /// <summary>
        /// Online flag
        /// </summary>
        private bool mOnline;

        /// <summary>
        /// Selected snippet
        /// </summary>
        [CanBeNull]
        private WriteFunctionSnippet mSelectedSnippet;

        /// <summary>
        /// Binder for snippets
        /// </summary>
        [NotNull]
        private GridViewModelBinder<WriteFunctionGridItem> mSnippetBinder;

        /// <summary>
        /// Binder for tool
        /// </summary>
        [NotNull]
        private GridViewModelBinder<FormatElement> mToolBinder;

        /// <summary>
        /// Updating controls flag
        /// </summary>
        private bool mUpdatingControls;

        /// <summary>
        /// Grid items
        /// </summary>
        private readonly BindingList<WriteFunctionGridItem> mGridItems = new BindingList<WriteFunctionGridItem>();
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="WriteFunctionGridControl"/> class.
        /// </summary>
        public WriteFunctionGridControl()
        {
            mUndefinedAppend = new FormatElement
                               {
                                   Key = EZBuilderView.WriteImageUndefined,
                                   ToolName = EZBuilderView.WriteImageUndefined,
                                   Name = EZBuilderView.WriteImageUndefined,
                                   Size = 0,
                                   CellLocation = SolmetorCellLocation.Invalid
                               };
            // The undefined entry is the fallback for condition and link lookups; LoadGrid
            // re-appends it after rebuilding the list, so it is always the last item and the link
            // dropdown never has zero entries.
            mFormatElements = new List<FormatElement> { mUndefinedAppend };
            // Suppresses the change handlers while InitializeDropDowns sets initial selections and
            // data sources, so no snippet is written before a manager or selection exists.
            mUpdatingControls = true;
            InitializeComponent();
            InitializeDropDowns();
            mUpdatingControls = false;
            // Runs with enabled false before the grid binder exists, so every edit control starts
            // disabled and the grid has no selected rows yet.
            UpdateControls(false);
            // Must run after InitializeComponent because it binds columns onto gridItems;
            // UpdateControls above only reads SelectedRows, which is empty at this point.
            InitializeGridControls();
        }

        /// <summary>
        /// Occurs when the dirty state changes.
        /// </summary>
        public event EventHandler DirtyChanged;

        /// <summary>
        /// Gets or sets whether the control has a dirty flag set, indicating that changes have been made
        /// to the control that have not yet been applied to the system.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return mDirty;
            }

            set
            {
                if (mDirty != value)
                {
                    mDirty = value;
                    // DirtyChanged is raised only on the transition to true; clearing the flag, as
                    // LoadGrid does, notifies nobody.
                    if (mDirty)
                    {
                        DirtyChanged?.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the general error message.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string GeneralError
        {
            get
            {
                return lblGeneralError.Text;
            }

            set
            {
                lblGeneralError.Text = value;
            }
        }

        #region IDisposable Methods
        /// <summary>
        /// Releases the unmanaged resources used by the WriteFunctionGridControl and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (!mDisposed)
            {
                if (disposing)
                {
                    // Don't listen anymore.
                    EZSystem = null;

                    if (gridItems != null && !gridItems.IsDisposed)
                    {
                        gridItems.CellFormatting -= gridImageSelections_CellFormatting;
                        gridItems.ValueChanging -= gridImageSelections_ValueChanging;
                    }

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                mDisposed = true;
                // Suppressing finalization here also covers a call from the finalizer, where it
                // has no further effect.
                GC.SuppressFinalize(this);
            }

            // Call base class implementation.
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Dispose flow in case user forgets.
        /// </summary>
        ~WriteFunctionGridControl()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets whether or not the SendGUIReady message should be sent to the sensor when this control instance
        /// is finished initializing. Derived classes may not have a GUI or else they should handle the EZBuilderMessages.SendSensorReady
        /// differently, so this value should be stored in the derived rather than the base to give it that flexibility.
        /// </summary>
        protected override bool ShouldSendGUIReady => false;

        /// <summary>
        /// Reacts to a change in the EZSystem, the EasyBuilderSystem.
        /// </summary>
        /// <param name="previous">The item that was set before EZSystem changed. Note that this may be null.</param>
        /// <seealso cref="P:Cognex.InSight.Explorer.Framework.EZBuilder.EasyBuilderControl.EZSystem" />
        protected override void EZSystemChanged(EasyBuilderSystem previous)
        {
            // Detaching from the previous system first keeps a replaced system from calling back
            // into this control.
            if (previous != null)
            {
                previous.InSightChanged -= HandleJobChanged;
                previous.EasyBuilderJobChanged -= HandleJobChanged;
                previous.ResultsChanged -= HandleResultsChanged;
                previous.PreSnippetDelete -= HandlePreSnippetDelete;
                previous.ToolsChanged -= HandleToolsChanged;
            }

            // The old selection belongs to the previous system's snippets, so it is dropped before
            // subscribing to the new one.
            mSelectedSnippet = null;
            if (mEasyBuilderSystem != null)
            {
                mEasyBuilderSystem.InSightChanged += HandleJobChanged;
                mEasyBuilderSystem.EasyBuilderJobChanged += HandleJobChanged;
                mEasyBuilderSystem.ResultsChanged += HandleResultsChanged;
                mEasyBuilderSystem.PreSnippetDelete += HandlePreSnippetDelete;
                mEasyBuilderSystem.ToolsChanged += HandleToolsChanged;
            }
        }

        /// <summary>
        /// Setup for the various dropdowns in this list.
        /// </summary>
        private void InitializeDropDowns()
        {
            // This default is overwritten by UpdateControls whenever a row is selected.
            numMaxAppend.Value = DefaultCounterValue;
            // The index is set before DataSource is assigned, and the handler is attached only
            // afterwards so the initial binding does not fire it.
            cboImageSize.SelectedIndex = 0;
            cboImageSize.DataSource = ImageResolutionItem.All;
            cboImageSize.SelectedIndexChanged += cboImageSize_SelectedIndexChanged;

            // Device numbers run from 1 to FtpDevices, e.g. 1 and 2, matching the two
            // UpdateWriteFunctions calls in HandleJobChanged.
            cboDevice.Items.AddRange(Enumerable.Range(1, FtpDevices));
            cboDevice.SelectedIndexChanged += cboDevice_SelectedIndexChanged;

            cboFileFormat.SelectedIndex = 0;
            cboFileFormat.DataSource = FileFormatIndexItem.All;
            cboFileFormat.SelectedIndexChanged += cboFileFormat_SelectedIndexChanged;

            cboFileType.SelectedIndex = 0;
            cboFileType.DataSource = FileTypeItem.All;
            cboFileType.SelectedIndexChanged += cboFileType_SelectedIndexChanged;

            cboFileWriteType.SelectedIndex = 0;
            cboFileWriteType.DataSource = WriteTypeItem.All;
            cboFileWriteType.SelectedIndexChanged += cboFileWriteType_SelectedIndexChanged;

            cboDateTimeFormat.SelectedIndex = 0;
            cboDateTimeFormat.DataSource = TimeStampFormat.All;
            cboDateTimeFormat.SelectedIndexChanged += cboDateTimeFormat_SelectedIndexChanged;

            cboCondition.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            RadGridView gridView = cboCondition.EditorControl;
            gridView.AllowAddNewRow = false;
            gridView.AutoGenerateColumns = false;
            gridView.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gridView.EnableGrouping = true;
            gridView.ShowGroupedColumns = false;
            gridView.ShowGroupPanel = false;
            gridView.ShowRowHeaderColumn = false;
            gridView.AllowRowReorder = false;
            gridView.AllowRowResize = false;
            gridView.UseSmallStyleGridView();
            mConditionBinder = new GridViewModelBinder<FormatElement>(cboCondition, EZBuilderView.ResourceManager);
            mConditionBinder.BindColumn(m => m.Name, out mConditionName)
                            .BindColumn(m => m.ToolName, out mConditionToolName)
                            .BindColumn(m => m.Key, out mConditionKey);
            mConditionKey.IsVisible = false;
            mConditionToolName.IsVisible = false;
            // Display and value both use the key column, so SelectedValue comparisons elsewhere
            // are done against FormatElement.Key.
            cboCondition.DisplayMember = mConditionKey.Name;
            cboCondition.ValueMember = mConditionKey.Name;

            cboSelectedLink.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            mToolBinder = new GridViewModelBinder<FormatElement>(cboSelectedLink, EZBuilderView.ResourceManager);
            gridView = cboSelectedLink.EditorControl;
            gridView.AllowAddNewRow = false;
            gridView.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gridView.EnableGrouping = true;
            gridView.ShowGroupedColumns = false;
            gridView.ShowGroupPanel = false;
            gridView.ShowRowHeaderColumn = false;
            gridView.AllowRowReorder = false;
            gridView.AllowRowResize = false;
            gridView.UseSmallStyleGridView();
            mToolBinder.BindColumn(m => m.Name, out mLinkName)
                       .BindColumn(m => m.ToolName, out mLinkToolName)
                       .BindColumn(m => m.Key, out mLinkKey);
            mLinkToolName.IsVisible = false;
            mLinkKey.IsVisible = false;
            cboSelectedLink.DisplayMember = mLinkKey.Name;
            cboSelectedLink.ValueMember = mLinkKey.Name;
            // The condition dropdown's change handler is wired in the designer; only the link
            // dropdown is wired here.
            cboSelectedLink.SelectedValueChanged += cboSelectedLink_SelectedValueChanged;
        }

        /// <summary>
        /// Sets up the grids
        /// </summary>
        private void InitializeGridControls()
        {
            mSnippetBinder = new GridViewModelBinder<WriteFunctionGridItem>(gridItems, EZBuilderView.ResourceManager);
            mSnippetBinder.BindColumn(m => m.Enabled, out mColEnabledCol)
                          .BindColumn(m => m.Name, out mColName)
                          .BindColumn(m => m.Condition, out mColCondition)
                          .BindColumn(m => m.Device, out mColDevice)
                          .BindColumn(m => m.FileFormat, out mColFileFormat)
                          .BindColumn(m => m.FileType, out mColFileType)
                          .BindColumn(m => m.ImageSize, out mColImageSize)
                          .BindColumn(m => m.SaveGraphics, out mColSaveGraphics)
                          .BindColumn(m => m.WriteType, out mColWriteType)
                          .BindColumn(m => m.ActualFileName, out mColActualFileName);
            gridItems.CellFormatting += gridImageSelections_CellFormatting;
            gridItems.AllowAddNewRow = false;
            gridItems.AllowColumnReorder = false;
            gridItems.AllowDeleteRow = false;
            gridItems.AllowEditRow = true;
            gridItems.AllowRowReorder = false;
            gridItems.AllowRowResize = false;
            gridItems.AutoGenerateColumns = false;
            gridItems.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gridItems.EnableSorting = false;
            gridItems.EnableCustomSorting = false;
            gridItems.EnterKeyMode = RadGridViewEnterKeyMode.EnterMovesToNextRow;
            gridItems.HideSelection = false;
            gridItems.MultiSelect = false;
            gridItems.ReadOnly = false;
            gridItems.SelectionMode = GridViewSelectionMode.CellSelect;
            gridItems.ShowFilteringRow = false;
            gridItems.ShowGroupedColumns = false;
            gridItems.ShowGroupPanel = false;
            gridItems.ShowRowHeaderColumn = false;
            gridItems.DataSource = mGridItems;
            gridItems.UseSmallStyleGridView();

            // Enabled column has to be editable, but all the the others are read-only.
            foreach (GridViewDataColumn column in gridItems.Columns.Where(c => c != mColEnabledCol))
            {
                column.ReadOnly = true;
            }

            gridItems.ValueChanging += gridImageSelections_ValueChanging;
        }

        /// <summary> Manager of <see cref="WriteFunctionSnippet"/>s. </summary>
        private IWriteFunctionSnippetManager mManager;

        /// <summary> Object used to mask unwanted events during add. </summary>
        private ScopedAction mScopedAdd;

        /// <summary>
        /// Must be called before LoadGrid and before any button or grid event, since nearly every
        /// handler dereferences mManager.
        /// </summary>
        internal void SetManager(IWriteFunctionSnippetManager manager)
        {
            mManager = manager;
            // Add runs inside this scope so the manager can bracket the insert with BeginAdd and
            // EndAdd.
            mScopedAdd = new ScopedAction(mManager.BeginAdd, mManager.EndAdd);

            // Some snippets don't support devices. Hide the corresponding UI.
            if (!mManager.SupportsDevice)
            {
                mColDevice.IsVisible = false;
                lblDevice.Visible = false;
                cboDevice.Visible = false;
                // Detaching the handler keeps hidden controls from writing values to snippets when
                // UpdateControls sets their selections.
                cboDevice.SelectedIndexChanged -= cboDevice_SelectedIndexChanged;
            }

            // The image has different UI requirements.
            if (mManager.IsImage)
            {
                mColFileType.IsVisible = false;
                lblFileType.Visible = false;
                cboFileType.Visible = false;
                cboFileType.SelectedIndexChanged -= cboFileType_SelectedIndexChanged;
                lblFileWriteType.Visible = false;
                cboFileWriteType.Visible = false;
                cboFileWriteType.SelectedIndexChanged -= cboFileWriteType_SelectedIndexChanged;
                mColWriteType.IsVisible = false;

                // File contents isn't present for an image
                lblFileContents.Visible = false;
                btnFormatString.Visible = false;
                btnFormatString.Click -= btnFormatString_Click;

                // Image managers return here, so the non-image hiding below applies only to string
                // write functions.
                return;
            }

            // The non-image has different UI requirements
            mColFileFormat.IsVisible = false;
            lblFileFormat.Visible = false;
            cboFileFormat.Visible = false;
            cboFileFormat.SelectedIndexChanged -= cboFileFormat_SelectedIndexChanged;
            mColImageSize.IsVisible = false;
            lblImageSize.Visible = false;
            cboImageSize.Visible = false;
            cboImageSize.SelectedIndexChanged -= cboImageSize_SelectedIndexChanged;
            mColSaveGraphics.IsVisible = false;
            chkSaveGraphicOverlays.Visible = false;
            chkSaveGraphicOverlays.CheckedChanged -= chkSaveGraphicOverlays_CheckedChanged;
            lblMaxAppend.Visible = false;
            numMaxAppend.Visible = false;
            btnResetAppendValues.Visible = false;
            chkAppendCounter.Visible = false;
            chkAppendCounter.CheckedChanged -= chkAppend_CheckedChanged;
        }

        /// <summary>
        /// Loads settings into the grid.
        /// </summary>
        public void LoadGrid()
        {
            // mUpdatingControls is held for the whole load so filling the dropdowns and grid does
            // not write back to snippets.
            try
            {
                mUpdatingControls = true;
                // Without an InSight connection the signal and link lists are left as they were,
                // and SnippetsToImageGrid then dereferences mBooleanSignals.
                if (mEasyBuilderSystem.InSight != null)
                {
                    mBooleanSignals = mEasyBuilderSystem.GetBooleanSignals();

                    // Get the signals in the DiscreteInputs range.
                    if (mEasyBuilderSystem.DiscreteInputs != null)
                    {
                        var range = mEasyBuilderSystem.DiscreteInputs.ValueWithForceRange;
                        var loc = range.Location;
                        // Walks every cell in the range row by row, e.g. rows 2..3 and columns
                        // 0..1 visit four locations; cells without a symbolic tag are skipped.
                        for (int rowIndex = range.Row; rowIndex <= range.LastRow; rowIndex++)
                        {
                            loc.Row = rowIndex;
                            for (int col = range.Column; col <= range.LastColumn; col++)
                            {
                                loc.Column = col;
                                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[loc];
                                if (cell != null && cell.SymbolicTag != null)
                                {
                                    mBooleanSignals.Add(cell.SymbolicTag, loc);
                                }
                            }
                        }
                    }

                    // The "All Cells" item is selectable from the condition combobox, but has no location.
                    mBooleanSignals.Add(EZBuilderView.SetupOutputsProgramDataNoGroup, SolmetorCellLocation.Invalid, true);

                    // The condition list is built after the discrete inputs and the All Cells item
                    // are added, so both appear in the dropdown.
                    mConditionalData = FormatElement.Converter(mEasyBuilderSystem.Display, mBooleanSignals, true);
                    cboCondition.DataSource = mConditionalData;
                    cboCondition.EditorControl.GroupDescriptors.Clear();
                    cboCondition.EditorControl.GroupDescriptors.Add(mConditionToolName.Name, ListSortDirection.Ascending);
                    // The group header shows only the second format argument instead of the
                    // default column-and-value text.
                    cboCondition.EditorControl.GroupDescriptors[0].Format = "{1}";
                    // Clearing the old list matters only for holders of the old reference; the
                    // field is replaced on the next line.
                    mFormatElements.Clear();
                    mFormatElements = FormatElement.Converter(mEasyBuilderSystem.InSight.Results, AssembleLinks());
                    // Re-added so the undefined link entry survives every reload.
                    mFormatElements.Add(mUndefinedAppend);
                    cboSelectedLink.DataSource = mFormatElements;
                    cboSelectedLink.EditorControl.GroupDescriptors.Clear();
                    cboSelectedLink.EditorControl.GroupDescriptors.Add(mLinkToolName.Name, ListSortDirection.Ascending);
                    cboSelectedLink.EditorControl.GroupDescriptors[0].Format = "{1}";
                }

                SnippetsToImageGrid();

                // Select first row
                GridViewRowInfo row = gridItems.Rows.FirstOrDefault();
                if (row != null)
                {
                    row.IsSelected = true;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and the panel is left partly loaded rather than propagating
                // to the caller.
                SolmetorTrace.LogCritical(ex, nameof(LoadGrid));
            }
            finally
            {
                mUpdatingControls = false;
            }

            // Loading reflects the stored state, so it never leaves the control dirty, even after
            // a logged failure.
            Dirty = false;
        }

        /// <summary>
        /// Assembles the links used by the ReadWriteString tools
        /// </summary>
        /// <returns>a link list of <see cref="SolmetorSymbolicTag"/> objects</returns>
        private List<SolmetorSymbolicTag> AssembleLinks()
        {
            List<SolmetorSymbolicTag> result = new List<SolmetorSymbolicTag>();

            if (mEasyBuilderSystem != null)
            {
                if (mEasyBuilderSystem.InSight != null)
                {
                    // Collect the string cells that are not already part of a write function.
                    SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
                    SolmetorSymbolicTagCollection tagMapCollection = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection;

                    // Locations already used by any write function's cell range are excluded so a
                    // function cannot append another function's result.
                    var appendedResults = mManager.GetWriteFunctionSnippets().SelectMany(s => s.CellRange).Distinct().ToHashSet();
                    foreach (SolmetorSymbolicTag tag in tagMapCollection)
                    {
                        SolmetorCell cell = cells[tag.Location];
                        // Only string cells can be appended to a file name; other cell types are
                        // skipped.
                        if (cell is SolmetorCellString || cell is SolmetorCellEditString)
                        {
                            if (!appendedResults.Contains(cell.Location))
                            {
                                result.Add(tag);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Set the flag indicating whether the job is online or offline
        /// </summary>
        /// <param name="online">true if online, else false if offline</param>
        public void SetOnlineFlag(bool online)
        {
            mOnline = online;
            UpdateControls();
        }

        #region Private Functions
        #region Selection management
        /// <summary>
        /// Remove the write image that is currently selected in the list
        /// </summary>
        private void RemoveSelectedSnippet()
        {
            try
            {
                if (gridItems.SelectedRows.Count > 0)
                {
                    var row = gridItems.SelectedRows[0];
                    var selecteditem = row.DataBoundItem as WriteFunctionGridItem;
                    // The index is taken before removal so the row at the same position, or the
                    // new last row, can be selected afterwards.
                    int index = gridItems.Rows.IndexOf(row);

                    // Grid rows are matched to snippets by name, so snippet names must stay
                    // unique.
                    var snippet = mManager.GetWriteFunctionSnippets().FirstOrDefault(s => s.Name == selecteditem.Name);

                    if (snippet != null)
                    {
                        mEasyBuilderSystem.RemoveNamedSnippet(snippet);
                        snippet.Dispose();

                        // This depends on the removal having already emptied and refilled the grid
                        // through the system events; otherwise the old row count is used.
                        if (gridItems.RowCount > 0)
                        {
                            index = Math.Min(index, gridItems.RowCount - 1);
                            gridItems.Rows[index].IsSelected = true;
                        }
                    }

                    UpdateControls();

                    // Set even when no matching snippet was found.
                    Dirty = true;
                }
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(RemoveSelectedSnippet));
            }
        }

        /// <summary>
        /// Update the grid with all the <see cref="WriteFunctionSnippet"/>s in the snippet manager.
        /// </summary>
        private void SnippetsToImageGrid()
        {
            // Watch for multiple changes to the grid happening at once.
            mGridItems.BeginUpdate();
            try
            {
                mGridItems.Clear();

                foreach (WriteFunctionSnippet snippet in mManager.GetWriteFunctionSnippets())
                {
                    // A condition not found among the signals is shown as the undefined key.
                    var condition = mBooleanSignals.Find(snippet.Condition);
                    var link = mFormatElements.FirstOrDefault(elm => elm.CellLocation == snippet.AppendedLink);
                    var ftpItem = new WriteFunctionGridItem
                    {
                        Enabled = snippet.EnabledValid ? snippet.Enabled : true,
                        Name = snippet.Name,
                        Condition = (condition != null) ? condition.Name : mUndefinedAppend.Key,
                        FileName = snippet.FileName,
                        MaxAppendVal = snippet.MaxAppendValue,
                        FileFormat = FileFormatIndexItem.GetFileFormat(snippet.FileFormatIndex),
                        FileType = FileTypeItem.GetFileType(snippet.FileTypeIndex),
                        ImageSize = ImageResolutionItem.GetResolution(snippet.ImageSizeIndex),
                        WriteType = WriteTypeItem.GetWriteType(snippet.WriteTypeIndex),
                        Device = snippet.Device,
                        SaveGraphics = snippet.SaveGraphicOverlays,
                        AppendTimestamp = snippet.AppendTimeStamp,
                        DateTimeFormat = TimeStampFormat.GetFormat(snippet.Timestamp),
                        AppendCounter = snippet.MaxAppendValue > 0,
                        AppendLink = snippet.AppendLink && link != null,
                        AppendedLink = (link != null) ? link.Key : mUndefinedAppend.Key,
                        SnippetRange = snippet.CellRange
                    };

                    UpdateActualFileName(ftpItem, snippet);
                    mGridItems.Add(ftpItem);
                }
            }
            finally
            {
                // Ends the batch so the grid receives one reset instead of one notification per
                // added item.
                mGridItems.EndUpdate(true);
            }
        }
        #endregion
        #region Control Suppression

        /// <summary>
        /// Update the button and enable/disable states.
        /// </summary>
        internal void UpdateControls()
        {
            UpdateControls(true);
        }

        /// <summary>
        /// Enables and disables various elements.
        /// </summary>
        /// <param name="enabled">indication of if the entire grid system is enabled</param>
        internal void UpdateControls(bool enabled)
        {
            // Every assignment below fires control change events; this flag keeps those handlers
            // from writing the shown values back to the snippet.
            mUpdatingControls = true;
            try
            {
                // Editing needs a selected row, the enabled flag and an offline job.
                var itemSel = enabled && gridItems.SelectedRows.Count > 0 && !mOnline;

                // Add should be available if there's a job file
                btnAdd.Enabled = !mOnline && enabled;
                btnRemove.Enabled = itemSel && gridItems.RowCount > 0;
                txtName.Enabled = itemSel;
                cboCondition.Enabled = itemSel;
                cboFileFormat.Enabled = itemSel;
                cboImageSize.Enabled = itemSel;
                cboFileType.Enabled = itemSel;
                cboFileWriteType.Enabled = itemSel;
                btnFormatString.Enabled = itemSel;
                txtFileName.Enabled = itemSel;
                cboDevice.Enabled = itemSel;
                chkSaveGraphicOverlays.Enabled = (itemSel && mSelectedSnippet != null) && mSelectedSnippet.IsSaveGraphicOverlaysValid;
                // Unlike the other controls, reset stays available while online.
                btnResetAppendValues.Enabled = enabled && gridItems.SelectedRows.Count > 0;
                cboDateTimeFormat.Enabled = itemSel;
                chkAppendCounter.Enabled = itemSel;
                chkAppendTimestamp.Enabled = itemSel;
                // Overrides the line above so the format picker is enabled only when the timestamp
                // box is checked.
                cboDateTimeFormat.Enabled = itemSel && chkAppendTimestamp.Checked;

                if (gridItems.SelectedRows.Count > 0)
                {
                    var row = gridItems.SelectedRows[0];
                    var ftpItem = row.DataBoundItem as WriteFunctionGridItem;

                    txtName.Text = ftpItem.Name;
                    chkAppendCounter.Checked = ftpItem.AppendCounter;
                    numMaxAppend.Enabled = itemSel && chkAppendCounter.Checked;
                    try
                    {
                        // The stored value may lie outside the editor's range of 0 to 9999999,
                        // which throws when assigned.
                        numMaxAppend.Value = ftpItem.MaxAppendVal;
                    }
                    catch (Exception)
                    {
                        // We must have a corrupt snippet. For now, just in case, we'll ensure that the
                        // value is valid and won't blow us up.
                        numMaxAppend.Value = 0m;
                    }

                    cboFileFormat.SelectedValue = ftpItem.FileFormat;
                    cboImageSize.SelectedValue = ftpItem.ImageSize;
                    cboDevice.SelectedValue = ftpItem.Device;
                    cboFileType.SelectedValue = ftpItem.FileType;
                    cboFileWriteType.SelectedValue = ftpItem.WriteType;
                    // Without a valid file name cell the box is cleared and locked, even though
                    // itemSel may have enabled it above.
                    if (mSelectedSnippet == null || !mSelectedSnippet.FileNameValid)
                    {
                        txtFileName.Enabled = false;
                        txtFileName.Text = string.Empty;
                    }
                    else
                    {
                        txtFileName.Text = ftpItem.FileName;
                    }

                    // The timestamp options need both the timestamp cell and the append flag cell
                    // to be valid.
                    bool timeStampOn = mSelectedSnippet != null && mSelectedSnippet.IsTimeStampValid && mSelectedSnippet.IsAppendTimeStampValid;
                    if (!timeStampOn)
                    {
                        // Set the combobox to a None option even if the user hasn't chosen Yes
                        cboDateTimeFormat.SelectedValue = TimeStampFormat.GetFormat(null);
                        cboDateTimeFormat.Enabled = false;
                        chkAppendTimestamp.Checked = false;
                        chkAppendTimestamp.Enabled = false;
                    }
                    else
                    {
                        chkAppendTimestamp.Checked = ftpItem.AppendTimestamp;
                        cboDateTimeFormat.Enabled = chkAppendTimestamp.Checked && chkAppendTimestamp.Enabled;
                        cboDateTimeFormat.SelectedValue = ftpItem.DateTimeFormat;
                    }

                    if (mSelectedSnippet == null || !mSelectedSnippet.AppendedLinkValid || !mSelectedSnippet.AppendLinkValid)
                    {
                        cboSelectedLink.SelectedValue = mUndefinedAppend.Key;
                        cboSelectedLink.Enabled = false;
                        chkAppendLink.Checked = false;
                        chkAppendLink.Enabled = false;
                    }
                    else
                    {
                        chkAppendLink.Checked = ftpItem.AppendLink;
                        // More than one entry is required because the undefined entry is always
                        // present; one entry means no linkable cell exists.
                        chkAppendLink.Enabled = itemSel && mFormatElements.Count > 1;
                        cboSelectedLink.Enabled = chkAppendLink.Checked && chkAppendLink.Enabled;

                        var location = mFormatElements.FirstOrDefault(elm => elm.Key == ftpItem.AppendedLink);
                        if (location != null)
                        {
                            cboSelectedLink.SelectedValue = location.Key;
                        }
                        else
                        {
                            cboSelectedLink.SelectedValue = mUndefinedAppend.Key;
                        }
                    }

                    if (mSelectedSnippet == null || !mSelectedSnippet.IsSaveGraphicOverlaysValid)
                    {
                        chkSaveGraphicOverlays.Enabled = false;
                        chkSaveGraphicOverlays.Checked = false;
                    }
                    else
                    {
                        try
                        {
                            chkSaveGraphicOverlays.Checked = ftpItem.SaveGraphics;
                        }
                        catch (Exception)
                        {
                            // We must have a corrupt snippet. For now, just in case, we'll ensure that the
                            // value is valid and won't blow us up.
                            chkSaveGraphicOverlays.Checked = false;
                        }
                    }

                    // If the condition key is no longer in the list, the dropdown keeps its
                    // previous selection.
                    var condition = mConditionalData.FirstOrDefault(c => c.Key == ftpItem.Condition);
                    if (condition != null)
                    {
                        cboCondition.SelectedValue = condition.Key;
                    }
                }
                else
                {
                    txtName.Text = string.Empty;

                    // Sometimes this is invoked too soon during editor levels.
                    if (cboCondition.DataSource != null)
                    {
                        cboCondition.SelectedValue = mUndefinedAppend.Key;
                    }

                    txtFileName.Text = string.Empty;

                    cboFileFormat.SelectedIndex = 0;
                    cboImageSize.SelectedIndex = 0;
                    cboDevice.SelectedIndex = 0;
                    cboFileType.SelectedIndex = 0;
                    cboFileWriteType.SelectedIndex = 0;

                    chkSaveGraphicOverlays.Checked = false;
                    chkAppendCounter.Checked = false;
                    numMaxAppend.Value = 0m;

                    chkAppendTimestamp.Checked = false;
                    cboDateTimeFormat.SelectedIndex = 0;

                    chkAppendLink.Checked = false;
                    chkAppendLink.Enabled = false;
                    cboSelectedLink.Enabled = false;

                    numMaxAppend.Enabled = false;

                    // Sometimes this is invoked too soon during editor levels.
                    if (cboSelectedLink.DataSource != null)
                    {
                        cboSelectedLink.SelectedValue = mUndefinedAppend.Key;
                    }
                }
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(UpdateControls));
            }
            finally
            {
                mUpdatingControls = false;
            }
        }
        #endregion

        #region Events affecting controls
        /// <summary>
        /// Updates the write functions.
        /// </summary>
        /// <param name="device">the target device</param>
        internal void UpdateWriteFunctions(int device)
        {
            // Results are refreshed first so each expression is rebuilt from current cell values.
            mEasyBuilderSystem.UpdateResults();
            foreach (var snippet in mManager.GetWriteFunctionSnippets())
            {
                if (snippet.Device == device)
                {
                    snippet.UpdateExpression();
                }
            }
        }
        #endregion

        #region WriteFunctionData
        /// <summary>
        /// Sets the user's chosen name on the selected snippet
        /// </summary>
        private void SetWriteImageName()
        {
            if (mSelectedSnippet == null)
            {
                return;
            }

            if (gridItems.SelectedRows.Count > 0)
            {
                var row = gridItems.SelectedRows[0];
                var selecteditem = row.DataBoundItem as WriteFunctionGridItem;
                try
                {
                    var tagMapCollection = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection;
                    // Throws ArgumentException for an invalid or already used cell name, which is
                    // handled by restoring the old name below.
                    EvMessageHandler.ValidateCellName(SolmetorCellLocation.Invalid, txtName.Text, tagMapCollection, mEasyBuilderSystem.InSight.Sensor);

                    // Obscured functions must also be unique.
                    List<EasyBuilderNamedSnippet> snippetNameList = mEasyBuilderSystem.GetNamedSnippets();
                    // Any named snippet, including this one, with the same name is rejected;
                    // entering the current name unchanged therefore restores it.
                    foreach (EasyBuilderNamedSnippet snippet in snippetNameList)
                    {
                        if (snippet.Name.Equals(txtName.Text))
                        {
                            throw new ArgumentException();
                        }
                    }

                    mSelectedSnippet.Name = txtName.Text;
                    selecteditem.Name = txtName.Text;
                }
                catch (ArgumentException)
                {
                    // The user isn't alerted here, since this may run while the control is losing focus.
                    txtName.Text = mSelectedSnippet.Name;
                    selecteditem.Name = mSelectedSnippet.Name;
                }
            }
        }

        /// <summary>
        /// Update the appended functions because the user changed a value on the grid.
        /// </summary>
        private void UpdateAppendedValues()
        {
            if (mUpdatingControls)
            {
                return;
            }

            try
            {
                if (mSelectedSnippet == null)
                {
                    return;
                }

                // Assumes a selected row exists whenever mSelectedSnippet is set; an empty
                // selection throws here and is only logged.
                var row = gridItems.SelectedRows[0];
                var selecteditem = row.DataBoundItem as WriteFunctionGridItem;
                int maxAppend = (int)numMaxAppend.Value;

                // Turning the counter on while the value is zero uses DefaultCounterValue, e.g. 0
                // becomes 999.
                if (chkAppendCounter.Checked && numMaxAppend.Value == 0)
                {
                    maxAppend = DefaultCounterValue;
                }

                // Unchecking the counter stores 0, which is how the counter is turned off; a later
                // check restores 999 unless a new value was entered.
                selecteditem.MaxAppendVal = mSelectedSnippet.MaxAppendValue = chkAppendCounter.Checked ? maxAppend : 0;
                selecteditem.AppendCounter = chkAppendCounter.Checked;
                selecteditem.AppendLink = mSelectedSnippet.AppendLink = chkAppendLink.Checked;
                selecteditem.AppendTimestamp = mSelectedSnippet.AppendTimeStamp = chkAppendTimestamp.Checked;
                // The refresh runs with the new flags so dependent controls, such as the timestamp
                // format list, are enabled or disabled at once.
                UpdateControls();
                if (chkAppendTimestamp.Checked)
                {
                    if (string.IsNullOrEmpty(selecteditem?.DateTimeFormat?.CellValue))
                    {
                        // When the stored format has no cell value, the format at index 1 is
                        // selected as the default.
                        cboDateTimeFormat.SelectedIndex = 1;
                    }
                }

                Dirty = true;
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(UpdateAppendedValues));
            }
        }
        #endregion
        /// <summary>
        /// Update FTP actual file names, e.g. pipe in time stamps or counters
        /// </summary>
        private void UpdateFtpState()
        {
            try
            {
                // Preview names are not refreshed during live acquisition or when no FTP settings
                // exist.
                if ((mEasyBuilderSystem != null) && (mEasyBuilderSystem.WriteFtpSettings != null) && !mEasyBuilderSystem.InSightLiveAcquisition)
                {
                    foreach (var snippet in mManager.GetWriteFunctionSnippets())
                    {
                        // Grid items are matched by name; a snippet without a row yields null,
                        // which UpdateActualFileName ignores.
                        var ftpItem = mGridItems.FirstOrDefault(item => item.Name == snippet.Name);
                        UpdateActualFileName(ftpItem, snippet);
                    }
                }
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(UpdateFtpState));
            }
        }

        /// <summary>
        /// Allows or disallows changes to the Write Images controls and the grid.
        /// The controls in the image settings panel and buttons are affected.
        /// </summary>
        /// <param name="value">If true, changes are allowed; if false, they are not allowed.</param>
        internal void SetAllowEdit(bool value)
        {
            pnlImageSettings.Enabled = value;
            pnlImageListControls.Enabled = value;

            // Setting the gridItems control to ReadOnly would disable the radio button
            // and checkbox controls as well as the Snippet and Condition columns. Setting
            // AllowEdit=False takes care of the Snippet and Condition columns.
            gridItems.AllowEditRow = value;

            // Need to set this one as well to handle the check boxes in the grid. Clicking
            // on one will not trigger the GridSelectionChanged event handler if it's set to False.
            gridItems.ReadOnly = !value;
        }

        /// <summary>
        /// Update the name of the file being written
        /// </summary>
        /// <param name="ftpItem">the grid control item being updated</param>
        /// <param name="snippet">the corresponding snippet</param>
        private static void UpdateActualFileName(WriteFunctionGridItem ftpItem, WriteFunctionSnippet snippet)
        {
            if (ftpItem == null || snippet == null)
            {
                return;
            }

            // A function that sets up the path and filenames
            if (snippet.IsActualFileNameValid)
            {
                if (!string.IsNullOrEmpty(snippet.ActualFileName))
                {
                    var fileName = snippet.ActualFileName;
                    // Preview example: base "part" with counter 999 shows "part999".
                    if (ftpItem.AppendCounter)
                    {
                        fileName = $"{fileName}{snippet.MaxAppendValue}";
                    }

                    // The combined name is validated before it is shown; invalid characters show
                    // an error text instead.
                    SetActualFileName(ftpItem, fileName);
                }
                else
                {
                    ftpItem.FileNameError = true;
                    ftpItem.ActualFileName = snippet.ActualFileNameErrorString;
                }
            }
            else if (snippet.FileNameValid)
            {
                var fileName = snippet.FileName;
                // In this branch the counter is appended whenever its value is nonzero, without
                // checking the grid item's counter flag.
                if (snippet.MaxAppendValue != 0)
                {
                    fileName = $"{fileName}{snippet.MaxAppendValue}";
                }

                SetActualFileName(ftpItem, fileName);
            }
            else
            {
                ftpItem.FileNameError = true;
                ftpItem.ActualFileName = EZBuilderView.GeneralStringError;
            }
        }

        /// <summary>
        /// Sets the actual file name
        /// </summary>
        /// <param name="ftpItem">is the item to be modified</param>
        /// <param name="filename">is the desired filename</param>
        private static void SetActualFileName(WriteFunctionGridItem ftpItem, string filename)
        {
            if (PathHelper.ValidatePathAndFilename(filename))
            {
                ftpItem.FileNameError = false;
                ftpItem.ActualFileName = filename;
            }
            else
            {
                ftpItem.ActualFileName = InSightDisplay.InvalidCharactersInFileName;
                ftpItem.FileNameError = true;
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// Reacts to changes in the visibility of the control by updating/clearing the error message.
        /// </summary>
        /// <param name="e">The EventArgs to pass to the base class implementation.</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            UpdateControls();
        }

        /// <summary>
        /// Processes command keys.
        /// </summary>
        /// <param name="msg">Contains the Windows message that was sent to the control</param>
        /// <param name="keyData">Specifies the key that was pressed</param>
        /// <returns>Whether or not the key press has been processed</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Delete inside the settings panel belongs to the text boxes, so only Delete elsewhere
            // removes the selected snippet; the key is still passed on.
            if ((keyData == Keys.Delete) && !pnlImageSettings.ContainsFocus)
            {
                RemoveSelectedSnippet();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Reacts to Add button press. Adds a new snippet and selects it.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The event arguments.</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The scope ends BeginAdd and EndAdd on the manager even if the insert throws.
                using (mScopedAdd.Activate())
                {
                    // Add a snippet with the system-wide manager.
                    mManager.InsertSnippet();

                    // Repopulate and select the last row.
                    SnippetsToImageGrid();
                    // The new snippet is expected to be last in the manager's order, so the last
                    // row is selected.
                    var row = gridItems.Rows.LastOrDefault();
                    if (row != null)
                    {
                        row.IsSelected = true;
                    }

                    UpdateControls();
                    Dirty = true;
                }
            }
            catch (NotSupportedException)
            {
                // When the function kind is not supported the whole panel is disabled, not just
                // the Add button.
                mTableLayoutPanel1.Enabled = false;
                SolmetorMessageBox.Show(this, string.Format(EZBuilderView.WriteFunctionIsNotSupportedMessage, mManager.BaseName), EZBuilderView.Error);
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(btnAdd_Click));
            }
        }

        /// <summary>
        /// Deletes the selected snippet.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            RemoveSelectedSnippet();
        }

        /// <summary>
        /// Updates the image ui controls to reflect the selected item in the editor list.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void gridSelections_SelectionChanged(object sender, EventArgs e)
        {
            // Cleared first so a selection that no longer maps to a snippet leaves the edit
            // controls disabled.
            mSelectedSnippet = null;
            if (gridItems.SelectedRows.Count > 0)
            {
                var row = gridItems.SelectedRows[0];

                // Set the available controls and their values to match the newly selected image.
                var snippet = row.DataBoundItem as WriteFunctionGridItem;
                var name = snippet.Name;

                // The lookup by name returns null if the row's name no longer matches any snippet.
                mSelectedSnippet = mManager.GetWriteFunctionSnippets().FirstOrDefault(s => s.Name == name);
            }

            UpdateControls();
        }

        /// <summary>
        /// Format buffer selector.
        /// </summary>
        /// <param name="sender">The object the triggered the event.</param>
        /// <param name="e">Event arguments</param>
        private void cboDateTimeFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
            {
                return;
            }

            if (mSelectedSnippet == null)
            {
                return;
            }

            try
            {
                TimeStampFormat format = cboDateTimeFormat.SelectedValue as TimeStampFormat;
                if (format != null)
                {
                    var row = gridItems.SelectedRows[0];
                    var selecteditem = row.DataBoundItem as WriteFunctionGridItem;

                    selecteditem.DateTimeFormat = format;
                    mSelectedSnippet.Timestamp = format.CellValue;
                    Dirty = true;
                }
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(cboDateTimeFormat_SelectedIndexChanged));
            }
        }

        /// <summary>
        /// Applies changes of the Enabled check box in the grid to the selected snippet.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void gridImageSelections_ValueChanging(object sender, ValueChangingEventArgs e)
        {
            if (mUpdatingControls)
            {
                return;
            }

            if (mSelectedSnippet == null)
            {
                return;
            }

            try
            {
                var editor = sender as RadCheckBoxEditor;
                if (editor != null)
                {
                    var gridItem = editor.OwnerElement as GridCellElement;
                    // Only the Enabled column is checked; no other grid column is editable.
                    if (gridItem.ColumnInfo.Name == "Enabled")
                    {
                        if (mSelectedSnippet.EnabledValid)
                        {
                            mSelectedSnippet.Enabled = (bool)e.NewValue;
                        }
                        else
                        {
                            // A snippet without a valid Enabled cell keeps its checkbox state,
                            // since the change is cancelled.
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(gridImageSelections_ValueChanging));
            }
        }

        /// <summary>
        /// Provides cell text customizations for various columns in the editor grid.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Cell formatting event arguments.</param>
        private void gridImageSelections_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            var item = ((GridViewCellEventArgsBase)e).Row.DataBoundItem as WriteFunctionGridItem;
            // Every formatted cell has its color reset, because grid cell elements are reused
            // between rows.
            e.CellElement.ForeColor = item?.FileNameError == true && e.Column == mColActualFileName ? Color.Red : gridItems.ForeColor;
        }

        /// <summary>
        /// Handles changes of the selected condition
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void cboCondition_ValueChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
            {
                return;
            }

            if (mSelectedSnippet == null)
            {
                return;
            }

            try
            {
                var rowInfo = cboCondition.SelectedItem as GridViewDataRowInfo;
                if (rowInfo != null)
                {
                    var formatElement = rowInfo.DataBoundItem as FormatElement;

                    var row = gridItems.SelectedRows[0];
                    var selecteditem = row.DataBoundItem as WriteFunctionGridItem;
                    selecteditem.Condition = formatElement.Key;

                    // The All Cells item has an invalid location, so the condition then has no
                    // tool and ConditionEnabled becomes Invalid.
                    var conditionSignal = mBooleanSignals.Find(formatElement.Key);
                    mSelectedSnippet.Condition = conditionSignal.CellLocation;

                    EasyBuilderTool tool = mEasyBuilderSystem.FindTool(conditionSignal.CellLocation);
                    if (tool != null)
                    {
                        mSelectedSnippet.ConditionEnabled = tool.EnableLocation;
                    }
                    else
                    {
                        mSelectedSnippet.ConditionEnabled = SolmetorCellLocation.Invalid;
                    }

                    Dirty = true;
                }
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(cboCondition_ValueChanged));
            }
        }

        /// <summary>
        /// Handles changes to the AddFile value
        /// User can pick a value, e.g. Letter Number to be appended to the filename.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void cboSelectedLink_SelectedValueChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
            {
                return;
            }

            if (mSelectedSnippet == null)
            {
                return;
            }

            try
            {
                var rowInfo = cboSelectedLink.SelectedItem as GridViewDataRowInfo;
                if (rowInfo != null)
                {
                    var formatElement = rowInfo.DataBoundItem as FormatElement;

                    if (formatElement != null)
                    {
                        // Reselecting the same link does not mark the control dirty.
                        if (!mSelectedSnippet.AppendedLink.Equals(formatElement.CellLocation))
                        {
                            mSelectedSnippet.AppendedLink = formatElement.CellLocation;
                            var row = gridItems.SelectedRows[0];
                            var selecteditem = row.DataBoundItem as WriteFunctionGridItem;
                            selecteditem.AppendedLink = formatElement.Key;
                            Dirty = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(cboSelectedLink_SelectedValueChanged));
            }
        }

        /// <summary>
        /// Updates the file name.
        /// </summary>
        /// <param name="sender">The object that generated the event.</param>
        /// <param name="e">The event arguments.</param>
        private void txtFileName_TextChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
            {
                return;
            }

            if (mSelectedSnippet == null)
            {
                return;
            }

            try
            {
                if (gridItems.SelectedRows.Count > 0)
                {
                    var row = gridItems.SelectedRows[0];
                    var selecteditem = row.DataBoundItem as WriteFunctionGridItem;

                    // Every keystroke writes through to the snippet; there is no commit on leave.
                    selecteditem.FileName = txtFileName.Text;
                    mSelectedSnippet.FileName = txtFileName.Text;

                    Dirty = true;
                }
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(txtFileName_TextChanged));
            }
        }

        /// <summary>
        /// Event handler for maximum append updates
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void updMaxAppend_ValueChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
            {
                return;
            }

            if (mSelectedSnippet == null)
            {
                return;
            }

            try
            {
                if (gridItems.SelectedRows.Count > 0)
                {
                    var row = gridItems.SelectedRows[0];
                    var selecteditem = row.DataBoundItem as WriteFunctionGridItem;
                    // The editor allows up to 9999999, which fits in an int.
                    int maxAppend = (int)numMaxAppend.Value;
                    selecteditem.MaxAppendVal = maxAppend;
                    mSelectedSnippet.MaxAppendValue = maxAppend;

                    Dirty = true;
                }
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(updMaxAppend_ValueChanged));
            }
        }

        /// <summary>
        /// Updates the file format.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void cboFileFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
            {
                return;
            }

            if (mSelectedSnippet == null)
            {
                return;
            }

            try
            {
                if (gridItems.SelectedRows.Count > 0)
                {
                    var row = gridItems.SelectedRows[0];
                    var selecteditem = row.DataBoundItem as WriteFunctionGridItem;
                    var fileFormat = (FileFormatIndexItem)cboFileFormat.SelectedValue;

                    selecteditem.FileFormat = fileFormat;
                    mSelectedSnippet.FileFormatIndex = fileFormat.Value;

                    Dirty = true;
                }
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(cboFileFormat_SelectedIndexChanged));
            }
        }

        /// <summary>
        /// Updates the file type.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void cboFileType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
            {
                return;
            }

            if (mSelectedSnippet == null)
            {
                return;
            }

            try
            {
                if (gridItems.SelectedRows.Count > 0)
                {
                    var row = gridItems.SelectedRows[0];
                    var selecteditem = row.DataBoundItem as WriteFunctionGridItem;
                    var fileType = (FileTypeItem)cboFileType.SelectedValue;

                    selecteditem.FileType = fileType;
                    mSelectedSnippet.FileTypeIndex = fileType.Value;

                    Dirty = true;
                }
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(cboFileType_SelectedIndexChanged));
            }
        }

        /// <summary>
        /// Updates the file write type.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void cboFileWriteType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
            {
                return;
            }

            if (mSelectedSnippet == null)
            {
                return;
            }

            try
            {
                if (gridItems.SelectedRows.Count > 0)
                {
                    var row = gridItems.SelectedRows[0];
                    var selecteditem = row.DataBoundItem as WriteFunctionGridItem;

                    var writeTypeItem = (WriteTypeItem)cboFileWriteType.SelectedValue;
                    selecteditem.WriteType = writeTypeItem;
                    mSelectedSnippet.WriteTypeIndex = writeTypeItem.Value;

                    Dirty = true;
                }
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(cboFileWriteType_SelectedIndexChanged));
            }
        }

        /// <summary>
        /// Updates the file contents.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void btnFormatString_Click(object sender, EventArgs e)
        {
            if (mSelectedSnippet != null)
            {
                if (mSelectedSnippet.FileContentsLocation.IsValid)
                {
                    // Open the "Expression selector"
                    IsDialogOpen = true;
                    Hashtable htParameters = new Hashtable();
                    htParameters.Add("EasyBuilderSystem", mEasyBuilderSystem);
                    htParameters.Add("SelectFormatBufferDialogType", typeof(SelectFormatBufferDialog));
                    mEasyBuilderSystem.OpenPropertySheet(mSelectedSnippet.FileContentsLocation, htParameters);
                }
            }
        }

        /// <summary>
        /// Updates the save graphics.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void chkSaveGraphicOverlays_CheckedChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
            {
                return;
            }

            if (mSelectedSnippet == null)
            {
                return;
            }

            try
            {
                if (gridItems.SelectedRows.Count > 0)
                {
                    var row = gridItems.SelectedRows[0];
                    var selecteditem = row.DataBoundItem as WriteFunctionGridItem;
                    selecteditem.SaveGraphics = chkSaveGraphicOverlays.Checked;
                    mSelectedSnippet.SaveGraphicOverlays = chkSaveGraphicOverlays.Checked;

                    Dirty = true;
                }
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(chkSaveGraphicOverlays_CheckedChanged));
            }
        }

        /// <summary>
        /// Updates the image size.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void cboImageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
            {
                return;
            }

            if (mSelectedSnippet == null)
            {
                return;
            }

            try
            {
                if (gridItems.SelectedRows.Count > 0)
                {
                    var row = gridItems.SelectedRows[0];
                    var selecteditem = row.DataBoundItem as WriteFunctionGridItem;
                    var imageSize = (ImageResolutionItem)cboImageSize.SelectedValue;

                    selecteditem.ImageSize = imageSize;
                    mSelectedSnippet.ImageSizeIndex = imageSize.Value;
                }
                else
                {
                    // With no selection, a change selects the first row instead of writing a
                    // value, and still marks the control dirty.
                    if (gridItems.RowCount > 0)
                    {
                        gridItems.Rows[0].IsSelected = true;
                    }
                }

                Dirty = true;
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(cboImageSize_SelectedIndexChanged));
            }
        }

        /// <summary>
        /// Updates the Reset Append Values.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void btnResetAppendValues_Click(object sender, EventArgs e)
        {
            try
            {
                // Reset applies to every snippet of this kind, not only the selected one.
                foreach (var snippet in mManager.GetWriteFunctionSnippets())
                {
                    snippet.ResetAppendValues();
                }

                Dirty = true;
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(btnResetAppendValues_Click));
            }
        }

        /// <summary>
        /// Updates the function device.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void cboDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
            {
                return;
            }

            if (mSelectedSnippet == null)
            {
                return;
            }

            try
            {
                if (gridItems.SelectedRows.Count > 0)
                {
                    var row = gridItems.SelectedRows[0];
                    var selecteditem = row.DataBoundItem as WriteFunctionGridItem;

                    // The device list holds boxed ints 1 to FtpDevices, so the cast matches the
                    // items added in InitializeDropDowns.
                    int deviceNo = (int)cboDevice.SelectedValue;
                    selecteditem.Device = deviceNo;
                    mSelectedSnippet.Device = deviceNo;

                    Dirty = true;
                }
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(cboDevice_SelectedIndexChanged));
            }
        }

        /// <summary>
        /// When the name box loses focus, update the snippet name
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void textBoxName_Leave(object sender, EventArgs e)
        {
            try
            {
                SetWriteImageName();
                // Marked dirty on every focus loss, even when the name was unchanged or rejected.
                Dirty = true;
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(textBoxName_Leave));
            }
        }

        /// <summary>
        /// Handles text entries of special keys
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The key event arguments.</param>
        private void textBoxName_KeyUp(object sender, KeyEventArgs e)
        {
            if (mSelectedSnippet == null)
            {
                return;
            }

            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    SetWriteImageName();
                    txtName.SelectAll();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    txtName.Text = mSelectedSnippet.Name;
                    txtName.SelectAll();
                }

                // Any key release, including navigation keys, marks the control dirty.
                Dirty = true;
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(textBoxName_KeyUp));
            }
        }

        /// <summary>
        /// Updates the append counter.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void chkAppend_CheckedChanged(object sender, EventArgs e)
        {
            UpdateAppendedValues();
        }

        /// <summary>
        /// Event handler for tool changes
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event args</param>
        private void HandleToolsChanged(object sender, ToolsChangedEventArgs e)
        {
            switch (e.Cause)
            {
                case ToolsChangedCauses.Reset:
                    // On reset the selection is dropped without rebuilding the grid; on load the
                    // grid is rebuilt from the manager.
                    mSelectedSnippet = null;
                    gridItems.ClearSelection();
                    break;

                case ToolsChangedCauses.Load:
                    SnippetsToImageGrid();
                    break;
            }
        }

        /// <summary>
        /// Event handler for delete events
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event args</param>
        private void HandlePreSnippetDelete(object sender, PreSnippetDeleteEventArgs e)
        {
            // The grid is emptied before the delete so no row refers to the snippet being removed.
            gridItems.ClearSelection();
            mGridItems.Clear();

            foreach (WriteFunctionSnippet snippet in mManager.GetWriteFunctionSnippets())
            {
                var condition = mBooleanSignals.Find(snippet.Condition);
                if (condition == null)
                {
                    cboCondition.Text = mUndefinedAppend.Key;
                }

                var link = mFormatElements.FirstOrDefault(elm => elm.CellLocation == snippet.AppendedLink);
                if (link == null)
                {
                    // Links whose cell is no longer available are reset to the undefined location.
                    snippet.AppendedLink = mUndefinedAppend.CellLocation;
                }
            }

            UpdateControls();
        }

        /// <summary>
        /// Event handler for results updates
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event args</param>
        private void HandleResultsChanged(object sender, EventArgs e)
        {
            UpdateFtpState();
        }

        /// <summary>
        /// Event handler for job updates
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event args</param>
        private void HandleJobChanged(object sender, EventArgs e)
        {
            try
            {
                mSelectedSnippet = null;
                if ((mEasyBuilderSystem != null) && (mEasyBuilderSystem.InSight != null))
                {
                    //// Don't update results if running from queue (otherwise we'll loose the info in the queue)
                    SolmetorResultSet results = mEasyBuilderSystem.InSight.Results;
                    // Rebuilding expressions while results come from the queue would replace the
                    // queued results.
                    if ((results == null) || !results.ResultsFromQueue)
                    {
                        // Both device numbers from the device list are refreshed.
                        UpdateWriteFunctions(1);
                        UpdateWriteFunctions(2);
                    }
                }
            }
            catch (Exception exc)
            {
                SolmetorTrace.LogCritical(exc, nameof(HandleJobChanged));
            }
        }
        #endregion
    }
}
