/*
 * Builds and drives the grids of a PMAlign edit control that show the composite pattern's data
 * items, and also toggles tabs and releases resources on dispose. Grid row i is always treated as
 * item i of Subject.Pattern.Composite.CompositeData. The CellFormatting handlers turn each item
 * into display values: a thumbnail, a yes/no, a one-letter enable state, or rounded percentages.
 * CellPainting turns the one-letter state into a check box or icon, and CellContentClick toggles
 * the item's Enabled flag. The SelectionChanged handlers write Composite.SelectedIndex and clear
 * the other grids, so only one grid shows a selection. The two Initialize methods add the columns
 * and hook these handlers, so the handlers only fire after those methods run.
 */
namespace Cognex.VisionPro.PMAlign
{
    using Cognex.VisionPro;
    using Cognex.VisionPro.Controls;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    public partial class CogPMAlignEditV2 : CogToolEditControlBaseV2
    {
        /// <summary>
        /// Supplies display values for the align grid by reading the data item at the row's index.
        /// Column 1 gets a 50 by 50 thumbnail of the item's Image, column 2 gets a localized yes or
        /// no telling whether the item has a Pose, and any other column keeps the grid's own
        /// formatting.
        /// </summary>
        private void gridCompositeAlign_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) 
        {
            // Invoke re-enters this same handler on the UI thread with the same arguments, and the
            // return stops the body from running a second time on the calling thread.
            if (InvokeRequired)
            {
                // Marshal the processing onto the GUI thread.
                Invoke(new DataGridViewCellFormattingEventHandler(gridCompositeAlign_CellFormatting), new object[] { sender, e });
                return;
            }

            int rowIdx = e.RowIndex;

            // Row -1 is the header row, and a row at or past CompositeData.Count has no matching
            // item, so both are left to default formatting; Subject, Pattern or Composite being
            // null does the same.
            if (Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null && rowIdx > -1 && rowIdx < Subject.Pattern.Composite.CompositeData.Count)
            {
                CogPMAlignCompositeDataItem dataItem = Subject.Pattern.Composite.CompositeData[rowIdx];

                if (dataItem != null)
                {
                    if(e.ColumnIndex == 1)
                    {
                        if(dataItem.Image == null)
                        {
                            // A blank 1 by 1 bitmap is handed over for a missing image, so the
                            // image cell shows nothing rather than the column's default image for
                            // a null value.
                            Bitmap nullBitmap = new Bitmap(1,1);
                            e.Value = nullBitmap;
                        }
                        else
                        {
                            e.Value = BitmapFromImage(dataItem.Image, 50, 50);
                        }
                        // Marking formatting as applied tells the grid that e.Value is final and
                        // needs no further conversion.
                        e.FormattingApplied = true;
                    }
                    else if(e.ColumnIndex == 2)
                    {
                        // A null Pose shows the RkNo text, and any Pose at all shows RkYes.
                        if (dataItem.Pose == null)
                            e.Value = LocalizeString("RkNo");
                        else
                            e.Value = LocalizeString("RkYes");
                        e.FormattingApplied = true;
                    }
                }
                else
                {
                    // When the item itself is null, the grid falls back to formatting the cell's
                    // own value.
                    e.FormattingApplied = false;
                }
            }
        }

