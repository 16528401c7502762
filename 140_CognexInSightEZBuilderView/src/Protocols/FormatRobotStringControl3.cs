/*
 * Edits an ordered list of cell-bound data values for a format-output protocol and previews the
 * protocol's output string as comma-separated segments, with segment i paired with grid row i.
 * Assigning Protocol takes its DataValues list and MaxDataValues, gathers candidate tags and
 * builds the grid rows. Add, Remove, Move Up, Move Down and decimal-places edits all change
 * mDataValues, set Dirty, then call UpdateItems. UpdateItems rebuilds every row from mDataValues,
 * assigns the list back to the protocol, then refreshes the preview and the enabled state of the
 * controls. Throughout, row i of the grid and mFormatItems[i] describe mDataValues[i], and
 * mIsUpdating keeps the selection handler quiet while rows are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using CIU = Cognex.InSight.Controls.UI;
using Cognex.InSight.Cell;

using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using System.Globalization;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Resources;
using System.Drawing;
using System.Text;
using System.ComponentModel;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public class FormatRobotStringControl3 : Cognex.InSight.EZBuilderView.ContextPane.EasyBuilderOpenDialogUserControl, Cognex.InSight.Controls.Display.EZBuilder.IEasyBuilderProtocolControl, Cognex.InSight.Controls.UI.Behavior.IHaveLayoutConstraints
    {
        #region Private members

        /// <summary>
        /// True only while UpdateItems clears and refills the rows, so selection events raised by
        /// that rebuild are ignored by lstFormatOutputItems_SelectedIndexChanged.
        /// </summary>
        bool mIsUpdating;

        /// <summary>
        /// Protocol being edited; null until the Protocol setter runs, and checked before each use
        /// outside the setter.
        /// </summary>
        IFormatOutputStringProtocol3 mProtocol;
        /// <summary>
        /// Cap taken from the protocol: Add stops appending once mDataValues reaches it, and the
        /// Add button is disabled when the row count reaches it.
        /// </summary>
        int mMaxDataValues;

        List<Cognex.InSight.Controls.Display.Internal.FormatBufferElement> mElements = new List<FormatBufferElement>();
        /// <summary>
        /// Data source of the grid; UpdateItems clears and refills it so entry i always describes
        /// mDataValues[i].
        /// </summary>
        readonly BindingList<Cognex.InSight.Controls.Display.Internal.FormatIODataItem> mFormatItems = new BindingList<Cognex.InSight.Controls.Display.Internal.FormatIODataItem>();
        /// <summary>
        /// Tags offered by the Add dialog: exposed Integer, Float or String cells that lie outside
        /// the protocol's own cell range.
        /// </summary>
        readonly List<SolmetorSymbolicTag> mOutputTags = new List<SolmetorSymbolicTag>();
        /// <summary>
        /// Ordered list that every edit changes; UpdateItems passes it back to the protocol when
        /// asked to.
        /// </summary>
        List<MelvirixDataValue> mDataValues = new List<MelvirixDataValue>();

        #endregion

        #region Designer members

        private System.ComponentModel.IContainer components;
        private CIU.TextBox txtMessageSize;
        private CIU.GridView lstFormatOutputItems;
        private CIU.Label lblMessageSize;
        private CIU.RichTextBox txtBufferDisplay;
        private CIU.Button btnFormatOutputRemove;
        private CIU.Button btnFormatOutputDataAdd;
        private CIU.Button btnFormatOutputMoveDown;
        private CIU.Button btnFormatOutputMoveUp;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private CIU.Label lblDecimalPlaces;
        private CIU.NumericEdit updDecimalPlaces;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

        #endregion

        public FormatRobotStringControl3()
        {
            // InitializeComponent creates the grid, so it has to run before InitializeGrid touches
            // it.
            InitializeComponent();
            InitializeGrid();
        }

        /// <summary>
        /// Binds the grid to mFormatItems and keeps only the Name, DataType and Value columns
        /// visible. Sorting is turned off because every handler maps a row's Index directly to
        /// mDataValues at the same index, which only holds while rows keep insertion order.
        /// </summary>
        private void InitializeGrid()
        {
            lstFormatOutputItems.SetPropertiesToList(true);
            lstFormatOutputItems.UseSmallStyleGridView();
            lstFormatOutputItems.EnableSorting = false;
            lstFormatOutputItems.EnableCustomSorting = false;

            lstFormatOutputItems.ShowColumnHeaders = true;
            lstFormatOutputItems.ShowCellBorders = false;

            // Bind Column Sorts
            lstFormatOutputItems.DataSource = mFormatItems;
            lstFormatOutputItems.Columns["Name"].HeaderText = Resources.EZBuilderView.NameCaption;
            lstFormatOutputItems.Columns["DataType"].HeaderText = Resources.EZBuilderView.GridColumnDataType;
            lstFormatOutputItems.Columns["Value"].HeaderText = Resources.EZBuilderView.ValueColumn;

            // Other bound properties of FormatIODataItem stay hidden; Error reaches the user only
            // through the red row color and tooltip set in RowFormatting.
            lstFormatOutputItems.Columns.HideAllExcept("Name", "DataType", "Value");

            lstFormatOutputItems.RowFormatting += lstFormatOutputItems_RowFormatting;
            lstFormatOutputItems.CellToolTipMode = CIU.GridView.GridViewCellToolTipMode.Auto;
        }

        /// <summary>
        /// Detaches the RowFormatting handler attached in InitializeGrid; called from
        /// Dispose(true).
        /// </summary>
        private void DisposeInternal()
        {
            lstFormatOutputItems.RowFormatting -= lstFormatOutputItems_RowFormatting;
        }

        /// <summary>
        /// Rebuilds the candidate tag list each time a non-null system becomes current; the
        /// previous system is not consulted.
        /// </summary>
        protected override void EZSystemChanged(EasyBuilderSystem previous)
        {
            if (mEasyBuilderSystem != null)
            {
                AssembleTags();
            }
        }

        /// <summary>
        /// Clears and refills mOutputTags from every exposed tag, dropping those inside the
        /// protocol's CellRange when a protocol is set and those whose cell type is not Integer,
        /// Float or String. Requires mEasyBuilderSystem to be set, since both callers read tags and
        /// cells from it.
        /// </summary>
        void AssembleTags()
        {
            mOutputTags.Clear();

            IEnumerable<SolmetorSymbolicTag> items = mEasyBuilderSystem.GetAllExposedSymbolicTags();

            foreach (SolmetorSymbolicTag item in items)
            {
                if (mProtocol != null)
                {
                    if (mProtocol.CellRange.Contains(item.Location))
                        continue;
                }
                SolmetorCell cell = mEasyBuilderSystem.GetCell(item.Location);

                if (cell.DataType == SolmetorCellDataType.Integer ||
                    cell.DataType == SolmetorCellDataType.Float ||
                    cell.DataType == SolmetorCellDataType.String)
                {
                    mOutputTags.Add(item);
                }
            }
        }

        /// <summary>
        /// Re-reads each existing row's value from its paired data value without rebuilding rows,
        /// so the selection and row order stay as they are. Nothing happens while the results are
        /// null.
        /// </summary>
        protected override void RefreshCurrentValues()
        {
            SolmetorResultSet results = mEasyBuilderSystem.InSight.Results;

            if (results != null)
            {
                // Read all format items from cells
                string value = String.Empty;

                for (int i = 0; i < mFormatItems.Count; i++)
                {
                    value = ReadValueFromCell(mDataValues[i]);
                    mFormatItems[i].Value = value;
                }

                //Update Buffer Display
                UpdateBufferDisplay();
            }
        }

        /// <summary>
        /// Shows the protocol's OutputString with the segments of the selected rows in bold, and
        /// shows its length. Example: "12,3.50,abc" with row 1 selected splits into "12", "3.50"
        /// and "abc"; when i is 1, sb holds "12," (length 3), so the offset {3, 4} is saved and
        /// "3.50" is bolded. With no protocol the box and size show an empty string and 0, and the
        /// error provider is left as it was.
        /// </summary>
        private void UpdateBufferDisplay()
        {
            string bufferDisplay = String.Empty;
            if (mProtocol != null)
            {
                string outputString = mProtocol.OutputString;
                if (outputString != null)
                {
                    bufferDisplay = outputString;
                }

                int stringLenth = mProtocol.OutputStringLength;
                string err = String.Empty;

                // Lengths over 255 put an error marker on the size box; an empty error string
                // clears any earlier marker. The check uses OutputStringLength, while the size box
                // shows the display string's Length.
                if (stringLenth > 255)
                {
                    err = Resources.EZBuilderView.MaximumStringLengthExceeded;
                }

                errorProvider.SetError(txtMessageSize, err);
            }

            // Let's color the selected ones in the buffer display, as well.
            try
            {
                // This is where we save the start and stop locations of the selected items in the buffer.
                // We will first make the whole string black, then go in and bold the selected bits.
                List<int[]> offsets = new List<int[]>(bufferDisplay.Length);

                // Get out the selected indices
                int[] selection = lstFormatOutputItems.SelectedRows.Select(r => r.Index).ToArray();

                // Use a string builder
                StringBuilder sb = new StringBuilder();

                // Split the input into segments
                string[] segments = bufferDisplay.Split(',');
                // Re-joining the segments with commas rebuilds the same text, but it also lets the
                // start of each segment be recorded as it is appended.
                for (int i = 0; i < segments.Length; i++)
                {
                    // Add commas back in at the front of everything but the first item
                    string val = segments[i];
                    if (i != 0)
                    {
                        sb.Append(",");
                    }

                    // Is this a selected index? If so, we want to save off the start index and length
                    bool isSelected = selection.Contains(i);
                    if (isSelected)
                    {
                        // Saved before val is appended, so sb.Length is exactly where this segment
                        // starts.
                        offsets.Add(new int[] { sb.Length, val.Length });
                    }

                    // Append the value
                    sb.Append(val);
                }

                // Show sb contents
                txtBufferDisplay.Text = sb.ToString();

                // First, make the whole thing black.
                txtBufferDisplay.SelectAll();
                // The whole text is reset to regular black first so bold from an earlier selection
                // does not remain.
                txtBufferDisplay.SelectionColor = System.Drawing.Color.Black;
                txtBufferDisplay.SelectionFont = new Font(txtBufferDisplay.Font, FontStyle.Regular);

                // Now, go through and bold the selected items
                if (offsets.Count > 0)
                {
                    foreach (int[] area in offsets)
                    {
                        int start = area[0];
                        int length = area[1];

                        // Select followed by the Selection properties formats only this span.
                        txtBufferDisplay.Select(start, length);
                        txtBufferDisplay.SelectionColor = System.Drawing.Color.Black;
                        txtBufferDisplay.SelectionFont = new Font(txtBufferDisplay.Font, FontStyle.Bold);
                    }
                }
            }
            catch
            {
                // If something goes wrong with bolding stuff in the buffer, just show the buffer.
                txtBufferDisplay.Text = bufferDisplay;
            }

            // Now show the actual buffer length
            txtMessageSize.Text = bufferDisplay.Length.ToString();

        }

        /// <summary>
        /// A state change can flip the Online and Offline checks that UpdateEnables relies on.
        /// </summary>
        protected override void OnInSightStateChanged(EventArgs e)
        {
            UpdateEnables();
        }

        #region IEasyBuilderProtocolControl Members

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IFormatOutputStringProtocol3 Protocol
        {
            get
            {
                return mProtocol;
            }
            // Assigning null only clears mProtocol; the grid and mDataValues keep their earlier
            // contents. A non-null protocol rebuilds the rows with index -1, which matches no row,
            // so nothing is selected. It passes false so that loading alone does not write
            // DataValues back to the protocol.
            set
            {
                mProtocol = value;
                if (mProtocol != null)
                {
                    mDataValues = mProtocol.DataValues;
                    mMaxDataValues = mProtocol.MaxDataValues;
                    AssembleTags();
                    UpdateItems(-1,false);
                }

            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool Dirty
        {
            get
            {
                return mDirty;
            }
            // DirtyChanged is raised only on a change from false to true; clearing the flag, or
            // setting it again while it is already set, raises nothing.
            set
            {
                if (mDirty != value)
                {
                    mDirty = value;
                    if (mDirty && DirtyChanged != null)
                    {
                        DirtyChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler DirtyChanged;
        bool mDirty;
        #endregion

        /// <summary>
        /// Loads the first selected row's decimal places into the numeric edit. ValueChanged is
        /// detached around that assignment; if it stayed attached, updDecimalPlaces_ValueChanged
        /// would copy this value onto every selected data value and mark the control dirty.
        /// </summary>
        private void lstFormatOutputItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mIsUpdating) return;

            if (lstFormatOutputItems.SelectedRows.Count > 0)
            {
                int index = lstFormatOutputItems.SelectedRows[0].Index;

                if (index >= 0 && index < mDataValues.Count)
                {
                    updDecimalPlaces.ValueChanged -= updDecimalPlaces_ValueChanged;
                    updDecimalPlaces.Value = mDataValues[index].DecimalPlaces;
                    updDecimalPlaces.ValueChanged += updDecimalPlaces_ValueChanged;
                }
            }

            UpdateEnables();
            UpdateBufferDisplay();
        }

        /// <summary>
        /// Rows whose item carries a non-empty Error are drawn red, with the error text as their
        /// tooltip.
        /// </summary>
        void lstFormatOutputItems_RowFormatting(object sender, Telerik.WinControls.UI.RowFormattingEventArgs e)
        {
            FormatIODataItem item = e.RowElement.Data.DataBoundItem as FormatIODataItem;
            if (item.Error != null && item.Error.Length > 0)
            {
                e.RowElement.ForeColor = Color.Red;
                e.RowElement.ToolTipText = item.Error;
            }
        }

        /// <summary>
        /// Opens the selection dialog over mOutputTags. When the result is OK with at least one
        /// pick, it appends one data value per chosen element in order until mMaxDataValues is
        /// reached, then warns once and drops the rest. Example: a cap of 10, 8 values and 4 picks
        /// adds 2, shows the warning and discards 2. The rows are then rebuilt with the last row
        /// selected and the list written to the protocol.
        /// </summary>
        private void btnFormatOutputDataAdd_Click(object sender, EventArgs e)
        {
            IsDialogOpen = true;

            SelectFormatBufferDialog dlg = new SelectFormatBufferDialog();
            dlg.DisplayTitle = String.Format(Resources.EZBuilderView.SelectOutputDataDialogTitle, mEasyBuilderSystem.InSight.Sensor.HostName);

            dlg.Setup(FormatElement.Converter(mEasyBuilderSystem.InSight.Results, mOutputTags));
            mEasyBuilderSystem.Display.OpenDialog(dlg, true, true);
            if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK && dlg.SelectedFormatStrings.Count > 0)
            {
                // Mark it for saving
                Dirty = true;

                foreach (FormatElement element in dlg.SelectedFormatStrings)
                {
                    if (mDataValues.Count >= mMaxDataValues)
                    {
                        SolmetorMessageBox.Show(Resources.EZBuilderView.FormatItemsCouldNotBeStored,
                            Resources.EZBuilderView.FormatItemsCouldNotBeStoredCaption,
                            SolmetorMessageBoxButtons.OK,
                            SolmetorMessageBoxIcons.Warning);
                        break;
                    }
                    mDataValues.Add(new MelvirixDataValue(element.CellLocation));
                }

                UpdateItems(mDataValues.Count - 1, true);
            }
        }

        /// <summary>
        /// Single-index form of UpdateItems; -1 selects no row.
        /// </summary>
        private void UpdateItems(int index, bool updateProtocol)
        {
            List<int> indices = new List<int>();
            indices.Add(index);
            UpdateItems(indices, updateProtocol);
        }

        /// <summary>
        /// Rebuilds every row from mDataValues, selecting rows whose positions are in indices. Each
        /// row is selected right after it is added, so Rows[parsedIndex] already exists when it is
        /// used. Afterwards the first selected row is scrolled into view, the list is written to
        /// the protocol when updateProtocol is true, and the preview and enables are refreshed.
        /// Requires InSight.Results to be non-null.
        /// </summary>
        private void UpdateItems(List<int> indices, bool updateProtocol)
        {
            mIsUpdating = true;
            mFormatItems.Clear();

            foreach (MelvirixDataValue dataVal in mDataValues)
            {
                FormatIODataItem formatItem = new FormatIODataItem();
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[dataVal.Location];
                if (cell != null)
                {
                    // A row is named by its cell's symbolic tag when it has one, and by the cell
                    // location text when it does not.
                    if (!String.IsNullOrEmpty(cell.SymbolicTag))
                    {
                        formatItem.Name = cell.SymbolicTag;
                    }
                    else
                    {
                        formatItem.Name = cell.Location.ToString();
                    }

                    // Only Integer, Float and String get a type label; any other cell type shows
                    // an empty DataType.
                    switch (cell.DataType)
                    {
                        case SolmetorCellDataType.Integer:
                            formatItem.DataType = Resources.EZBuilderView.Integer;
                            break;
                        case SolmetorCellDataType.Float:
                            formatItem.DataType = Resources.EZBuilderView.FloatingPoint;
                            break;
                        case SolmetorCellDataType.String:
                            formatItem.DataType = Resources.EZBuilderView.String;
                            break;
                        default:
                            formatItem.DataType = String.Empty;
                            break;
                    }

                    formatItem.Value = ReadValueFromCell(dataVal);
                }
                else
                {
                    // A data value whose cell no longer exists still gets a row, named by its location.
                    formatItem.Name = dataVal.Location.ToString();
                    formatItem.DataType = String.Empty;
                    formatItem.Value = String.Empty;
                }

                mFormatItems.Add(formatItem);

                // Every data value gets a row, so row i stays paired with data value i.
                int parsedIndex = mFormatItems.Count - 1;
                if (indices.Contains(parsedIndex))
                {
                    lstFormatOutputItems.Rows[parsedIndex].IsSelected = true;
                }
            }
            // Cleared before EnsureVisible and the refresh calls, so later selection changes are
            // handled normally again.
            mIsUpdating = false;

            if (lstFormatOutputItems.SelectedRows.Count > 0)
            {
                lstFormatOutputItems.SelectedRows[0].EnsureVisible();
            }

            if (updateProtocol && mProtocol != null)
            {
                mProtocol.DataValues = mDataValues;
            }

            UpdateBufferDisplay();
            UpdateEnables();
        }

        /// <summary>
        /// Formats a data value's cell as text. Missing cells, cells in error and unmatched types
        /// give an empty string. The exact runtime type is compared with ==, so a subclass of any
        /// listed type falls through to an empty string. The listed exceptions are swallowed and
        /// leave the empty string; any other exception reaches the caller.
        /// </summary>
        private string ReadValueFromCell(MelvirixDataValue val)
        {
            string cellValue = String.Empty;
            // The doubled braces stay as literal braces, so 2 decimal places yields "{0:f2}", and
            // a value of 3.14159 is shown as "3.14" in the current culture.
            string decimalFormat = String.Format("{{0:f{0}}}", val.DecimalPlaces);
            SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[val.Location];
            if (cell != null && !cell.Error)
            {
                Type type = cell.GetType();

                try
                {
                    if (type == typeof(SolmetorCellEditString))
                    {
                        SolmetorCellEditString stringCell = (SolmetorCellEditString)cell;
                        cellValue = stringCell.Text;
                    }
                    else if (type == typeof(SolmetorCellEditFloat))
                    {
                        SolmetorCellEditFloat floatCell = (SolmetorCellEditFloat)cell;
                        cellValue = string.Format(decimalFormat, floatCell.Value);
                    }
                    else if (type == typeof(SolmetorCellEditInt))
                    {
                        SolmetorCellEditInt intCell = (SolmetorCellEditInt)cell;
                        cellValue = intCell.Value.ToString(CultureInfo.CurrentCulture);
                    }
                    else if (type == typeof(SolmetorCellListBox))
                    {
                        SolmetorCellListBox listBox = (SolmetorCellListBox)cell;
                        cellValue = listBox.Value.ToString(CultureInfo.CurrentCulture);
                    }
                    else if (type == typeof(SolmetorCellCheckBox))
                    {
                        SolmetorCellCheckBox checkBox = (SolmetorCellCheckBox)cell;
                        // A check box is shown as "1" when checked and "0" when not.
                        cellValue = checkBox.Checked ? "1" : "0";
                    }
                    else if (type == typeof(SolmetorCellFloat))
                    {
                        SolmetorCellFloat floatCell = (SolmetorCellFloat)cell;
                        cellValue = string.Format(decimalFormat, floatCell.Value);
                    }
                    else if (type == typeof(SolmetorCellInt))
                    {
                        SolmetorCellInt intCell = (SolmetorCellInt)cell;
                        cellValue = intCell.Value.ToString(CultureInfo.CurrentCulture);
                    }
                    else if (type == typeof(SolmetorCellString))
                    {
                        SolmetorCellString stringCell = (SolmetorCellString)cell;
                        cellValue = stringCell.Text;
                    }

                }
                catch (SolmetorNetworkException)
                {
                    // Network error.  Ignore exception.
                }
                catch (SolmetorNotConnectedException)
                {
                    // Not connected to InSight.  Ignore exception.
                }
                catch (ArgumentException)
                {
                    // Use of read only property with the FormatRobotString protocol.  Ignore exception.
                }
                catch (SolmetorExpressionException)
                {
                    // Use of incompatible cell type with the FormatRobotString protocol.  Ignore exception.
                }
                catch (SolmetorInSightLockedException)
                {
                    // InSight locked.  Ignore exception.
                }
            }
            return cellValue;
        }

        private void btnFormatOutputRemove_Click(object sender, EventArgs e)
        {
            RemoveFromFormatOutput();
        }

        /// <summary>
        /// Removes the selected rows from mDataValues from the highest index down, so each later
        /// RemoveAt still points at the intended item. focusIndex ends as the largest index removed
        /// and is clamped to the new last row. Example: with 5 rows, removing rows 1 and 3 leaves 3
        /// values; focusIndex 3 is at least 3, so row 2 is selected. Removing every row leaves -1,
        /// and no row is selected.
        /// </summary>
        private void RemoveFromFormatOutput()
        {
            Dirty = true;

            // When we are done, focus back on the previously selected index
            int focusIndex = -1;

            // Remove the selection
            List<int> selectedIndices = lstFormatOutputItems.SelectedRows.Select(r => r.Index).OrderByDescending(x => x).ToList();
            for (int i = 0; i < selectedIndices.Count; i++)
            {
                int index = selectedIndices[i];
                if (index >= 0 && index < mDataValues.Count)
                {
                    mDataValues.RemoveAt(index);

                    if (index > focusIndex)
                    {
                        focusIndex = index;
                    }
                }
            }

            // If the index we would wind up on doesn't exist anymore, focus on the last item
            if (focusIndex >= mDataValues.Count)
            {
                focusIndex = mDataValues.Count - 1;
            }

            // Update the buffer size
            UpdateItems(focusIndex, true); // The protocol also gets updated
        }

        /// <summary>
        /// Selected indexes are processed in ascending order so a contiguous block moves up
        /// together: for rows 2 and 3, 2 moves to 1 and then 3 moves to 2. Index 0 fails the guard
        /// and stays in place. Each index is then decremented so UpdateItems reselects the moved
        /// rows at their new positions, and the result is written to the protocol.
        /// </summary>
        private void btnFormatOutputMoveUp_Click(object sender, EventArgs e)
        {
            using (lstFormatOutputItems.SaveSelectedState(r => ((FormatIODataItem)r.DataBoundItem).Name))
            {
                Dirty = true;

                // Get the selected indexes
                List<int> indexes = new List<int>();
                for (int i = 0; i < lstFormatOutputItems.SelectedRows.Count; i++)
                {
                    indexes.Add(lstFormatOutputItems.SelectedRows[i].Index);
                }
                indexes.Sort();

                for (int j = 0; j < indexes.Count; j++)
                {
                    int index = indexes[j];
                    if (index > 0 && index < mDataValues.Count)
                    {
                        MelvirixDataValue dataValue = mDataValues[index];
                        mDataValues.RemoveAt(index);
                        mDataValues.Insert(--index, dataValue);
                    }
                }

                // Keep the moved items selected
                for (int k = 0; k < indexes.Count; k++)
                {
                    indexes[k] = indexes[k] - 1;
                }

                UpdateItems(indexes, true);
            }

            UpdateEnables();
        }

        /// <summary>
        /// Processes indexes from the highest down so a contiguous block moves down together
        /// without the items swapping places. The last row fails the guard and stays. Indexes are
        /// incremented afterwards so the moved rows stay selected.
        /// </summary>
        private void btnFormatOutputMoveDown_Click(object sender, EventArgs e)
        {
            using (lstFormatOutputItems.SaveSelectedState(r => ((FormatIODataItem)r.DataBoundItem).Name))
            {
                Dirty = true;

                // Get the selected indexes
                List<int> indexes = new List<int>();
                for (int i = 0; i < lstFormatOutputItems.SelectedRows.Count; i++)
                {
                    indexes.Add(lstFormatOutputItems.SelectedRows[i].Index);
                }
                indexes.Sort();

                for (int j = indexes.Count - 1; j >= 0; j--)
                {
                    int index = indexes[j];
                    if (index >= 0 && index < mDataValues.Count - 1)
                    {
                        MelvirixDataValue dataValue = mDataValues[index];
                        mDataValues.RemoveAt(index);
                        mDataValues.Insert(++index, dataValue);
                    }
                }

                // Keep the moved items selected
                for (int k = 0; k < indexes.Count; k++)
                {
                    indexes[k] = indexes[k] + 1;
                }

                UpdateItems(indexes, true);
            }

            UpdateEnables();

        }

        /// <summary>
        /// Every control is disabled unless the system, InSight and Results exist and the state is
        /// not Offline; the editing controls also need the state to be exactly Online. Move Up
        /// needs the top selected row below row 0, and Move Down needs the bottom selected row
        /// above the last one. Example: with 5 rows and rows 0 and 2 selected, Up is off (minimum
        /// 0) and Down is on (2 is less than 4).
        /// </summary>
        private void UpdateEnables()
        {
            bool insightRunning = mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null && mEasyBuilderSystem.InSight.State != SolmetorInSightState.Offline;
            if (!insightRunning)
            {
                btnFormatOutputRemove.Enabled = false;
                btnFormatOutputMoveUp.Enabled = false;
                btnFormatOutputMoveDown.Enabled = false;
                updDecimalPlaces.Enabled = false;
                btnFormatOutputDataAdd.Enabled = false;
                return;
            }

            bool inSightOnline = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online;

            int selectedCount = lstFormatOutputItems.SelectedRows.Count;
            if (selectedCount > 0)
            {
                int minSelect = lstFormatOutputItems.SelectedRows.Min(r => r.Index);
                int maxSelect = lstFormatOutputItems.SelectedRows.Max(r => r.Index);

                btnFormatOutputRemove.Enabled = inSightOnline;
                btnFormatOutputMoveUp.Enabled = (inSightOnline && minSelect > 0);
                btnFormatOutputMoveDown.Enabled = (inSightOnline && maxSelect < mFormatItems.Count - 1);

                bool allowDecimalPlaceEdit = false;
                // The first selected row whose cell exists decides the result: decimal places can
                // be edited only when that cell is Float, and the rows after it are not examined.
                for (int i = 0; i < selectedCount; i++)
                {
                    int index = lstFormatOutputItems.SelectedRows[i].Index;
                    if (index >= 0 && index < mDataValues.Count)
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[mDataValues[index].Location];
                        if (cell != null)
                        {
                            allowDecimalPlaceEdit = cell.DataType == SolmetorCellDataType.Float;
                            break;
                        }
                    }
                }
                updDecimalPlaces.Enabled = inSightOnline && allowDecimalPlaceEdit;
            }
            else
            {
                btnFormatOutputRemove.Enabled = false;
                btnFormatOutputMoveUp.Enabled = false;
                btnFormatOutputMoveDown.Enabled = false;
                updDecimalPlaces.Enabled = false;
            }
            // Add stays available only while Online and while the row count is below the
            // protocol's cap, whatever the selection.
            btnFormatOutputDataAdd.Enabled = inSightOnline && (mFormatItems.Count < mMaxDataValues);

        }

        #region Keyboard handling

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Delete removes the selected rows when Remove is enabled and the decimal places box is
            // not being edited, and is still passed on to the base handler.
            if (keyData == System.Windows.Forms.Keys.Delete && btnFormatOutputRemove.Enabled && !updDecimalPlaces.ContainsFocus)
            {
                RemoveFromFormatOutput();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region CIU.IHaveLayoutConstraints Members

        /// <summary>
        /// Asks the hosting layout to autosize the buttons.
        /// </summary>
        CIU.Behavior.LayoutConstraints CIU.Behavior.IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new CIU.Behavior.LayoutConstraints() { ButtonsShouldAutosize = true };
        }

        #endregion

        #region Disposable Members
        /// <summary>
        /// Detaches the grid's RowFormatting handler before the designer components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeInternal();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Also wired to the numeric edit's Leave event, and text changes are not auto-committed,
        /// so leaving the box applies a typed value as well. The value, truncated to int and capped
        /// at 6 by the designer's Maximum, is copied onto every selected data value whatever its
        /// cell type. Only when at least one value differs are the rows rebuilt with the same
        /// selection and the list written to the protocol.
        /// </summary>
        private void updDecimalPlaces_ValueChanged(object sender, EventArgs e)
        {
            bool changed = false;

            using (lstFormatOutputItems.SaveSelectedState(r => ((FormatIODataItem)r.DataBoundItem).Name))
            {
                for (int i = 0; i < lstFormatOutputItems.SelectedRows.Count; i++)
                {
                    int index = lstFormatOutputItems.SelectedRows[i].Index;

                    int newValue = (int)updDecimalPlaces.Value;
                    if (mDataValues[index].DecimalPlaces != newValue)
                    {
                        Dirty = true;
                        mDataValues[index].DecimalPlaces = (int)updDecimalPlaces.Value;
                        changed = true;
                    }
                }

                if (changed)
                {
                    UpdateItems(lstFormatOutputItems.SelectedRows.Select(r => r.Index).ToList(), true);
                }
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout. The grid and the read-only preview sit side by side in the first row,
        /// with the button strip below spanning both columns. It also wires the grid's
        /// SelectionChanged and the numeric edit's ValueChanged and Leave events to the handlers
        /// above, and sets the decimal-places maximum to 6.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatRobotStringControl3));
            this.txtMessageSize = new CIU.TextBox();
            this.lblMessageSize = new CIU.Label();
            this.txtBufferDisplay = new CIU.RichTextBox();
            this.btnFormatOutputRemove = new CIU.Button();
            this.btnFormatOutputDataAdd = new CIU.Button();
            this.btnFormatOutputMoveDown = new CIU.Button();
            this.btnFormatOutputMoveUp = new CIU.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lstFormatOutputItems = new CIU.GridView();
            this.updDecimalPlaces = new CIU.NumericEdit();
            this.lblDecimalPlaces = new CIU.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputDataAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputMoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputMoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFormatOutputItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFormatOutputItems.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updDecimalPlaces)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDecimalPlaces)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtMessageSize
            // 
            resources.ApplyResources(this.txtMessageSize, "txtMessageSize");
            this.txtMessageSize.Name = "txtMessageSize";
            this.txtMessageSize.ReadOnly = true;
            this.txtMessageSize.RootElement.MinSize = new System.Drawing.Size(32, 20);
            this.txtMessageSize.TabStop = false;
            this.txtMessageSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMessageSize
            // 
            resources.ApplyResources(this.lblMessageSize, "lblMessageSize");
            this.lblMessageSize.BackColor = System.Drawing.Color.Transparent;
            this.lblMessageSize.Name = "lblMessageSize";
            // 
            // txtBufferDisplay
            // 
            this.txtBufferDisplay.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtBufferDisplay, "txtBufferDisplay");
            this.txtBufferDisplay.Name = "txtBufferDisplay";
            this.txtBufferDisplay.Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fnil\\fcharset0 Courier New;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs18\\par\r\n}\r\n";
            this.txtBufferDisplay.SelectionBackColor = System.Drawing.SystemColors.Window;
            this.txtBufferDisplay.SelectionColor = System.Drawing.Color.Black;
            this.txtBufferDisplay.SelectionFont = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBufferDisplay.ReadOnly = true;
            // 
            // btnFormatOutputRemove
            // 
            this.btnFormatOutputRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFormatOutputRemove, "btnFormatOutputRemove");
            this.btnFormatOutputRemove.Name = "btnFormatOutputRemove";
            this.btnFormatOutputRemove.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFormatOutputRemove.Click += new System.EventHandler(this.btnFormatOutputRemove_Click);
            // 
            // btnFormatOutputDataAdd
            // 
            this.btnFormatOutputDataAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFormatOutputDataAdd, "btnFormatOutputDataAdd");
            this.btnFormatOutputDataAdd.Name = "btnFormatOutputDataAdd";
            this.btnFormatOutputDataAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFormatOutputDataAdd.Click += new System.EventHandler(this.btnFormatOutputDataAdd_Click);
            // 
            // btnFormatOutputMoveDown
            // 
            this.btnFormatOutputMoveDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFormatOutputMoveDown, "btnFormatOutputMoveDown");
            this.btnFormatOutputMoveDown.Name = "btnFormatOutputMoveDown";
            this.btnFormatOutputMoveDown.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFormatOutputMoveDown.Click += new System.EventHandler(this.btnFormatOutputMoveDown_Click);
            // 
            // btnFormatOutputMoveUp
            // 
            this.btnFormatOutputMoveUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFormatOutputMoveUp, "btnFormatOutputMoveUp");
            this.btnFormatOutputMoveUp.Name = "btnFormatOutputMoveUp";
            this.btnFormatOutputMoveUp.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFormatOutputMoveUp.Click += new System.EventHandler(this.btnFormatOutputMoveUp_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // lstFormatOutputItems
            // 
            resources.ApplyResources(this.lstFormatOutputItems, "lstFormatOutputItems");
            this.lstFormatOutputItems.MasterTemplate.AllowCellContextMenu = false;
            this.lstFormatOutputItems.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lstFormatOutputItems.Name = "lstFormatOutputItems";
            this.lstFormatOutputItems.ShowCellToolTips = false;
            this.lstFormatOutputItems.SelectionChanged += new System.EventHandler(this.lstFormatOutputItems_SelectedIndexChanged);
            // 
            // updDecimalPlaces
            // 
            resources.ApplyResources(this.updDecimalPlaces, "updDecimalPlaces");
            this.updDecimalPlaces.AutoCommitOnTextChanged = false;
            this.updDecimalPlaces.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.updDecimalPlaces.Name = "updDecimalPlaces";
            this.updDecimalPlaces.RootElement.MinSize = new System.Drawing.Size(38, 20);
            this.updDecimalPlaces.TabStop = false;
            this.updDecimalPlaces.ValueChanged += new System.EventHandler(this.updDecimalPlaces_ValueChanged);
            this.updDecimalPlaces.Leave += new System.EventHandler(this.updDecimalPlaces_ValueChanged);
            // 
            // lblDecimalPlaces
            // 
            resources.ApplyResources(this.lblDecimalPlaces, "lblDecimalPlaces");
            this.lblDecimalPlaces.BackColor = System.Drawing.Color.Transparent;
            this.lblDecimalPlaces.Name = "lblDecimalPlaces";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lstFormatOutputItems, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtBufferDisplay, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnFormatOutputDataAdd, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtMessageSize, 9, 0);
            this.tableLayoutPanel2.Controls.Add(this.updDecimalPlaces, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblMessageSize, 8, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblDecimalPlaces, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnFormatOutputRemove, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnFormatOutputMoveUp, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnFormatOutputMoveDown, 3, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // FormatRobotStringControl3
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FormatRobotStringControl3";
            ((System.ComponentModel.ISupportInitialize)(this.txtMessageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputDataAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputMoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatOutputMoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFormatOutputItems.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFormatOutputItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updDecimalPlaces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDecimalPlaces)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
