/*
 * Shows discrete I/O line settings in an editable grid grouped by line type, with one row per
 * input or output side of a line. BindModel rebuilds the binding source from a model's table,
 * pairing input and output items for lines that offer direction choices, and decides which columns
 * are visible. Grid events then use GetItem to reach each row's DiscreteSettingsItem: formatting
 * draws text through GetText and enablement through GetIsEnabled, begin-edit cancels edits on
 * disabled cells, editor initialization fills each drop-down from the item, value changes are
 * written back to the current cell, and the command column opens the item's details.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Sensor;
using Telerik.WinControls;
using Telerik.WinControls.UI;


namespace Cognex.InSight.Controls.Display.Internal {
    internal partial class DiscreteSettingsGridControl : UserControl {
        #region Columns

        /// <summary>
        /// The columns are built in InitializeColumns rather than by the designer. The helpers and
        /// handlers identify a column by comparing references against these fields, so each field
        /// must hold the instance that was actually added to the grid.
        /// </summary>
        private GridViewTextBoxColumn clmnType;
        private GridViewImageColumn clmnIcon;
        private GridViewTextBoxColumn clmnLabel;
        private GridViewIndicatedComboBoxColumn clmnDirection;
        private GridViewTextBoxColumn clmnName;
        private GridViewIndicatedComboBoxColumn clmnSignalType;
        private GridViewIndicatedComboBoxColumn clmnEdgeType;
        private GridViewIndicatedMultiComboBoxColumn clmnJobResult;
        private GridViewIndicatedComboBoxColumn clmnForced;
        private GridViewCommandColumn clmnDetails;

        #endregion

        /// <summary>
        /// Incremented by gridLines_CellFormatting each time a Details cell element is not a
        /// GridCommandCellElement.
        /// </summary>
        private int mCellFormattingAssertCount;

        #region Construction

        /// <summary>
        /// InitializeComponent must run first, because both setup methods use gridLines and
        /// bsLines, which are created there.
        /// </summary>
        public DiscreteSettingsGridControl() {
            InitializeComponent();

            InitializeGridView();

            InitializeColumns();
        }

        /// <summary>
        /// Initialize properties.
        /// </summary>
        private void InitializeGridView() {
            gridLines.AllowAddNewRow = false;
            gridLines.AllowAutoSizeColumns = false;
            gridLines.AllowColumnChooser = false;
            gridLines.AllowColumnReorder = false;
            gridLines.AllowColumnResize = true;
            gridLines.AllowDeleteRow = false;
            gridLines.AllowDragToGroup = false;
            gridLines.AllowEditRow = true;
            gridLines.AllowMultiColumnSorting = true;
            gridLines.AllowRowReorder = false;
            gridLines.AllowRowResize = false;
            // Columns are added by hand in InitializeColumns, so automatic generation stays off;
            // otherwise the grid could add extra columns for the bound item type's properties.
            gridLines.AutoGenerateColumns = false;
            gridLines.AutoGenerateHierarchy = false;
            gridLines.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gridLines.AutoSizeRows = false;
            // Typing starts an edit, but gridLines_CellBeginEdit can still cancel it for cells
            // that GetIsEnabled reports as disabled.
            gridLines.BeginEditMode = RadGridViewBeginEditMode.BeginEditOnKeystroke;
            gridLines.EnableSorting = true;
            gridLines.HideSelection = false;
            gridLines.MultiSelect = false;
            gridLines.ReadOnly = false;
            gridLines.SelectionMode = GridViewSelectionMode.FullRowSelect;
            gridLines.ShowRowHeaderColumn = false;
            gridLines.ShowItemToolTips = true;


            // Grouping by Type is set up in code. Because the group panel is hidden and
            // AllowDragToGroup is off, users cannot change the grouping. ShowGroupedColumns false
            // also hides the Type column while it is grouped.
            gridLines.ShowGroupPanel = false;
            gridLines.ShowGroupedColumns = false;
            gridLines.TableElement.RowHeight = 24;
            gridLines.TableElement.GroupHeaderHeight = 24;
        }

        /// <summary>
        /// Initialize columns, subscribe to events.
        /// </summary>
        private void InitializeColumns() {

            // Type
            clmnType = new GridViewTextBoxColumn("Type");
            clmnType.HeaderText = InSightDisplay.IOTypeHeader;
            clmnType.LockColumnWidth(100);
            gridLines.Columns.Add(clmnType);

            // Icon
            clmnIcon = new GridViewImageColumn("Icon");
            // BindModel shows this column only when at least one bound item has an Icon.
            clmnIcon.HeaderText = "";
            clmnIcon.LockColumnWidth(20);
            clmnIcon.ImageAlignment = ContentAlignment.MiddleCenter;
            clmnIcon.ImageLayout = ImageLayout.Zoom;
            gridLines.Columns.Add(clmnIcon);

            // Label
            clmnLabel = new GridViewTextBoxColumn("Label");
            // The column is read-only whatever IsLabelEnabled says; that flag only changes how
            // enabled the cell looks during formatting.
            clmnLabel.HeaderText = "";
            clmnLabel.ReadOnly = true;
            clmnLabel.LockColumnWidth(80);
            gridLines.Columns.Add(clmnLabel);

            // Direction
            clmnDirection = new GridViewIndicatedComboBoxColumn("Direction");
            clmnDirection.HeaderText = InSightDisplay.IODirectionHeader;
            // "Value" and "Text" match the RadListDataItem properties that InitializeDropDown
            // loads into the editor and that GetText uses for lookups.
            clmnDirection.ValueMember = "Value";
            clmnDirection.DisplayMember = "Text";
            clmnDirection.LockColumnWidth(100);
            gridLines.Columns.Add(clmnDirection);

            // Name
            clmnName = new GridViewTextBoxColumn("Name");
            clmnName.HeaderText = InSightDisplay.IONameHader;
            gridLines.Columns.Add(clmnName);

            // SignalType
            clmnSignalType = new GridViewIndicatedComboBoxColumn("SignalType");
            clmnSignalType.HeaderText = InSightDisplay.IOSignalTypeHeader;
            clmnSignalType.ValueMember = "Value";
            clmnSignalType.DisplayMember = "Text";
            gridLines.Columns.Add(clmnSignalType);

            // EdgeType
            clmnEdgeType = new GridViewIndicatedComboBoxColumn("EdgeType");
            clmnEdgeType.HeaderText = InSightDisplay.IOEdgeTypeHeader;
            clmnEdgeType.ValueMember = "Value";
            clmnEdgeType.DisplayMember = "Text";
            gridLines.Columns.Add(clmnEdgeType);

            // JobResult
            clmnJobResult = new GridViewIndicatedMultiComboBoxColumn("JobResult");
            // No ValueMember is set here; InitiailizeJobResultEditor binds the editor's display
            // and value to the "Key" field instead.
            clmnJobResult.HeaderText = InSightDisplay.IOJobResultHeader;
            gridLines.Columns.Add(clmnJobResult);

            // Force
            clmnForced = new GridViewIndicatedComboBoxColumn("Force");
            clmnForced.HeaderText = InSightDisplay.IOForceHeader;
            clmnForced.ValueMember = "Value";
            clmnForced.DisplayMember = "Text";
            gridLines.Columns.Add(clmnForced);

            // The command column has no field name, so it is not bound to an item property.
            // UseDefaultText gives every row the same button caption, and clicks are handled in
            // gridLines_CommandCellClick.
            clmnDetails = new GridViewCommandColumn();
            clmnDetails.HeaderText = "";
            clmnDetails.Name = "Details";
            clmnDetails.DataType = typeof(object);
            clmnDetails.ReadOnly = true;
            clmnDetails.DefaultText = Resource.OutputControlDetailsButton;
            clmnDetails.UseDefaultText = true;
            clmnDetails.LockColumnWidth(80);
            gridLines.Columns.Add(clmnDetails);

            // Rows are grouped by the Type field. GroupSummaryEvaluate turns each group value into
            // the line-direction text, so that handler expects Type values to be
            // SolmetorDioLineDirection.
            gridLines.GroupDescriptors.Add(clmnType.FieldName, ListSortDirection.Ascending);
            // The row type comes from bsLines, which the designer sets to DiscreteSettingsItem;
            // the rows themselves are added only by BindModel.
            gridLines.DataSource = bsLines;

            gridLines.CellEditorInitialized += gridLines_CellEditorInitialized;
            gridLines.CellFormatting += gridLines_CellFormatting;
            gridLines.CellBeginEdit += gridLines_CellBeginEdit;
            gridLines.CommandCellClick += gridLines_CommandCellClick;
            gridLines.ValueChanged += gridLines_ValueChanged;

            gridLines.GroupSummaryEvaluate += gridLines_GroupSummaryEvaluate;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Returns the item's flag for the given column. For every column except Direction, it also
        /// requires item.Enabled. For example, with Enabled false and IsDirectionEnabled true,
        /// Direction returns true but Name returns false. Columns not listed, such as Type and
        /// Icon, always return false.
        /// </summary>
        private bool GetIsEnabled(GridViewColumn column, DiscreteSettingsItem item) {
            bool enableItem = false;
            bool combo = false;

            if (column == clmnLabel) {
                enableItem = item.IsLabelEnabled;
            }
            else if (column == clmnDirection) {
                enableItem = item.IsDirectionEnabled;
                combo = true;
            }
            else if (column == clmnName) {
                enableItem = item.IsNameEnabled;
            }
            else if (column == clmnSignalType) {
                enableItem = item.IsSignalTypeEnabled;
            }
            else if (column == clmnEdgeType) {
                enableItem = item.IsEdgeTypeEnabled;
            }
            else if (column == clmnJobResult) {
                enableItem = item.IsJobResultEnabled;
            }
            else if (column == clmnForced) {
                enableItem = item.IsForceEnabled;
            }
            else if (column == clmnDetails) {
                enableItem = item.IsDetailsEnabled;
            }

            return enableItem && (combo || item.Enabled);
        }

        /// <summary>
        /// Turns a cell value into display text. For the Signal Type, Edge Type, Direction and
        /// Force columns, the value is looked up among the item's list entries and that entry's
        /// Text is shown. If no entry matches, the result is empty, so a value outside the current
        /// list is not shown. Other columns show value.ToString(), or an empty string for null.
        /// </summary>
        private string GetText(GridViewColumn column, object value, DiscreteSettingsItem source) {
            bool valid = false;
            // The empty default means the lookup below finds nothing for columns that have no
            // list, so their raw text is kept.
            IEnumerable<RadListDataItem> dropDownItems = Arrays<RadListDataItem>.Empty;

            if (column == clmnSignalType) {
                dropDownItems = source.GetSignalTypeItems();
                valid = true;
            }
            else if (column == clmnEdgeType) {
                dropDownItems = source.GetEdgeTypeItems();
                valid = true;
            }
            else if (column == clmnDirection) {
                // The cell shows every direction with forEdit false, while the editor is
                // given GetDirectionItems(true). A value can therefore show text in the cell even
                // if the editor marks it unavailable.
                dropDownItems = source.GetDirectionItems(forEdit: false);
                valid = true;
            }
            else if (column == clmnJobResult) {
                // A null job result is shown as the undefined-signal text. Because there is no
                // list and valid stays false, that string is returned as it is.
                if (value == null) {
                    value = InSightDisplay.DiscreteOutputLineSignalUndefined;
                }
            }
            else if (column == clmnForced) {
                dropDownItems = source.GetIOForceItems();
                valid = true;
            }

            var text = value == null ? string.Empty : value.ToString();
            // The static Equals compares by value, so boxed values such as enums match their list
            // entries, and a null value can be compared without throwing.
            var item = dropDownItems.FirstOrDefault(i => Equals(i.Value, value));
            if (item != null) {
                text = item.Text;
            }
            else if (valid) {
                text = string.Empty;
            }

            return text;
        }

        /// <summary>
        /// Hides the Job Result and Force columns for spreadsheet models, then replaces every row.
        /// The binding source stays suspended while it is cleared and refilled, and the grid is
        /// refreshed once at the end.
        /// </summary>
        public void BindModel(DiscreteSettingsModel model) {
            clmnJobResult.IsVisible = !model.IsSpreadsheet;
            clmnForced.IsVisible = !model.IsSpreadsheet;

            using (gridLines.CaptureGroupState()) {

                bsLines.SuspendBinding();
                bsLines.Clear();

                bool hasLiveTableLines = false;

                foreach (var dataRow in model.Table) {
                    // A line has a "live table" when its direction offers choices. In that case
                    // both an input and an output item are added and linked, whatever IsInput and
                    // IsOutput say. Otherwise only the sides those flags select are added: a row
                    // with neither flag adds nothing, and a row with both adds two unlinked items.
                    var liveTable = dataRow.Direction.Items.Length > 0;

                    if (liveTable) {
                        var inLine = new DiscreteInputSettingsItem(dataRow, model, liveTable);
                        var outLine = new DiscreteOutputSettingsItem(dataRow, model, liveTable);

                        // Each side keeps a reference to the other, so a change on one side can
                        // reach its partner.
                        inLine.Line = outLine;
                        outLine.Line = inLine;

                        bsLines.Add(inLine);
                        bsLines.Add(outLine);
                        hasLiveTableLines = true;
                    }
                    else {
                        if (dataRow.IsInput) {
                            bsLines.Add(new DiscreteInputSettingsItem(dataRow, model, false));
                        }
                        if (dataRow.IsOutput) {
                            bsLines.Add(new DiscreteOutputSettingsItem(dataRow, model, false));
                        }
                    }
                }

                // The Direction column is shown only if at least one live-table line was added.
                clmnDirection.IsVisible = hasLiveTableLines;
                // This check runs after all items are added, so the Icon column appears if any
                // single item has an icon.
                clmnIcon.IsVisible = bsLines.OfType<DiscreteSettingsItem>().Any(i => i.Icon != null);

                bsLines.ResumeBinding();
                // metadataChanged is false because only the items changed, not the row type's
                // properties.
                bsLines.ResetBindings(metadataChanged: false);
            }
        }

        /// <summary>
        /// Returns false when the column or row is null, or when the row's bound object is not a
        /// DiscreteSettingsItem, for example a row with no bound item. Every handler relies on this
        /// before it reads item fields.
        /// </summary>
        private static bool GetItem(GridViewColumn column, GridViewRowInfo row, out DiscreteSettingsItem item) {
            item = null;
            if (column == null) {
                return false;
            }

            if (row == null) {
                return false;
            }

            item = row.DataBoundItem as DiscreteSettingsItem;

            return item != null;
        }

        /// <summary>
        /// Sets up the multi-column drop-down only if the editor is a
        /// MultiColumnDropDownListElement; otherwise it does nothing. The list shows Key and Name,
        /// sorted by Key and grouped under a hidden ToolName column. Display and value are both
        /// Key, so the cell stores the key string and GetText shows it unchanged.
        /// </summary>
        private static void InitiailizeJobResultEditor(IInputEditor inputEditor, IEnumerable<FormatElement> items, object value) {
            var editor = inputEditor as MultiColumnDropDownListElement;

            if (editor != null) {
                editor.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
                editor.DropDownStyle = RadDropDownStyle.DropDownList;
                editor.DropDownWidth = 420;
                editor.EditorControl.AllowAddNewRow = false;
                editor.EditorControl.AllowRowReorder = false;
                editor.EditorControl.AllowRowResize = false;
                editor.EditorControl.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
                editor.EditorControl.EnableGrouping = true;
                editor.EditorControl.ShowGroupedColumns = false;
                editor.EditorControl.ShowGroupPanel = false;
                editor.EditorControl.ShowRowHeaderColumn = false;
                editor.EditorControl.ShowColumnHeaders = false;
                editor.EditorControl.MasterTemplate.SelectLastAddedRow = false;
                editor.EditorControl.AutoGenerateColumns = false;

                // The Count check stops duplicate columns and descriptors from being added when
                // the same editor instance is initialized again for another cell.
                if (editor.EditorControl.Columns.Count == 0) {
                    var cols = editor.EditorControl.Columns;

                    cols.Add(new GridViewTextBoxColumn("ToolName") { IsVisible = false });
                    cols.Add(new GridViewTextBoxColumn("Key"));
                    cols.Add(new GridViewTextBoxColumn("Name"));
                    editor.EditorControl.SortDescriptors.Add("Key", ListSortDirection.Ascending);
                    editor.EditorControl.GroupDescriptors.Add("ToolName", ListSortDirection.Ascending);
                }

                // A new BindingContext gives the drop-down's grid its own currency management for
                // the list assigned next.
                editor.EditorControl.BindingContext = new BindingContext();
                editor.DisplayMember = "Key";
                editor.ValueMember = "Key";
                editor.DataSource = items.ToList();
                // SelectedValue is set after DataSource so the current value can be matched
                // against the loaded rows.
                editor.SelectedValue = value;
            }
        }

        /// <summary>
        /// DropDownList style lets the user pick only listed entries. The items are cleared and
        /// reloaded on every call, because each row can offer different choices through the same
        /// editor.
        /// </summary>
        private static void InitializeDropDown(IInputEditor inputEditor, IEnumerable<RadListDataItem> items, object value) {
            var editor = inputEditor as RadDropDownListEditor;

            editor.DropDownStyle = RadDropDownStyle.DropDownList;
            editor.DropDownSizingMode = SizingMode.UpDownAndRightBottom;

            var dde = editor.EditorElement as RadDropDownListElement;
            dde.Items.SafeClear();
            dde.Items.AddRange(items);
            dde.SelectedValue = value;
        }
        #endregion

        #region Events

        private void gridLines_GroupSummaryEvaluate(object sender, GroupSummaryEvaluationEventArgs e) {
            // The direct cast throws if a group value is not a SolmetorDioLineDirection. This holds
            // only while grouping is by clmnType.
            var direction = (SolmetorDioLineDirection)e.Value;
            // The group header shows the direction text for the group's Type value instead of the
            // raw value.
            e.FormatString = DiscreteSettingsController.GetLineDirectionText(direction);
        }

        /// <summary>
        /// Copies the editor's current choice into the current cell, which updates the bound item
        /// as soon as the selection changes rather than only when editing ends.
        /// </summary>
        private void gridLines_ValueChanged(object sender, EventArgs e) {
            var dropDown = gridLines.ActiveEditor as RadDropDownListEditor;

            if (dropDown != null) {
                var cell = gridLines.CurrentCell;
                if (cell != null) {
                    cell.Value = dropDown.Value;
                }
            }
            else if (gridLines.CurrentColumn == clmnJobResult) {
                var multi = gridLines.ActiveEditor as MultiColumnDropDownListElement;
                if (multi != null) {
                    var cell = gridLines.CurrentCell;
                    if (cell != null) {
                        cell.Value = multi.SelectedValue;
                    }
                }
            }
        }

        /// <summary>
        /// Loads each drop-down with the choices from the row's own item. Direction passes true
        /// here, so the editor can list fewer choices than GetText uses for display. Text columns
        /// such as Name fall through with no setup.
        /// </summary>
        private void gridLines_CellEditorInitialized(object sender, GridViewCellEventArgs e) {
            DiscreteSettingsItem item;
            var column = e.Column;

            if (GetItem(column, e.Row, out item)) {
                if (column == clmnDirection) {
                    InitializeDropDown(e.ActiveEditor, item.GetDirectionItems(true), e.Value);
                }
                else if (column == clmnSignalType) {
                    InitializeDropDown(e.ActiveEditor, item.GetSignalTypeItems(), e.Value);
                }
                else if (column == clmnEdgeType) {
                    InitializeDropDown(e.ActiveEditor, item.GetEdgeTypeItems(), e.Value);
                }
                else if (column == clmnJobResult) {
                    InitiailizeJobResultEditor(e.ActiveEditor, item.GetJobResultItems(), e.Value);
                }
                else if (column == clmnForced) {
                    InitializeDropDown(e.ActiveEditor, item.GetIOForceItems(), e.Value);
                }
            }
        }

        /// <summary>
        /// The Icon column keeps its text and enabled state; only its current-cell look is changed.
        /// All other columns get their text, enabled state, combo arrow and Details button set from
        /// the item each time they are formatted.
        /// </summary>
        private void gridLines_CellFormatting(object sender, CellFormattingEventArgs e) {
            DiscreteSettingsItem item;
            var column = e.Column;

            if (GetItem(column, e.Row, out item)) {
                var cell = e.CellElement;

                if (column == clmnIcon) {
                    // When the icon cell is current, the current-cell highlight is removed and
                    // only dark top and bottom borders are drawn. The else branch clears those
                    // local values, because a cell element is reused for other rows and would
                    // otherwise keep them.
                    if (cell.IsCurrent) {
                        cell.IsCurrent = false;
                        cell.IsCurrentColumn = false;
                        cell.DrawFill = false;
                        cell.BorderTopColor = SystemColors.ControlDark;
                        cell.BorderBottomColor = SystemColors.ControlDark;
                    }
                    else {
                        cell.ResetValue(LightVisualElement.DrawBorderProperty, ValueResetFlags.Local);
                        cell.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
                        cell.ResetValue(LightVisualElement.BorderTopColorProperty, ValueResetFlags.Local);
                        cell.ResetValue(LightVisualElement.BorderBottomColorProperty, ValueResetFlags.Local);
                    }
                }
                else {
                    // The text is rebuilt on every format, so it always follows the item's current
                    // lists and hides values that are no longer valid.
                    cell.Text = GetText(column, cell.Value, item);
                    
                    var enabled = GetIsEnabled(column, item);
                    cell.Enabled = enabled;

                    var indicated = cell as GridIndicatedComboBoxCellElement;
                    if (indicated != null) {
                        // The drop-down arrow is hidden on disabled combo cells, matching the edit
                        // cancellation in gridLines_CellBeginEdit.
                        indicated.Arrow.SetVisible(enabled);
                    }

                    if (column == clmnDetails) {
                        var command = cell as GridCommandCellElement;
                        if (command != null) {
                            command.CommandButton.SetVisible(item.IsDetailsVisible);
                        }
                        else {
                            mCellFormattingAssertCount++;
                        }
                    }
                }
            }
        }

        private void gridLines_CellBeginEdit(object sender, GridViewCellCancelEventArgs e) {
            var column = e.Column;
            DiscreteSettingsItem item;

            // Cancels the edit when the row has no item or when GetIsEnabled is false. As a
            // result, Type and Icon cells can never be edited.
            e.Cancel = !GetItem(column, e.Row, out item) || !GetIsEnabled(e.Column, item);
        }

        private void gridLines_CommandCellClick(object sender, EventArgs e) {
            DiscreteSettingsItem item;

            // The sender is the clicked command cell element; its column and row lead to the item
            // whose details editor is opened.
            var command = sender as GridCommandCellElement;
            if (command != null && GetItem(command.ColumnInfo, command.RowInfo, out item)) {
                item.DoEditDetails();
            }
        }

        #endregion
    }
}
