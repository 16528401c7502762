using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Drives a function's property sheet (the PropertySheet form or the PropertiesCtrl panel):
    /// one labelled edit for each argument of the function in the current cell, the expression
    /// rebuilt from them as they change, cell references picked on the sheet, and OK or Cancel
    /// sent to the sensor when the sheet closes.
    /// </summary>
    internal class PropertySheetController
    {
        private const int Gap = 4;

        private readonly IPropertySheetView mView;
        private readonly PropertySheetHook mHook;
        private readonly List<ArgumentRow> mRows = new List<ArgumentRow>();
        private string mFunctionName = string.Empty;
        private string mExpression = string.Empty;
        private int mCurrentRow = -1;
        private int mWidth;
        private bool mFilling;
        private bool mClosed;

        /// <summary>One argument: its description (null past the function's list), label and edit.</summary>
        private sealed class ArgumentRow
        {
            public SolmetorFunctionArg Arg;
            public Label Label;
            public Control Edit;
        }

        public PropertySheetController(IPropertySheetView view)
        {
            mView = view;
            mHook = new PropertySheetHook(this, view);
            FormScaleFactor = new SizeF(1f, 1f);
            CurrentCell = SolmetorCellLocation.Invalid;
        }

        public SolmetorInSight InSight { get; set; }

        public SolmetorInSightDisplay Display { get; set; }

        /// <summary>The scale the hosting form was laid out with; rows are spaced by it.</summary>
        public SizeF FormScaleFactor { get; set; }

        /// <summary>The cell whose expression the sheet edits.</summary>
        public SolmetorCellLocation CurrentCell { get; private set; }

        /// <summary>The function of the expression, or null when the sensor doesn't know it.</summary>
        public SolmetorFunction Function { get; private set; }

        /// <summary>The expression as the arguments now make it.</summary>
        public string Expression
        {
            get { return mExpression; }
        }

        public void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName)
        {
            CurrentCell = currentCell;
            mExpression = (expr ?? string.Empty).Trim();
            mFunctionName = SolmetorParse.FindIdentifier(mExpression) ?? string.Empty;
            Function = (InSight != null && mFunctionName.Length > 0) ? InSight.GetInternalIsp().FunctionTable.FindFunction(mExpression) : null;
            mClosed = false;

            string prefix = string.IsNullOrEmpty(sensorName) ? string.Empty : sensorName + " - ";
            mView.Title = prefix + (Function != null ? Function.Name : mFunctionName);
            mView.HelpKeyword = Function != null ? Function.HelpKeyword : null;
            mView.CancelEnabled = true;
            mView.RunButtonText = mHook.RunButtonText;
            mView.RunButtonVisible = mHook.RunButtonVisible;
            mView.RunButtonEnabled = mHook.RunButtonVisible;
            // Graphic editing, region maximizing and nested functions are not offered by this sheet.
            mView.EditGraphicEnabled = false;
            mView.MaximizeRegionEnabled = false;
            mView.InsertFunctionEnabled = false;
            mView.InsertFunctionChecked = false;
            mView.StatusText = string.Empty;

            BuildRows();
            SelectRow(mRows.Count > 0 ? 0 : -1);
            HandleUpdate();
        }

        private void BuildRows()
        {
            foreach (ArgumentRow row in mRows)
            {
                row.Label.Dispose();
                row.Edit.Dispose();
            }
            mRows.Clear();

            List<string> texts = SolmetorParse.FindAllArgs(mExpression).ToList();
            int count = Math.Max(Function != null ? Function.NumberOfArgs : 0, texts.Count);
            mFilling = true;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    SolmetorFunctionArg arg = Function != null ? Function.GetArg(i) : null;
                    string text = i < texts.Count ? texts[i] : (arg != null ? SolmetorParse.findArg(mExpression, i, arg) : string.Empty);
                    var row = new ArgumentRow
                    {
                        Arg = arg,
                        Label = new Label { AutoSize = true, Text = arg != null ? arg.Name : string.Format(CultureInfo.CurrentCulture, "{0}", i + 1) },
                        Edit = CreateEdit(arg, text ?? string.Empty),
                    };
                    int index = i;
                    row.Edit.Enter += (s, e) => SelectRow(index);
                    row.Label.MouseDown += (s, e) => StartArgumentDrag(index, e.Button);
                    mRows.Add(row);
                }
            }
            finally
            {
                mFilling = false;
            }

            mView.SuspendLayout();
            mView.SetControls(mRows.SelectMany(r => new[] { r.Label, r.Edit }).ToArray());
            Layout();
            mView.ResumeLayout();
        }

        /// <summary>
        /// A check box for a yes/no constant, a list for an enumerated constant, else a text box
        /// holding the argument's text (a number, a string, a reference or an expression).
        /// </summary>
        private Control CreateEdit(SolmetorFunctionArg arg, string text)
        {
            int code;
            bool isCode = int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out code);
            if (arg != null && arg.Type == SolmetorFunctionArgTypes.Bool && (isCode || text.Length == 0))
            {
                var check = new Cognex.InSight.Controls.UI.CheckBox { Checked = isCode && code != 0 };
                check.CheckedChanged += (s, e) => OnArgumentChanged();
                return check;
            }
            if (arg != null && arg.Type == SolmetorFunctionArgTypes.Enum && arg.Enums != null && arg.Enums.Length > 0
                && (text.Length == 0 || (isCode && arg.Enums.Any(en => en.Code == code))))
            {
                var list = new Cognex.InSight.Controls.UI.DropDownList { DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList };
                list.Items.AddRange(arg.Enums.Select(en => en.Name).ToArray());
                int selected = Array.FindIndex(arg.Enums, en => en.Code == code);
                list.SelectedIndex = isCode && selected >= 0 ? selected : 0;
                list.SelectedIndexChanged += (s, e) => OnArgumentChanged();
                return list;
            }
            var box = new TextBox { Text = text };
            box.TextChanged += (s, e) => OnArgumentChanged();
            return box;
        }

        /// <summary>
        /// Drags a yes/no, list, number or text argument by its label onto the sheet, where the display
        /// has the argument write its label and control cells and link the argument to them (the display
        /// takes drops that allow Copy, and answers Link); with the right button a yes/no argument
        /// becomes a button.
        /// </summary>
        private void StartArgumentDrag(int index, MouseButtons button)
        {
            SolmetorFunctionArg arg = mRows[index].Arg;
            if (arg == null || InSight == null || (button != MouseButtons.Left && button != MouseButtons.Right))
            {
                return;
            }
            switch (arg.Type)
            {
                case SolmetorFunctionArgTypes.Bool:
                case SolmetorFunctionArgTypes.Enum:
                case SolmetorFunctionArgTypes.Int:
                case SolmetorFunctionArgTypes.Float:
                case SolmetorFunctionArgTypes.String:
                    var argument = new PropertySheetEditArgument(this, index, arg, mRows[index].Edit, button == MouseButtons.Right);
                    mRows[index].Label.DoDragDrop(argument, DragDropEffects.Copy | DragDropEffects.Link);
                    break;
            }
        }

        private static string GetText(ArgumentRow row)
        {
            if (row.Edit is Cognex.InSight.Controls.UI.CheckBox check)
            {
                return check.Checked ? "1" : "0";
            }
            if (row.Edit is Cognex.InSight.Controls.UI.DropDownList list)
            {
                return list.SelectedIndex >= 0 ? row.Arg.Enums[list.SelectedIndex].Code.ToString(CultureInfo.InvariantCulture) : string.Empty;
            }
            return row.Edit.Text.Trim();
        }

        private void OnArgumentChanged()
        {
            if (!mFilling)
            {
                HandleUpdate();
            }
        }

        /// <summary>
        /// Rebuilds the expression from the arguments (trailing empty ones left off), sends it to
        /// the view and enables OK when no argument the function lists is empty.
        /// </summary>
        public void HandleUpdate()
        {
            if (mRows.Count == 0)
            {
                mView.OKEnabled = mExpression.Length > 0;
                return;
            }
            List<string> texts = mRows.Select(GetText).ToList();
            int used = texts.Count;
            while (used > 0 && texts[used - 1].Length == 0 && (Function == null || used > Function.NumberOfArgs))
            {
                used--;
            }
            mExpression = string.Format(CultureInfo.InvariantCulture, "{0}({1})", mFunctionName, string.Join(",", texts.Take(used)));

            int empty = texts.Take(Function != null ? Math.Min(Function.NumberOfArgs, texts.Count) : 0).ToList().FindIndex(t => t.Length == 0);
            mView.ErrorText = empty >= 0 ? string.Format(CultureInfo.CurrentCulture, "{0}?", mRows[empty].Label.Text) : string.Empty;
            mView.OKEnabled = empty < 0;
            mView.SendExpressionChange(mExpression);
        }

        private void SelectRow(int index)
        {
            mCurrentRow = index;
            bool reference = index >= 0 && mRows[index].Edit is TextBox && !(mRows[index].Arg != null && mRows[index].Arg.Constant);
            mView.InsertAbsoluteReferenceEnabled = reference;
            mView.InsertRelativeReferenceEnabled = reference;
            SolmetorFunctionArg arg = index >= 0 ? mRows[index].Arg : null;
            mView.CurrentArgumentName = index >= 0 ? mRows[index].Label.Text : string.Empty;
            mView.HelpText = arg != null ? arg.Help : (Function != null ? Function.Help : string.Empty);
        }

        /// <summary>Places the rows under each other across the given width.</summary>
        public void OnResize(int width)
        {
            mWidth = width;
            Layout();
        }

        private void Layout()
        {
            int gap = (int)Math.Ceiling(Gap * FormScaleFactor.Height);
            int width = Math.Max(mWidth - 2 * gap, 40);
            int y = gap;
            foreach (ArgumentRow row in mRows)
            {
                row.Label.Location = new Point(gap, y);
                y += row.Label.PreferredHeight + gap / 2;
                row.Edit.Location = new Point(gap, y);
                row.Edit.Width = width;
                y += row.Edit.Height + gap;
            }
        }

        public void OnInsertAbsoluteRef_Click()
        {
            InsertReference(true);
        }

        public void OnInsertRelativeRef_Click()
        {
            InsertReference(false);
        }

        /// <summary>
        /// Lets the user pick cells on the sheet; the picked range becomes the current argument.
        /// </summary>
        private void InsertReference(bool absolute)
        {
            if (mCurrentRow < 0 || Display == null)
            {
                return;
            }
            int row = mCurrentRow;
            SolmetorCellLocation start = CurrentCell.IsValid ? CurrentCell : new SolmetorCellLocation(0, 0);
            var reference = new SolmetorReferenceRange(new SolmetorCellRange(start), SolmetorReferenceRange.GetRangeColor(row),
                true, absolute, absolute, absolute, absolute);
            mView.HidePropertySheet = true;
            mView.EditCellReferences(new[] { reference }, null, (s, e) =>
            {
                mView.HidePropertySheet = false;
                if (e.Accept)
                {
                    OnSheetReferenceCompleted(row, reference.Range, absolute, absolute);
                }
            });
        }

        /// <summary>
        /// Puts a reference to the range into the argument of the given row.
        /// </summary>
        public void OnSheetReferenceCompleted(int row, SolmetorCellRange range, bool absoluteRow, bool absoluteColumn)
        {
            if (row < 0 || row >= mRows.Count)
            {
                return;
            }
            string text = range.ToString(absoluteRow, absoluteColumn, absoluteRow, absoluteColumn);
            Control edit = mRows[row].Edit;
            if (!(edit is TextBox))
            {
                // A picked reference replaces the constant's check box or list with a text box.
                var box = new TextBox { Text = text, Location = edit.Location, Width = edit.Width };
                box.TextChanged += (s, e) => OnArgumentChanged();
                int index = row;
                box.Enter += (s, e) => SelectRow(index);
                mRows[row].Edit = box;
                mView.SetControls(new Control[] { box });
                edit.Dispose();
            }
            else
            {
                edit.Text = text;
            }
            HandleUpdate();
        }

        public void OnInsertFunction_Click()
        {
        }

        public void OnEditGraphic_Click()
        {
        }

        public void OnMaximizeRegion_Click()
        {
        }

        public void OnRun_Click()
        {
            mHook.PreRunSingleRun(mExpression);
            mHook.Run();
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                mView.DialogResult = DialogResult.Cancel;
                e.Handled = true;
            }
        }

        public void OnCancel()
        {
            mView.DialogResult = DialogResult.Cancel;
        }

        public void OnResultsChanged(SolmetorResultSet results)
        {
            // The arguments are the user's; new results change nothing in them.
        }

        /// <summary>
        /// Sends the expression on OK, or the cancel of the pending edit otherwise; once only.
        /// </summary>
        public void OnClosing()
        {
            if (mClosed)
            {
                return;
            }
            mClosed = true;
            mView.ReferenceRanges = null;
            if (mView.DialogResult == DialogResult.OK && CurrentCell.IsValid)
            {
                mView.SendOK(CurrentCell, mExpression);
            }
            else
            {
                mView.SendCancel();
            }
        }

        public void Dispose(bool disposing)
        {
            foreach (ArgumentRow row in mRows)
            {
                row.Label.Dispose();
                row.Edit.Dispose();
            }
            mRows.Clear();
            InSight = null;
            Display = null;
        }
    }
}