        /// <summary>
        /// Sets up the grid for the train image with three read-only, non-sortable columns: an
        /// image, a coarse percentage and a fine percentage, 130, 150 and 150 pixels wide. It
        /// allows single full-row selection and hooks only SelectionChanged, so nothing in this
        /// method formats its cells.
        /// </summary>
        private void InitializeGridCompositeTrainImage()
        {
            DataGridViewImageColumn imageColumn = new DataGridViewImageColumn();
            imageColumn.HeaderText = LocalizeString("RkGridTrainImage");
            imageColumn.ToolTipText = LocalizeString("RkGridTrainImageTip");
            imageColumn.Width = 130;
            imageColumn.ReadOnly = true;
            imageColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            imageColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            imageColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            CogGridViewTextBoxColumn percentCoarse = new CogGridViewTextBoxColumn();
            percentCoarse.HeaderText = LocalizeString("RkGridPercentCoarseFeaturesUsed");
            // Path is empty here, whereas the matching column in the composite train grid sets
            // Path to PercentCoarseFeaturesUsed.
            percentCoarse.Path = "";
            percentCoarse.ToolTipText = LocalizeString("RkGridPercentCoarseFeaturesUsedTip");
            percentCoarse.Electric = false;
            percentCoarse.ElectricIconHidden = true;
            percentCoarse.Width = 150;
            percentCoarse.SubjectInUseMode = CogSubjectInUseModeConstants.UseGray;
            percentCoarse.SortMode = DataGridViewColumnSortMode.NotSortable;
            percentCoarse.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            percentCoarse.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            percentCoarse.ReadOnly = true;

            CogGridViewTextBoxColumn percentFine = new CogGridViewTextBoxColumn();
            percentFine.HeaderText = LocalizeString("RkGridPercentFineFeaturesUsed");
            percentFine.Path = "";
            percentFine.ToolTipText = LocalizeString("RkGridPercentFineFeaturesUsedTip");
            percentFine.Electric = false;
            percentFine.ElectricIconHidden = true;
            percentFine.Width = 150;
            percentFine.SubjectInUseMode = CogSubjectInUseModeConstants.UseGray;
            percentFine.SortMode = DataGridViewColumnSortMode.NotSortable;
            percentFine.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            percentFine.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            percentFine.ReadOnly = true;

            DataGridView grid = this.gridCompositeTrainImage.DataGridView;
            grid.RowHeadersVisible = false;
            // Single full-row selection means a clicked row yields exactly one selected row, which
            // is the case gridCompositeTrainImage_SelectionChanged tests for.
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.ShowCellToolTips = false;
            grid.RowTemplate.Resizable = DataGridViewTriState.False;
            grid.Columns.Add(imageColumn);
            grid.Columns.Add(percentCoarse);
            grid.Columns.Add(percentFine);
            // Rows are 50 pixels high, the same as the 50 by 50 thumbnails that the formatting
            // handlers request.
            grid.RowTemplate.Height = 50;
            grid.RowTemplate.MinimumHeight = 18;
            grid.SelectionChanged += new EventHandler(gridCompositeTrainImage_SelectionChanged);

            // This grid is registered as a component only, while the composite train grid is also
            // registered against a subject path.
            this.RegisterComponent(this.gridCompositeTrainImage);
        }

        /// <summary>
        /// A click on any cell content in the train image grid clears the composite selection.
        /// </summary>
        private void gridCompositeTrainImage_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (InvokeRequired)
            {
                // Marshal the processing onto the GUI thread.
                Invoke(new DataGridViewCellEventHandler(gridCompositeTrainImage_CellContentClick), new object[] { sender, e });
                return;
            }

