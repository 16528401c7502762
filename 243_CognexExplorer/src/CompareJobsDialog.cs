/*
 * Lets the user pick two job files, has a CompareJobsController compare them, and shows the
 * differences in a grid bound to the controller's DisplayList. The dialog passes user actions to
 * the controller, and the controller calls back through ICompareJobsView (the FileA/FileB setters
 * and ShowMessageBox). OnLoad builds the grid columns. After each comparison the controller's flag
 * decides whether one generic location column or two per-job location columns are visible, and
 * that choice also sets mVisualOffset, which cell painting needs to find the matching cell. Value
 * cells for expression, comment, name and tag differences are hand-painted with crimson for job A
 * and forest green for job B, and results can be copied or saved as tab-separated text.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Job.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Cognex.InSight.Job.Ise;
using Cognex.InSight.Job.Comparison.Common;
using Cognex.InSight.Job.Comparison.Ise;
using Cognex.Explorer.Framework;
using System.Collections.Generic;

namespace Cognex.Explorer
{
    public partial class CompareJobsDialog : Dialog, ICompareJobsView
    {
        /// <summary>
        /// The controller receives this dialog as its view, so the components built by
        /// InitializeComponent exist before the controller can reach them.
        /// </summary>
        public CompareJobsDialog(ISolmetorExplorer explorer)
        {
            InitializeComponent();
            mController = new CompareJobsController(this, explorer);
        }

        /// <summary>
        /// Entry point for callers that already have both jobs. The controller sets them and runs
        /// the comparison. Unlike the Compare button handler, this does not update which location
        /// columns are visible afterwards.
        /// </summary>
        public async Task CompareJobsAsync(IFileNode fileA, IFileNode fileB)
        {
            await mController.SetJobsAndCompareAsync(fileA, fileB);
        }
        #region Initializtion
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The data source is bound before ConfigureGridView clears and adds columns. Because
            // AutoGenerateColumns is turned off there, only the hand-built columns show the bound
            // Difference properties.
            mJobDifferenceTable.DataSource = mController.DisplayList;

            // This needs to be here to show the column names
            ConfigureGridView(mJobDifferenceTable);
            contextMenu.NormalizeItems();
            // Attaches the one-item context menu to the grid, and its item copies every row rather
            // than only the selected cells.
            contextMenuManager.SetRadContextMenu(mJobDifferenceTable, contextMenu);
            mnuCopyAllToClipboard.Click += (sender, args) => CopyAllToClipboard();
        }

        /// <summary>
        /// Builds tab-separated text: a header line of visible column titles, then one line per
        /// child row. Each row's values are listed in the same order as the visible columns. In
        /// generic mode that is four values (type, generic location, value A, value B); in explicit
        /// mode it is five, with location A and location B in place of the generic location.
        /// </summary>
        private void CopyAllToClipboard()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append(string.Join("\t", mJobDifferenceTable.Columns.Where(c => c.IsVisible).Select(c => c.HeaderText)));
            builder.AppendLine();

            foreach (var row in mJobDifferenceTable.ChildRows)
            {
                // A row not bound to a Difference still gets one " - " per visible column, so the
                // column count stays aligned with the header.
                var difference = row.DataBoundItem as Difference;
                if (difference == null)
                {
                    // Faulted
                    builder.Append(string.Join("\t", mJobDifferenceTable.Columns.Where(c => c.IsVisible).Select(c => " - ")));
                }
                else
                {
                    // Copy text content.
                    string[] values;
                    if (mGenericLocationColumn.IsVisible)
                    {
                        values = new string[]
                        {
                            difference.TypeString,
                            difference.GenericLocation,
                            difference.ValueA,
                            difference.ValueB
                        };
                    }
                    else
                    {
                        values = new string[]
                        {
                            difference.TypeString,
                            difference.LocationA,
                            difference.LocationB,
                            difference.ValueA,
                            difference.ValueB
                        };
                    }
                    builder.Append(string.Join("\t", values));
                }

                builder.AppendLine();
            }

            SafeClipboard.SetText(builder.ToString(), TextDataFormat.UnicodeText);
        }

        /// <summary>
        /// Sets the grid to be read-only and non-selectable with filled column widths, then
        /// rebuilds its columns in a fixed order: type, generic location, location A, location B,
        /// value A, value B. PaintCell depends on this order, because it reads the type from visual
        /// cell 0 and uses mVisualOffset to find the value cells.
        /// </summary>
        private void ConfigureGridView(GridView g)
        {
            g.AutoGenerateColumns = false;
            g.ShowRowHeaderColumn = false;
            g.AllowAddNewRow = false;
            g.AllowColumnChooser = false;
            g.AllowColumnReorder = false;
            g.AllowColumnResize = true;
            g.AllowDeleteRow = false;
            g.AllowEditRow = true;
            g.AllowRowReorder = false;
            g.AllowRowResize = false;
            g.ShowItemToolTips = true;
            g.EnableHotTracking = false;
            g.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            g.AutoSizeRows = false;
            g.EnterKeyMode = RadGridViewEnterKeyMode.None;
            g.ReadOnly = true;
            g.ShowColumnHeaders = true;
            g.ShowFilteringRow = false;
            g.ShowGroupPanel = false;
            g.PreventSelection = true;
            g.SelectionMode = GridViewSelectionMode.FullCellSelect;
            g.MultiSelect = true;
            g.MasterTemplate.SelectLastAddedRow = false;
            g.ShowFilteringRow = false;
            g.StandardTab = true;
            g.SelectFirstRowOnFocus = false;

            g.EnableCustomDrawing = true;
                                             // Set the height 6 pixels taller than the text to make it easier to read for localizations.
            int height = (int) Math.Ceiling(g.Font.GetHeight() + 6);
            g.TableElement.TableHeaderHeight = height;
            g.TableElement.RowHeight = height;

            // The columns are cleared first, so calling this again does not add a second set. The
            // five location and value fields are reassigned to the new column objects.
            g.MasterTemplate.Columns.Clear();
            g.MasterTemplate.Columns.Add(CreateTableTextColumn(nameof(Difference.TypeString),
                Resources.Explorer.JobComparisonDialog_DifferenceType, 120));
            mGenericLocationColumn = CreateTableTextColumn(nameof(Difference.GenericLocation),
                Resources.Explorer.JobCompare_GenericLocation,60);
            g.MasterTemplate.Columns.Add(mGenericLocationColumn);
            mLocationAColumn = CreateTableTextColumn(nameof(Difference.LocationA), Resources.Explorer.JobCompare_JobALocation, 100);
            g.MasterTemplate.Columns.Add(mLocationAColumn);
            mLocationBColumn = CreateTableTextColumn(nameof(Difference.LocationB), Resources.Explorer.JobCompare_JobBLocation, 100);
            g.MasterTemplate.Columns.Add(mLocationBColumn);
            mValueAColumn = CreateTableTextColumn(nameof(Difference.ValueA), Resources.Explorer.JobComparisonDialog_JobAValue,300);
            g.MasterTemplate.Columns.Add(mValueAColumn);
            mValueBColumn = CreateTableTextColumn(nameof(Difference.ValueB), Resources.Explorer.JobComparisonDialog_JobBValue, 300);
            g.MasterTemplate.Columns.Add(mValueBColumn);

            // Every cell paint passes through PaintCell, which returns early for cells it does not
            // custom-draw.
            g.CellPaint += PaintCell;

            // Starts in generic-location mode, with the two per-job location columns hidden and
            // mVisualOffset set to 2.
            SetShouldUseExplicitLocations(false);
        }

        /// <summary>
        /// Name and FieldName are both the Difference property name, so each column binds to that
        /// property, and the column can also be found by that same name.
        /// </summary>
        private static GridViewTextBoxColumn CreateTableTextColumn(string fieldName, string headerText, int width)
        {
            return new GridViewTextBoxColumn
            {
                Name = fieldName,
                FieldName = fieldName,
                HeaderText = headerText,
                Width = width
            };
        }

        /// <summary>
        /// A single range covering the one character of ".". RenderCellText measures it to get the
        /// per-character width and the vertical position it uses for whitespace.
        /// </summary>
        private static readonly CharacterRange[] sDotRange = { new CharacterRange(0, 1) };
        /// <summary>
        /// A private clone, so that setting measurable character ranges on it never changes the
        /// shared StringFormat.GenericDefault.
        /// </summary>
        private static readonly StringFormat sStringFormat = (StringFormat.GenericDefault.Clone() as StringFormat);

        /// <summary>
        /// One run of consecutive characters that are either all whitespace or all non-whitespace,
        /// given as a start index and length into the string being drawn.
        /// </summary>
        private struct TextInfo
        {
            public readonly int FirstChar;
            public readonly int Length;
            public readonly bool IsWhitespace;

            public TextInfo(int firstChar, int length, bool isWhitespace)
            {
                FirstChar = firstChar;
                Length = length;
                IsWhitespace = isWhitespace;
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Custom-draws only data cells with a value in the value A or value B columns. The other
        /// column's cell is found among the row's visual cells, which skip hidden columns, by
        /// subtracting mVisualOffset from its column index.
        /// </summary>
        private void PaintCell(object sender, GridViewCellPaintEventArgs e)
        {
            int columnIndex = e.Cell.ColumnIndex;

            // For the column(s) that contained the differences
            if (e.Cell.RowIndex == -1 || e.Cell.Value == null)
                return;
            if (columnIndex != mValueAColumn.Index && columnIndex != mValueBColumn.Index)
                return;

            string thisCellText = e.Cell.Text;
            bool isStringA = columnIndex == mValueAColumn.Index;
            GridViewDataColumn theOtherColumn = isStringA ? mValueBColumn : mValueAColumn;
            GridCellElement theOtherCell = e.Cell.RowElement.VisualCells[theOtherColumn.Index - mVisualOffset];
            string otherCellText = theOtherCell.Text;

            // Determine what type of diff strategy to use based on the Difference Type
            string differenceType = e.Cell.RowElement.VisualCells[0].Text;
            if (differenceType.Contains(Resources.Explorer.JobCompare_Expression))
            {
                // The non-short-circuit & makes both parse calls run, so otherName and
                // otherArguments are definitely assigned inside the branch. If either text does
                // not parse as a function, the code falls back to the character-level diff.
                if (
                    BasicExpressionParser.TryParseFunction(thisCellText, out string thisName, out List<string> thisArguments)
                    & BasicExpressionParser.TryParseFunction(otherCellText, out string otherName, out List<string> otherArguments)
                )
                {
                    RenderExpressionDiff(e, thisCellText, thisName, thisArguments, otherName, otherArguments, isStringA);
                }
                else
                {
                    RenderFastDiff(e, thisCellText, otherCellText, isStringA);
                }
            }
            else if (
                differenceType.Contains(Resources.Explorer.JobCompare_Comment)
                || differenceType.Contains(Resources.Explorer.JobCompare_Name)
                || differenceType.Contains(Resources.Explorer.JobCompare_EasyBuilderTag)
                || differenceType.Contains(Resources.Explorer.JobCompare_Expression)
            )
            {
                RenderFastDiff(e, thisCellText, otherCellText, isStringA);
            }
        }

        /// <summary>
        /// Draws the cell background and then the text piece by piece, moving a shared x offset
        /// along. When the function names differ, the whole text gets the diff color. When they
        /// match, each argument is compared by position. Example: A "F(1,2,3)" against B "F(1,5)"
        /// shows 1 in black and 2 and 3 in crimson in the A column.
        /// </summary>
        private void RenderExpressionDiff(GridViewCellPaintEventArgs e, string thisCellText, string thisName, List<string> thisArguments, string otherName, List<string> otherArguments, bool isStringA)
        {
            DrawCellHighlight(e);
            float currentRenderXOffset = 0;

            if (thisName != otherName)
            {
                // This means that named are different. So show the entire thing as a diff
                RenderCellText(thisCellText, e, isStringA ? Color.Crimson : Color.ForestGreen, ref currentRenderXOffset);
            }
            else
            {
                // The name are the same, only show the argument diffs
                RenderCellText($"{thisName}(", e, Color.Black, ref currentRenderXOffset);
                // Because RenderCellText skips zero-length strings, the empty first delimiter
                // draws nothing.
                string delimiter = "";

                for (int i = 0; i < thisArguments.Count; i++)
                {
                    RenderCellText(delimiter, e, Color.Black, ref currentRenderXOffset);
                    // No comma before the first argument.
                    delimiter = ",";

                    Color argumentColor = Color.Black;
                    // If the arguments match, just render black. Else: show diff color.
                    if (!thisArguments[i].Equals(otherArguments.Count > i ? otherArguments[i] : ""))
                        argumentColor = isStringA ? Color.Crimson : Color.ForestGreen;
                    RenderCellText(thisArguments[i], e, argumentColor, ref currentRenderXOffset);
                }
                RenderCellText(")", e, Color.Black, ref currentRenderXOffset);
            }
        }

        /// <summary>
        /// Draws str starting at currentRenderXOffset and advances the offset by the width drawn,
        /// so several calls in a row lay text side by side. The text is split into whitespace and
        /// non-whitespace runs. Non-whitespace runs advance by their measured width; each
        /// whitespace character is drawn on its own and advances by the width of ".".
        /// </summary>
        private void RenderCellText(string str, GridViewCellPaintEventArgs e, Color color, ref float currentRenderXOffset)
        {
            // Zero length strings don't need to be rendered.
            if (str.Length == 0)
                return;

            // First, set up the character ranges for whitespace and text blocks
            sStringFormat.SetMeasurableCharacterRanges(sDotRange);
            // Next, get the character range bounds to compute sizing info.
            var dotBounds = e.Graphics.MeasureCharacterRanges(".", e.Cell.Font,
                new RectangleF(0, 0, float.MaxValue, float.MaxValue), sStringFormat);  // dotBounds can be used to compute character sizes.

            // Then break the string into chunks of contiguous whitespace and contiguous text.
            var infos = new List<TextInfo>();
            // The builder's only use is the empty check. The run bounds come from firstChar and i.
            var infoBuilder = new StringBuilder();
            var currentIsWhitespace = char.IsWhiteSpace(str[0]);
            var firstChar = 0;
            for (int i = 0; i < str.Length; ++i)
            {
                char c = str[i];
                // Example: "ab  c" becomes the runs (0,2,text), (2,2,whitespace) and (4,1,text).
                // The final run is added after the loop.
                if (infoBuilder.Length == 0 || char.IsWhiteSpace(c) == currentIsWhitespace)
                {
                    infoBuilder.Append(c);
                }
                else
                {
                    infos.Add(new TextInfo(firstChar, i - firstChar, currentIsWhitespace));
                    infoBuilder = new StringBuilder();
                    infoBuilder.Append(c);
                    firstChar = i;
                    currentIsWhitespace = !currentIsWhitespace;
                }
            }
            infos.Add(new TextInfo(firstChar, str.Length - firstChar, currentIsWhitespace));

            // Clip the drawing to within the cell.
            var oldClip = e.Graphics.Clip;
            // Clipping to the cell bounds keeps long text from spilling into neighbouring cells.
            // The previous clip is restored at the end.
            e.Graphics.Clip = new System.Drawing.Region(e.Cell.Bounds);

            // Draw the run.
            using (var brush = new SolidBrush(color))
            {
                // We re-use the CharacterRanges array, so that we don't need to consume a ton of memory for this, 
                // but we can only pass 32 ranges to MeasureCharacterRanges at a time.
                for (int outerIndex = 0; outerIndex < infos.Count; outerIndex += 32)
                {
                    // Example: 70 runs are measured in three batches of 32, 32 and 6 ranges.
                    var charRanges = new CharacterRange[Math.Min(infos.Count - outerIndex, 32)];
                    for (int innerIndex = 0; innerIndex < charRanges.Length; ++innerIndex)
                    {
                        var info = infos[outerIndex + innerIndex];
                        charRanges[innerIndex] = new CharacterRange(info.FirstChar, info.Length);
                    }
                    sStringFormat.SetMeasurableCharacterRanges(charRanges);
                    var regions = e.Graphics.MeasureCharacterRanges(str, e.Cell.Font,
                        new RectangleF(0, 0, float.MaxValue, float.MaxValue), sStringFormat);

                    for (int i = 0; i < charRanges.Length; ++i)
                    {
                        TextInfo info = infos[outerIndex + i];
                        if (info.IsWhitespace)
                        {
                            RectangleF spaceBounds = dotBounds[0].GetBounds(e.Graphics);
                            for (int spaceCount = 0; spaceCount < info.Length; ++spaceCount)
                            {
                                // Text is drawn 2 pixels below the measured top.
                                e.Graphics.DrawString(" ", e.Cell.Font, brush, currentRenderXOffset, spaceBounds.Y + 2, sStringFormat);
                                currentRenderXOffset += spaceBounds.Width;
                            }
                        }
                        else
                        {
                            RectangleF textBounds = regions[i].GetBounds(e.Graphics);
                            e.Graphics.DrawString(str.Substring(info.FirstChar, info.Length), e.Cell.Font, brush, currentRenderXOffset, textBounds.Y + 2, sStringFormat);
                            currentRenderXOffset += textBounds.Width;
                        }
                    }
                }
            }

            // Restore the old clip bounds.
            e.Graphics.Clip = oldClip;
        }

        /// <summary>
        /// Paints the character-level diff of the two texts. Shared pieces are black, and pieces
        /// found only in this cell's job are colored.
        /// </summary>
        private void RenderFastDiff(GridViewCellPaintEventArgs e, string thisCellText, string otherCellText, bool isStringA)
        {
            // Check to see if either cell is null/empty. At this point if one is null, the other has to either be null or empty
            // See the MeasureCharacterRange() method above. Passing in an empty string to that method causes it to crash
            if (thisCellText?.Length <= 0 || otherCellText?.Length <= 0)
                return;

            DrawCellHighlight(e);

            // Job A's text is always passed first whichever column is being painted, so Removed
            // and Inserted mean the same thing in both columns. For example, if the diff reports
            // "ab" Equal, "c" Removed and "d" Inserted, the A column shows "ab" black and "c"
            // crimson, and the B column shows "ab" black and "d" green.
            IEnumerable<FastDiffItem> diffs = FastDiff.Compare(isStringA ? thisCellText : otherCellText, isStringA ? otherCellText : thisCellText, StringComparison.CurrentCulture);
            FastDiffType typeOfTextToDisplay = isStringA ? FastDiffType.Removed : FastDiffType.Inserted;

            // Keep track of how physically far to the right the text is in the column.
            float currentRenderXOffset = 0;
            foreach (FastDiffItem item in diffs)
            {
                if (item.Type == FastDiffType.Equal)
                {
                    RenderCellText(item.Text, e, Color.Black, ref currentRenderXOffset);
                }
                else if (item.Type == typeOfTextToDisplay)
                {
                    RenderCellText(item.Text, e, isStringA ? Color.Crimson : Color.ForestGreen, ref currentRenderXOffset);
                }
            }
        }

        /// <summary>
        /// Paints over the cell with the row background, then draws grid lines along the bottom and
        /// right edges in the grid's fore color, plus a dark gray frame inset by one pixel. The
        /// custom text is drawn on top of this afterwards.
        /// </summary>
        private void DrawCellHighlight(GridViewCellPaintEventArgs e)
        {
            using (Brush lineBrush = new SolidBrush(mJobDifferenceTable.ForeColor))
            using (Brush backBrush = new SolidBrush(e.Cell.RowElement.BackColor))
            using (Pen linePen = new Pen(lineBrush))
            {
                Rectangle bounds = e.Cell.Bounds;
                e.Graphics.FillRectangle(backBrush, bounds);
                e.Graphics.DrawLine(linePen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                e.Graphics.DrawLine(linePen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom);
                Rectangle innerBounds = new Rectangle(bounds.X + 1, bounds.Y + 1, bounds.Width - 2, bounds.Height - 2);
                e.Graphics.DrawRectangle(Pens.DarkGray, innerBounds);
            }
        }

        #region FileNode Handling
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public IFileNode FileA
        {
            // The controller sets this. The read-only text box shows the node's display path, and
            // a null node passes null to the box.
            set
            {
                mFileA = value;
                mJobAText.Text = mFileA?.TargetPathForDisplay;
            }
            get { return mFileA; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public IFileNode FileB
        {
            set
            {
                mFileB = value;
                mJobBText.Text = mFileB?.TargetPathForDisplay;
            }
            get { return mFileB; }
        }
        #endregion

        /// <summary>
        /// Request to display an alert
        /// </summary>
        public DialogResult ShowMessageBox(string message, string caption, MessageBoxIcon icon)
        {
            // Always shows only an OK button, with the dialog as owner.
            return SolmetorMessageBox.Show(this, message, caption, MessageBoxButtons.OK, icon);
        }

        private void btnSelectJobA_Click(object sender, EventArgs e)
        {
            mController.OnSelectJobA();
        }

        private void btnSelectJobB_Click(object sender, EventArgs e)
        {
            mController.OnSelectJobB();
        }

        /// <summary>
        /// The column visibility is updated only after the comparison finishes, because the
        /// controller's flag depends on the compared jobs.
        /// </summary>
        private async void btnCompare_Click(object sender, EventArgs e)
        {
            await mController.CompareJobsAsync();

            SetShouldUseExplicitLocations(mController.ShouldUseExplicitLocations);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        /// <summary>
        /// Shows either the generic location column or the two per-job location columns. The offset
        /// counts the hidden columns before the value columns. In generic mode, value B's column
        /// index 5 minus 2 gives visual cell 3; in explicit mode, 5 minus 1 gives visual cell 4.
        /// </summary>
        private void SetShouldUseExplicitLocations(bool shouldUseExplicitLocation)
        {
            mGenericLocationColumn.IsVisible = !shouldUseExplicitLocation;
            mLocationAColumn.IsVisible = shouldUseExplicitLocation;
            mLocationBColumn.IsVisible = shouldUseExplicitLocation;
            mVisualOffset = shouldUseExplicitLocation ? 1 : 2;
        }

        /// <summary>
        /// Writes a header of visible column titles and then every row's visible cell values, each
        /// as a tab-separated line. It walks Rows by index rather than ChildRows and uses each
        /// cell's raw Value, with null written as empty. Any exception while building or writing is
        /// reported as a warning.
        /// </summary>
        private void mSaveResultsButton_Click(object sender, EventArgs e)
        {
            var findNameDialog = new SaveFileDialog();
            findNameDialog.Filter = "tsv|*.tsv";
            var result = findNameDialog.ShowDialog();
            if (result != DialogResult.OK || String.IsNullOrWhiteSpace(findNameDialog.FileName))
                return;

            string fileName = findNameDialog.FileName;
            // The extension is added when it is missing, so "results" is saved as "results.tsv".
            if (!fileName.EndsWith(".tsv"))
                fileName += ".tsv";

            try
            {
                var header = new StringBuilder();
                for (int c = 0; c < mJobDifferenceTable.Columns.Count; c++)
                {
                    if (mJobDifferenceTable.Columns[c].IsVisible)
                        header.Append(mJobDifferenceTable.Columns[c].HeaderText + "\t");
                }
                // Removes the tab after the last header cell before ending the line.
                header.Remove(header.Length - 1, 1);
                header.AppendLine();

                for (int r = 0; r < mJobDifferenceTable.Rows.Count; r++)
                {
                    for (int c = 0; c < mJobDifferenceTable.Columns.Count; c++)
                    {
                        if (mJobDifferenceTable.Columns[c].IsVisible)
                        {
                            GridViewRowInfo row = mJobDifferenceTable.Rows[r];
                            header.Append($"{row.Cells[c].Value?.ToString()}\t");
                        }
                    }
                    // Removes each row's trailing tab in the same way as the header.
                    header.Remove(header.Length - 1, 1);
                    header.AppendLine();
                }
                File.WriteAllText(fileName, header.ToString());
            }
            catch
            {
                ShowMessageBox(Resources.Explorer.JobCompare_FailedToSavedResults, Resources.Explorer.JobCompare_FailedToSavedResults, MessageBoxIcon.Warning);
            }
        }
    }
}