            // SelectedIndex -1 means no composite data item is selected; unlike the other
            // handlers, this line does not test Subject, Pattern or Composite for null first.
            Subject.Pattern.Composite.SelectedIndex = -1;
        }

        /// <summary>
        /// Once exactly one row is selected in the train image grid, this clears the selection in
        /// the other two grids and sets SelectedIndex to -1, so a composite item is never shown
        /// selected alongside the train image.
        /// </summary>
        private void gridCompositeTrainImage_SelectionChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // Marshal the processing onto the GUI thread.
                Invoke(new EventHandler(gridCompositeTrainImage_SelectionChanged), new object[] { sender, e });
                return;
            }

            DataGridView grid = sender as DataGridView;

            if (grid.SelectedRows.Count == 1)
            {
                // Clearing the train grid raises its SelectionChanged, and
                // gridCompositeTrain_SelectionChanged then sees no selected rows and changes
                // nothing, so the two handlers do not trigger each other in a loop.
                gridCompositeTrain.DataGridView.ClearSelection();
                gridCompositeAlign.DataGridView.ClearSelection();

                if(Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null)
                {
                    Subject.Pattern.Composite.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Sets up the composite train grid. The tool strip shows only the Remove button, plus
        /// added Save, Load and Reset buttons. It then adds five columns whose positions, 0 to 4,
        /// are the numbers that the formatting, painting and click handlers test, hooks those
        /// handlers and registers the grid against the CompositeData path.
        /// </summary>
        private void InitializeGridCompositeTrain()
        {
            //  Create DataGridViewColumns/CogGridColumns.
            //  Note:  After being assigned to  CogEditGrid's DataGridView they cannot be shared with others.
            gridCompositeTrain.ForceDisableToolStrip = false;
            gridCompositeTrain.MoveDownButtonVisible = false;
            gridCompositeTrain.MoveUpButtonVisible = false;
            gridCompositeTrain.AddButtonVisible = false;
            gridCompositeTrain.RemoveButtonVisible = true;
            // Remove clicks are routed to gridCompositeTrain_ToolStripItemRemoveClicked, which
            // does the deletion itself and always cancels the event.
            gridCompositeTrain.ToolStripItemRemoveClicked += new EventHandler<System.ComponentModel.CancelEventArgs>(gridCompositeTrain_ToolStripItemRemoveClicked);
            // Sets the tool strip's starting enabled state from SubjectInUse.
            this.RefreshGridCompositeTrainEnablement();

            // Add Save, Load and Clear All buttons
            foreach (Control ctrl in this.gridCompositeTrain.Controls)
            {
                if (ctrl is ToolStrip)
                {
                    ToolStripButton saveButton = new ToolStripButton();
                    saveButton.Click += this.SaveDataItemCollection;
                    saveButton.ToolTipText = "Save Data Item Collection";
                    saveButton.Image = Properties.Resources.SaveAs;
                    ((ToolStrip)ctrl).Items.Add(saveButton);

                    ToolStripButton loadButton = new ToolStripButton();
                    loadButton.Click += this.LoadDataItemCollection;
                    loadButton.ToolTipText = "Load Data Item Collection";
                    loadButton.Image = Properties.Resources.FileOpen;
                    ((ToolStrip)ctrl).Items.Add(loadButton);                    

                    ToolStripButton clearAllButton = new ToolStripButton();
                    clearAllButton.Click += this.ClearDataItemCollection;
                    clearAllButton.ToolTipText = "Reset Data Item Collection";
                    clearAllButton.Image = this.imlButtons.Images[7];
                    ((ToolStrip)ctrl).Items.Add(clearAllButton);
                }
            }
            
            // The ID column holds each row's zero-based index, written by
            // PopulateGridCompositeTrainNumColumn. It stays frozen at the left and keeps the
            // control colour even when its row is selected.
            DataGridViewColumn idNumColumn = new DataGridViewTextBoxColumn();
            idNumColumn.HeaderText = LocalizeString("RkGridID");
            idNumColumn.ToolTipText = LocalizeString("RkGridIDTip");
            idNumColumn.ReadOnly = true;
            idNumColumn.Width = 20;
            // The int value type matches the int row.Index values placed in this column.
            idNumColumn.ValueType = typeof(int);
            idNumColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            idNumColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            idNumColumn.CellTemplate.Style.BackColor = SystemColors.Control;
            idNumColumn.CellTemplate.Style.SelectionBackColor = SystemColors.Control;
            idNumColumn.CellTemplate.Style.SelectionForeColor = SystemColors.ControlText;
            idNumColumn.Frozen = true;

            DataGridViewImageColumn imageColumn = new DataGridViewImageColumn();
            imageColumn.HeaderText = LocalizeString("RkGridImage");
            imageColumn.ToolTipText = LocalizeString("RkGridImageTip");
            imageColumn.Width = 50;
            imageColumn.ReadOnly = true;
            imageColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            imageColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            imageColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //Create a column for percent coarse features used      
            CogGridViewTextBoxColumn percentCoarse = new CogGridViewTextBoxColumn();
            percentCoarse.HeaderText = LocalizeString("RkGridPercentCoarseFeaturesUsed");
            // Path names the data item property, but gridCompositeTrain_CellFormatting replaces
            // the shown value for column 3 with a rounded string or a blank.
            percentCoarse.Path = "PercentCoarseFeaturesUsed";
            percentCoarse.ToolTipText = LocalizeString("RkGridPercentCoarseFeaturesUsedTip");
            percentCoarse.Electric = false;
            percentCoarse.ElectricIconHidden = true;          
            percentCoarse.Width = 150;			    
            percentCoarse.SubjectInUseMode = CogSubjectInUseModeConstants.UseGray;
            percentCoarse.SortMode = DataGridViewColumnSortMode.NotSortable;
            percentCoarse.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            percentCoarse.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            percentCoarse.ReadOnly = true;
                         
            //Create a column for percent fine features used
            CogGridViewTextBoxColumn percentFine = new CogGridViewTextBoxColumn();
            percentFine.HeaderText = LocalizeString("RkGridPercentFineFeaturesUsed");
            percentFine.Path = "PercentFineFeaturesUsed";
            percentFine.ToolTipText = LocalizeString("RkGridPercentFineFeaturesUsedTip");
            percentFine.Electric = false;
            percentFine.ElectricIconHidden = true;
            percentFine.Width = 150;			    
            percentFine.SubjectInUseMode = CogSubjectInUseModeConstants.UseGray;
            percentFine.SortMode = DataGridViewColumnSortMode.NotSortable;
            percentFine.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            percentFine.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            percentFine.ReadOnly = true;         

            //Create a column for the "Enable/Disable" Checkbox option
            DataGridViewButtonColumn enableDataItemColumn = new DataGridViewButtonColumn();
            enableDataItemColumn.HeaderText = LocalizeString("RkGridEnabled");
            enableDataItemColumn.ToolTipText = LocalizeString("RkGridEnabledTip");
            enableDataItemColumn.Width = 60;
            enableDataItemColumn.DefaultCellStyle.Padding = new Padding(22, 12, 22, 12);
            enableDataItemColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            enableDataItemColumn.UseColumnTextForButtonValue = true;
            enableDataItemColumn.Resizable = DataGridViewTriState.False;

            DataGridView grid = this.gridCompositeTrain.DataGridView;
            grid.CellFormatting += new DataGridViewCellFormattingEventHandler(gridCompositeTrain_CellFormatting);
            grid.RowHeadersVisible = false;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.ShowCellToolTips = false;
            grid.RowTemplate.Resizable = DataGridViewTriState.False;
            // The order of these Add calls fixes the column indexes: 0 is the ID, 1 the image, 2
            // the enable state, 3 the coarse percentage and 4 the fine percentage. Reordering them
            // means changing the hard-coded numbers in every handler.
            grid.Columns.Add(idNumColumn);
            grid.Columns.Add(imageColumn);
            grid.Columns.Add(enableDataItemColumn);
            grid.Columns.Add(percentCoarse);
            grid.Columns.Add(percentFine);
            grid.RowTemplate.Height = 40;
            grid.RowTemplate.MinimumHeight = 18;
            grid.CellPainting += new DataGridViewCellPaintingEventHandler(gridCompositeTrain_CellPainting);
            grid.CellContentClick += new DataGridViewCellEventHandler(gridCompositeTrain_CellContentClick);
            // Adding or removing rows renumbers the whole ID column, so the IDs stay equal to the
            // row indexes.
            grid.RowsAdded += new DataGridViewRowsAddedEventHandler(gridCompositeTrain_RowsAdded);
            grid.RowsRemoved += new DataGridViewRowsRemovedEventHandler(gridCompositeTrain_RowsRemoved);
            grid.SelectionChanged += new EventHandler(gridCompositeTrain_SelectionChanged);

            this.RegisterComponent(this.gridCompositeTrain);
            // Registers the grid against the subject's Pattern.Composite.CompositeData path; every
            // handler here relies on grid row i matching item i of that collection.
            this.RegisterSubcontrolPath(this.gridCompositeTrain, "Pattern.Composite.CompositeData");
        }

        /// <summary>
        /// Rewrites every row's ID with its current index, so removing row 2 out of rows 0 to 4
        /// leaves the IDs reading 0, 1, 2, 3.
        /// </summary>
        private void PopulateGridCompositeTrainNumColumn()
        {
            DataGridView grid = this.gridCompositeTrain.DataGridView;
            foreach (DataGridViewRow row in grid.Rows)
            {
                row.Cells[0].Value = row.Index;
            }
        }

        /// <summary>
        /// The tool strip is forced disabled while SubjectInUse is true and enabled again when it
        /// is false.
        /// </summary>
        private void RefreshGridCompositeTrainEnablement()
        {
            this.gridCompositeTrain.ForceDisableToolStrip = this.SubjectInUse;
        }

        /// <summary>
        /// Draws the enable column from the one-letter value that gridCompositeTrain_CellFormatting
        /// produces. A "t" gives a checked box, an "f" an unchecked box, and an "n" the red icon
        /// inside a 16 by 16 button.
        /// </summary>
        private void gridCompositeTrain_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (InvokeRequired)
            {
                // Marshal the processing onto the GUI thread.
                Invoke(new DataGridViewCellPaintingEventHandler(gridCompositeTrain_CellPainting), new object[] { sender, e });
                return;
            }

            if (e.ColumnIndex == 2 && e.RowIndex > -1)
            {
                // The cell's standard parts, including the button face, are painted first, so the
                // glyph lands on top of them.
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                if (e.FormattedValue != null && e.FormattedValue.ToString() == "t")
                {
                    // The glyph's corner sits 7 pixels up and left of the cell centre; for a cell
                    // with Left 100, Width 60, Top 200 and Height 40, that gives the point 123,
                    // 213.
                    CheckBoxRenderer.DrawCheckBox(
                        e.Graphics, 
                        new Point(
                            e.CellBounds.Left + (e.CellBounds.Width / 2) - 7, 
                            e.CellBounds.Top + (e.CellBounds.Height / 2) - 7), 
                        CheckBoxState.CheckedPressed);
                }
                else if (e.FormattedValue != null && e.FormattedValue.ToString() == "f")
                {
                    CheckBoxRenderer.DrawCheckBox(
                        e.Graphics,
                        new Point(
                            e.CellBounds.Left + (e.CellBounds.Width / 2) - 7,
                            e.CellBounds.Top + (e.CellBounds.Height / 2) - 7),
                        CheckBoxState.UncheckedNormal);
                }
                else if (e.FormattedValue != null && e.FormattedValue.ToString() == "n")
                {
                    // The icon is turned into a bitmap, and the using block disposes that bitmap
                    // once the single DrawButton call that follows has finished.
                    Icon unusedCoarseCheckBoxIcon = VisionPro.PMAlign.Properties.Resources.RedIcon;
                    using (Bitmap unusedCoarseCheckBoxBitmap = unusedCoarseCheckBoxIcon.ToBitmap())
                    ButtonRenderer.DrawButton(
                        e.Graphics, 
                        new Rectangle
                        (   
                            new Point(
                                e.CellBounds.Left + (e.CellBounds.Width / 2) - 7, 
                                e.CellBounds.Top + (e.CellBounds.Height / 2) - 7), 
                            new Size(16, 16)), 
                        unusedCoarseCheckBoxBitmap, 
                        new Rectangle(
                            new Point(
                                e.CellBounds.Left + (e.CellBounds.Width / 2) - 7, 
                                e.CellBounds.Top + (e.CellBounds.Height / 2) - 7), 
                            new Size(16, 16)), 
                        true, 
                        System.Windows.Forms.VisualStyles.PushButtonState.Normal);
                }
                // Handled is set for every non-header cell in column 2, even when the value is
                // none of the three letters, which stops the grid from painting these cells a
                // second time.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Toggles the Enabled flag of the item whose enable cell was clicked. Turning an item off
        /// is always allowed, but turning it on is refused with a message when CanEnable returns
        /// false.
        /// </summary>
        private void gridCompositeTrain_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (InvokeRequired)
            {
                // Marshal the processing onto the GUI thread.
                Invoke(new DataGridViewCellEventHandler(gridCompositeTrain_CellContentClick), new object[] { sender, e });
                return;
            }

            if(e.ColumnIndex == 2 && e.RowIndex > -1 )
            {
                if(Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null && Subject.Pattern.Composite.CompositeData.Count > 0 &&
                    e.RowIndex < Subject.Pattern.Composite.CompositeData.Count)
                {
                    CogPMAlignCompositeDataItem dataItem = Subject.Pattern.Composite.CompositeData[e.RowIndex];
                    if(dataItem != null)
                    {
                        // Only the change from off to on is checked; an item that is already
                        // enabled can always be disabled.
                        if (!dataItem.Enabled && !dataItem.CanEnable())
                        {
                            MessageBox.Show(LocalizeString("RkCannotEnable"));
                            return;
                        }
                    // The cell's next formatting pass reads the new Enabled value and shows "t" or
                    // "f" to match.
                    dataItem.Enabled = ! dataItem.Enabled;
                    }
                }
            }
        }

        /// <summary>
        /// Supplies display values for the composite train grid: a thumbnail in column 1, a
        /// one-letter enable state in column 2 for CellPainting to draw, and the coarse and fine
        /// percentages in columns 3 and 4.
        /// </summary>
        private void gridCompositeTrain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (InvokeRequired)
            {
                // Marshal the processing onto the GUI thread.
                Invoke(new DataGridViewCellFormattingEventHandler(gridCompositeTrain_CellFormatting), new object[] { sender, e });
                return;
            }

            int rowIdx = e.RowIndex;

            if (Subject != null && Subject.Pattern != null && Subject.Pattern.Composite != null && rowIdx > -1 && rowIdx < Subject.Pattern.Composite.CompositeData.Count)
            {
                CogPMAlignCompositeDataItem dataItem = Subject.Pattern.Composite.CompositeData[rowIdx];

                if (dataItem != null)
                {
                    if(e.ColumnIndex == 1)
                    {
                        if(dataItem.Image == null)
                        {
                            Bitmap nullBitmap = new Bitmap(1,1);
                            e.Value = nullBitmap;
                        }
                        else
                        {
                            e.Value = BitmapFromImage(dataItem.Image, 50, 50);
                        }
                        e.FormattingApplied = true;
                    }
                    else if (e.ColumnIndex == 2)
                    {
                        // Enabled is tested first, so an enabled item shows "t" whatever CanEnable
                        // returns; "n" is reached only for an item that is off and cannot be
                        // turned on.
                        if (dataItem.Enabled)
                        {
                            e.Value = "t";
                        }
                        else if (dataItem.CanEnable())
                        {
                            e.Value = "f";
                        }
                        else
                        {
                            e.Value = "n";
                        }
                        e.FormattingApplied = true;
                    }
                    else if(e.ColumnIndex == 3)
                    {
                        // If either TrainGraphicsIndex or the percentage is -1, the cell is left
                        // blank. Otherwise the value is rounded to two places and turned into a
                        // string using the current culture, so 87.456 shows as 87.46.
                        if (dataItem.TrainGraphicsIndex == -1 || dataItem.PercentCoarseFeaturesUsed == -1)
                            e.Value = "";
                        else
                            e.Value = Math.Round(dataItem.PercentCoarseFeaturesUsed, 2).ToString();
                        e.FormattingApplied = true;
                    }
                    else if (e.ColumnIndex == 4)
                    {
                        if (dataItem.TrainGraphicsIndex == -1 || dataItem.PercentFineFeaturesUsed == -1)
                            e.Value = "";
                        else
                            e.Value = Math.Round(dataItem.PercentFineFeaturesUsed, 2).ToString();
                        e.FormattingApplied = true;
                    }
                }
                else
                {
                    e.FormattingApplied = false;
                }
            }
        }

        /// <summary>
        /// Renumbering after a removal closes the gap in the IDs that the removed row leaves.
        /// </summary>
        private void gridCompositeTrain_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Update ID (row index) column after row removed events.
            this.PopulateGridCompositeTrainNumColumn();
        }

        private void gridCompositeTrain_SelectionChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // Marshal the processing onto the GUI thread.
                Invoke(new EventHandler(this.gridCompositeTrain_SelectionChanged), new object[] { sender, e });
                return;
            }

            // The following code is needed when the subject is not in use (not when the subject
            // is in use, because then the input control will set the selection, not the grid.)
            // This code changes the user control's selection to match the grid's selection.
            DataGridView grid = this.gridCompositeTrain.DataGridView;
            CogGridViewRow row = grid.SelectedRows.Count > 0 ? (CogGridViewRow)grid.SelectedRows[0] : null;
            object item = row == null ? null : row.Item;

            // When SubjectInUse is true, this handler leaves SelectedIndex unchanged.
            if (! this.SubjectInUse)
            {
                if (grid.SelectedRows.Count > 0)
                {
                    // Writing the selected row's index as SelectedIndex relies on row order
                    // matching CompositeData. Clearing the train image grid then raises its
                    // handler, which sees no selected row and does nothing.
                    Subject.Pattern.Composite.SelectedIndex = grid.SelectedRows[0].Index;
                    gridCompositeTrainImage.DataGridView.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Deletes the selected composite item after a Yes answer. It then selects the neighbouring
        /// row in this grid and the align grid, and reruns the tool if the electric provider is
        /// active. Cancel is set on every path, including a No answer or anything other than one
        /// selected row.
        /// </summary>
        private void gridCompositeTrain_ToolStripItemRemoveClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Note that the toolstrip is disabled when the tool is running.
            AssertSafe();

            DataGridView grid = this.gridCompositeTrain.DataGridView;
            if (grid.SelectedRows.Count == 1)
            {
                int oldIndex = grid.SelectedRows[0].Index;

                if (MessageBox.Show(LocalizeString("RkDeleteCompositeDataItem"), LocalizeString("RkDelete"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The Item_Changed handler is detached from the item at the tracked index
                    // mCompositeSelectedIndex before any removal, and the tracked index is reset
                    // to -1.
                    this.Subject.Pattern.Composite.CompositeData[this.mCompositeSelectedIndex].Changed -= Item_Changed;
                    this.mCompositeSelectedIndex = -1;
                    this.Subject.Pattern.Composite.CompositeData.RemoveAt(oldIndex);
                    // The same index is kept when it is still valid, otherwise the one before it.
                    // With three items, removing index 2 leaves a Count of 2, so the selection
                    // moves to index 1. Removing the only item leaves -1, so no row is selected.
                    if (oldIndex >= this.Subject.Pattern.Composite.CompositeData.Count)
                    {
                        oldIndex--;
                    }
                    this.Subject.Pattern.Composite.SelectedIndex = oldIndex;
                    if (oldIndex > -1)
                    {
                        grid.Rows[oldIndex].Selected = true;
                        // The same index is also selected in the align grid, so both grids point
                        // at the same item.
                        gridCompositeAlign.DataGridView.Rows[oldIndex].Selected = true;
                    }
                    // The tool reruns only when the electric provider is active and a delegate has
                    // been set.
                    if (mElectricProvider.Active && mPropertyProvider.ExecuteElectricDelegate != null)
                    {
                        mPropertyProvider.ExecuteElectricDelegate();
                    }
                }
            }

            e.Cancel = true;
        }

        /// <summary>
        /// After renumbering the IDs, AssertSafe runs on each row addition.
        /// </summary>
        private void gridCompositeTrain_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Update ID (row index) column after row added events.
            this.PopulateGridCompositeTrainNumColumn();

            AssertSafe();
        }

        /// <summary>
        /// Removes or re-inserts one of three tab pages, chosen by index: 3 is run parameters, 4
        /// the search region and 6 the results; any other index does nothing. A page is re-inserted
        /// at the given position, so it lands where intended only while the pages before it are
        /// present.
        /// </summary>
        internal void tabEnablement(int index, Boolean enabled)
        {       
            //Remove tabs if unavailable and insert tabs if available          
            if (enabled == false) 
            {     
                if (index == 3)
                    tabControl.TabPages.Remove(tpgRunParams);
                else if (index == 4)
                    tabControl.TabPages.Remove(tpgSearchRegion);
                else if (index == 6)
                    tabControl.TabPages.Remove(tpgResults);
            }
            else  
            {
                if (index == 3)
                    tabControl.TabPages.Insert(index, tpgRunParams);
                else if (index == 4)
                    tabControl.TabPages.Insert(index, tpgSearchRegion);
                else if (index == 6)
                    tabControl.TabPages.Insert(index, tpgResults);
            }
        }

        /// <summary>
        /// On a real dispose, this releases the model maker form, each gate in mGates, the two
        /// result selector bindings and the component container, then calls the base class. The
        /// form and the bindings are set to null, so a later call skips them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.mModelMakerFormV2 != null)
                {
                    this.mModelMakerFormV2.Dispose();
                    this.mModelMakerFormV2 = null;
                }

                // Each gate is disposed by casting it to IDisposable.
                foreach (ICogGate gate in this.mGates)
                {
                    ((IDisposable)gate).Dispose();
                }

                if (this.mFloatingResultSelectorBinding != null)
                {
                    // The two bindings are disposed with different first arguments: false for the
                    // floating binding and true for the local one.
                    this.mFloatingResultSelectorBinding.Dispose(false, false);
                    this.mFloatingResultSelectorBinding = null;
                }

                if (this.mLocalResultSelectorBinding != null)
                {
                    this.mLocalResultSelectorBinding.Dispose(true, false);
                    this.mLocalResultSelectorBinding = null;
                }

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            // The base Dispose runs after this control's own resources are released, and it also
            // runs when disposing is false.
            base.Dispose(disposing);
        }
    }
}
