// Written for this project: no part holds the format string editor's controller (the view IFormatStringView and its
// callers, the format string dialog and 140's device set-up, are first-commit). It reads and writes the spreadsheet's
// FormatString function in the form that 332 EZBuilder/CommunicationSnippet and 140 NativeProtocolBase read and build:
// FormatString("%s" + per field ("%s" or "%.0s" for its label) + the field's format + the delimiter between fields
// + "%s" + the terminator, leading text, per field its label and its value, trailing text).
namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Resources;
    using Cognex.InSight.Internal;

    public partial class FormatStringController
    {
        private const string FunctionName = "FormatString";

        private static readonly string[] StandardDelimiters = { ",", " ", @"\t", ";", "_" };

        private readonly IFormatStringView mView;
        private readonly BindingList<FormatStringItem> mItems = new BindingList<FormatStringItem>();
        private int[] mSelected = new int[0];
        private SolmetorCellLocation mCurrentCell;
        private string mLeadingText = string.Empty;
        private string mTrailingText = string.Empty;
        private FormatStringTerminator mTerminator = FormatStringTerminator.None;
        private bool mUseDelimiter = true;
        private bool mUseStandardDelimiter = true;
        private FormatStringDelimiter mStandardDelimiter = FormatStringDelimiter.Comma;
        private string mCustomDelimiter = string.Empty;
        private bool mUpdatingView;

        public FormatStringController(IFormatStringView view)
        {
            mView = view;
            mView.SetDataTypes(StringfFormat.DataTypeStrings);
            mView.SetPads(StringfFormat.PadStrings);
            mView.BindTo(mItems);
        }

        public SolmetorInSight InSight { get; set; }

        public SolmetorInSightDisplay Display { get; set; }

        /// <summary>With a system the fields are picked from its tool outputs (by name) instead of typed as cells.</summary>
        public EasyBuilderSystem EasySystem { get; set; }

        /// <summary>The tool outputs offered when fields are picked.</summary>
        public List<SolmetorSymbolicTag> ToolOutputs { get; set; }

        private bool Connected
        {
            get { return InSight != null && InSight.State != SolmetorInSightState.NotConnected; }
        }

        private string Delimiter
        {
            get
            {
                if (!mUseDelimiter)
                    return string.Empty;
                return mUseStandardDelimiter ? StandardDelimiters[(int)mStandardDelimiter] : (mCustomDelimiter ?? string.Empty);
            }
        }

        /// <summary>Reads the FormatString expression of the cell into the editor.</summary>
        public void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName)
        {
            mCurrentCell = currentCell;
            mItems.Clear();
            mLeadingText = mTrailingText = mCustomDelimiter = string.Empty;
            mTerminator = FormatStringTerminator.None;
            mUseDelimiter = mUseStandardDelimiter = true;
            mStandardDelimiter = FormatStringDelimiter.Comma;

            var args = new List<string>();
            for (string arg; expr != null && (arg = SolmetorParse.FindArg(expr, args.Count)) != null;)
                args.Add(arg);
            if (args.Count > 2)
            {
                string format = Unquote(args[0]);
                StringfFormat[] formats;
                string body = StringfFormat.ParseFormats(format, out formats);
                mTerminator = DetermineTerminator(format);
                mLeadingText = Unquote(args[1]);
                mTrailingText = Unquote(args[args.Count - 1]);
                // The value of field k is argument 2k + 3, its label argument 2k + 2; their formats are k's
                // label specifier (formats[2k + 1]) and value format (formats[2k + 2]).
                for (int i = 3; i < args.Count - 1 && i - 1 < formats.Length; i += 2)
                {
                    StringfFormat value = formats[i - 1];
                    value.IncludeLabel = formats[i - 2].MaxStringLength != 0;
                    value.Label = Unquote(args[i - 1]);
                    value.Arg = args[i];
                    mItems.Add(NewItem(value));
                }
                // ParseFormats leaves "{n}" for each format: the delimiter is the text after the first value
                // ({2}) up to the second label ({3}).
                int start = body.IndexOf("{2}", StringComparison.Ordinal);
                int end = body.IndexOf("{3}", StringComparison.Ordinal);
                if (start >= 0 && end > start)
                {
                    string delimiter = body.Substring(start + 3, end - start - 3);
                    int standard = Array.IndexOf(StandardDelimiters, delimiter);
                    mUseDelimiter = delimiter.Length > 0;
                    mUseStandardDelimiter = !mUseDelimiter || standard >= 0;
                    if (standard >= 0)
                        mStandardDelimiter = (FormatStringDelimiter)standard;
                    else
                        mCustomDelimiter = delimiter;
                }
            }

            mUpdatingView = true;
            try
            {
                mView.LeadingText = mLeadingText;
                mView.TrailingText = mTrailingText;
                mView.Terminator = mTerminator;
                mView.UseDelimiter = mUseDelimiter;
                mView.UseStandardDelimiter = mUseStandardDelimiter;
                mView.StandardDelimiter = mStandardDelimiter;
                mView.CustomDelimiter = mCustomDelimiter;
                mView.CellTextVisible = EasySystem == null;
                mView.CellsColumnHeaderName = EasySystem == null ? InSightDisplay.FormatStringDialogColumnHeaderCells : InSightDisplay.FormatStringDialogColumnHeaderName;
            }
            finally
            {
                mUpdatingView = false;
            }
            mSelected = mItems.Count > 0 ? new[] { 0 } : new int[0];
            Refresh();
        }

        /// <summary>Writes the edited expression into the cell when the editor is accepted and it changed.</summary>
        public void OnClosing(DialogResult dialogResult)
        {
            if (dialogResult != DialogResult.OK || !Connected || mCurrentCell.Equals(SolmetorCellLocation.Invalid))
                return;
            string expr = BuildExpression();
            if (expr.Length > InSight.Sensor.ProcessorConstants.MaxExpressionLength - 1)
                return;
            SolmetorCell cell = InSight.Results != null ? InSight.Results.Cells[mCurrentCell] : null;
            if (cell != null && string.Equals(cell.GetExpression(), expr, StringComparison.OrdinalIgnoreCase))
                return;
            try
            {
                InSight.GetInternalIsp().UndoHandler.DoExpressionChange(mCurrentCell, expr);
            }
            catch (SolmetorNotConnectedException)
            {
            }
        }

        /// <summary>Adds a field (a floating point value of cell A0) after the last one and selects it.</summary>
        public void OnAdd()
        {
            mItems.Add(NewItem(new StringfFormat()));
            Select(mItems.Count - 1);
        }

        /// <summary>Adds the tool outputs that the user picks in the view as fields.</summary>
        public void OnAdd(ISelectFormatBufferView view)
        {
            if (InSight == null || Display == null)
            {
                OnAdd();
                return;
            }
            view.DisplayTitle = string.Format(InSightDisplay.SelectOutputDataDialogTitle, InSight.Sensor.HostName);
            view.Setup(FormatElement.Converter(InSight.Results, ToolOutputs ?? new List<SolmetorSymbolicTag>()));
            Display.OpenDialog(view.Dialog, true, true);
            if (view.DialogResult != DialogResult.OK || view.SelectedFormatStrings.Count == 0)
                return;
            foreach (FormatElement element in view.SelectedFormatStrings)
            {
                StringfFormat format = StringfFormat.FromElement(InSight.Results, element);
                format.Label = element.Name;
                mItems.Add(NewItem(format));
            }
            Select(mItems.Count - 1);
        }

        public void OnRemove()
        {
            foreach (int index in mSelected.OrderByDescending(i => i))
                mItems.RemoveAt(index);
            Select(Math.Min(mSelected.DefaultIfEmpty(0).Min(), mItems.Count - 1));
        }

        public void OnMoveUp()
        {
            Move(-1);
        }

        public void OnMoveDown()
        {
            Move(1);
        }

        public void OnSelectedIndicesChanged(int[] indices)
        {
            mSelected = (indices ?? new int[0]).Where(i => i >= 0 && i < mItems.Count).ToArray();
            Refresh();
        }

        public void OnLeadingTextChanged(string text)
        {
            if (mUpdatingView)
                return;
            mLeadingText = text ?? string.Empty;
            Refresh();
        }

        public void OnTrailingTextChanged(string text)
        {
            if (mUpdatingView)
                return;
            mTrailingText = text ?? string.Empty;
            Refresh();
        }

        public void OnTerminatorChanged(FormatStringTerminator terminator)
        {
            if (mUpdatingView)
                return;
            mTerminator = terminator;
            Refresh();
        }

        public void OnUseDelimiterChanged(bool useDelimiter)
        {
            if (mUpdatingView)
                return;
            mUseDelimiter = useDelimiter;
            Refresh();
        }

        public void OnUseStandardDelimiterChanged(bool useStandardDelimiter)
        {
            if (mUpdatingView)
                return;
            mUseStandardDelimiter = useStandardDelimiter;
            Refresh();
        }

        public void OnDelimiterChanged(FormatStringDelimiter delimiter)
        {
            if (mUpdatingView)
                return;
            mStandardDelimiter = delimiter;
            Refresh();
        }

        public void OnCustomDelimiterChanged(string delimiter)
        {
            if (mUpdatingView)
                return;
            mCustomDelimiter = delimiter ?? string.Empty;
            Refresh();
        }

        public void OnLabelChanged(string label)
        {
            EditSelected(f => f.Label = label ?? string.Empty);
        }

        public void OnIncludeLabelChanged(CheckState includeLabel)
        {
            if (includeLabel != CheckState.Indeterminate)
                EditSelected(f => f.IncludeLabel = includeLabel == CheckState.Checked);
        }

        /// <summary>The cells box changed: its expression becomes the value of the selected field.</summary>
        public void OnResultsChanged(SolmetorParse results)
        {
            if (results != null && !string.IsNullOrEmpty(results.Expression))
                EditSelected(f => f.Arg = results.Expression);
        }

        public void OnDataTypeChanged(StringfDataType dataType)
        {
            EditSelected(f => f.DataType = dataType);
        }

        public void OnDecimalPlacesChanged(int decimalPlaces)
        {
            EditSelected(f => f.DecimalPlaces = decimalPlaces);
        }

        public void OnFixedWidthChanged(CheckState fixedWidth)
        {
            if (fixedWidth != CheckState.Indeterminate)
                EditSelected(f => f.FixedWidth = fixedWidth == CheckState.Checked);
        }

        public void OnFieldWidthChanged(int fieldWidth)
        {
            EditSelected(f => f.FieldWidth = fieldWidth);
        }

        public void OnPadChanged(StringfPad pad)
        {
            EditSelected(f => f.Pad = pad);
        }

        private void EditSelected(Action<StringfFormat> edit)
        {
            if (mUpdatingView)
                return;
            foreach (int index in mSelected)
            {
                edit(mItems[index].Format);
                UpdateItem(mItems[index]);
            }
            Refresh();
        }

        private void Move(int step)
        {
            if (mSelected.Length != 1)
                return;
            int from = mSelected[0], to = from + step;
            if (to < 0 || to >= mItems.Count)
                return;
            FormatStringItem item = mItems[from];
            mItems.RemoveAt(from);
            mItems.Insert(to, item);
            Select(to);
        }

        private void Select(int index)
        {
            mSelected = index >= 0 && index < mItems.Count ? new[] { index } : new int[0];
            for (int i = 0; i < mItems.Count; i++)
                mItems[i].Selected = mSelected.Contains(i);
            Refresh();
        }

        private static FormatStringItem NewItem(StringfFormat format)
        {
            var item = new FormatStringItem(format);
            UpdateItem(item);
            return item;
        }

        /// <summary>Shows the field's format in the columns of its row.</summary>
        private static void UpdateItem(FormatStringItem item)
        {
            StringfFormat f = item.Format;
            bool decimals = f.DataType == StringfDataType.FloatingPoint || f.DataType == StringfDataType.ScientificNotation;
            item.Label = f.IncludeLabel ? f.Label : string.Empty;
            item.Cells = f.Arg;
            item.Type = f.DataTypeString;
            item.DecimalPlaces = decimals ? f.DecimalPlaces.ToString() : string.Empty;
            item.FieldWidth = f.FixedWidth ? f.FieldWidth.ToString() : string.Empty;
            item.Pad = f.FixedWidth ? f.PadString : string.Empty;
        }

        private string TerminatorText
        {
            get
            {
                switch (mTerminator)
                {
                    case FormatStringTerminator.CarriageReturn: return CarriageReturn;
                    case FormatStringTerminator.LineFeed: return LineFeed;
                    case FormatStringTerminator.CarriageReturnAndLineFeed: return CarriageReturn + LineFeed;
                    case FormatStringTerminator.HtmlBreakTag: return HtmlBreakTag;
                    default: return string.Empty;
                }
            }
        }

        /// <summary>The FormatString expression of the fields, texts, delimiter and terminator now set.</summary>
        private string BuildExpression()
        {
            var format = new StringBuilder("%s");
            var args = new StringBuilder();
            args.AppendFormat(",\"{0}\"", mLeadingText);
            for (int i = 0; i < mItems.Count; i++)
            {
                StringfFormat f = mItems[i].Format;
                format.Append(f.IncludeLabel ? "%s" : "%.0s").Append(f.Format);
                if (i < mItems.Count - 1)
                    format.Append(Delimiter);
                args.AppendFormat(",\"{0}\",{1}", f.Label, f.Arg);
            }
            format.Append("%s").Append(TerminatorText);
            args.AppendFormat(",\"{0}\"", mTrailingText);
            return FunctionName + "(\"" + format + "\"" + args + ")";
        }

        /// <summary>
        /// The string the function gives with the values the cells hold now (a field's value as its cell shows
        /// it, padded to its width); the selected field is highlighted.
        /// </summary>
        private string BuildOutput(out int highlightStart, out int highlightLength)
        {
            var output = new StringBuilder(mLeadingText);
            highlightStart = highlightLength = 0;
            for (int i = 0; i < mItems.Count; i++)
            {
                StringfFormat f = mItems[i].Format;
                int start = output.Length;
                if (f.IncludeLabel)
                    output.Append(f.Label);
                string value = CellText(f.Arg);
                if (f.FixedWidth && value.Length < f.FieldWidth)
                    value = f.Pad == StringfPad.TrailingSpaces ? value.PadRight(f.FieldWidth)
                        : value.PadLeft(f.FieldWidth, f.Pad == StringfPad.LeadingZeros ? '0' : ' ');
                output.Append(value);
                if (mSelected.Length == 1 && mSelected[0] == i)
                {
                    highlightStart = start;
                    highlightLength = output.Length - start;
                }
                if (i < mItems.Count - 1)
                    output.Append(Delimiter);
            }
            return output.Append(mTrailingText).Append(TerminatorText).ToString();
        }

        private string CellText(string arg)
        {
            try
            {
                SolmetorCell cell = InSight != null && InSight.Results != null ? InSight.Results.Cells[new SolmetorCellLocation(arg)] : null;
                if (cell != null)
                    return cell.Text;
            }
            catch (Exception)
            {
                // Not a cell reference (a name or an expression): it is shown as written.
            }
            return arg ?? string.Empty;
        }

        /// <summary>Shows the state of the selected field, the enables, the output and the expression length.</summary>
        private void Refresh()
        {
            bool connected = Connected;
            bool selected = mSelected.Length > 0 && connected;
            StringfFormat f = mSelected.Length > 0 ? mItems[mSelected[0]].Format : null;
            mUpdatingView = true;
            try
            {
                mView.AddEnabled = connected;
                mView.RemoveEnabled = selected;
                mView.MoveUpEnabled = mSelected.Length == 1 && mSelected[0] > 0 && connected;
                mView.MoveDownEnabled = mSelected.Length == 1 && mSelected[0] < mItems.Count - 1 && connected;
                mView.DelimiterOptionsEnabled = mUseDelimiter;
                mView.StandardDelimiterEnabled = mUseDelimiter && mUseStandardDelimiter;
                mView.CustomDelimiterEnabled = mUseDelimiter && !mUseStandardDelimiter;
                mView.LabelEnabled = mView.IncludeLabelEnabled = mView.DataTypeEnabled = mView.FixedWidthEnabled = selected;
                mView.CellTextEnabled = selected && mSelected.Length == 1;
                if (f != null)
                {
                    mView.Label = f.Label;
                    mView.IncludeLabel = f.IncludeLabel ? CheckState.Checked : CheckState.Unchecked;
                    mView.CellText = f.Arg;
                    mView.DataType = f.DataType;
                    mView.DecimalPlaces = f.DecimalPlaces;
                    mView.FixedWidth = f.FixedWidth ? CheckState.Checked : CheckState.Unchecked;
                    mView.FieldWidth = f.FieldWidth;
                    mView.Pad = f.Pad;
                }
                mView.DecimalPlacesEnabled = selected && (f.DataType == StringfDataType.FloatingPoint || f.DataType == StringfDataType.ScientificNotation);
                mView.FieldWidthEnabled = mView.PadEnabled = selected && f.FixedWidth;

                int start, length;
                mView.OutputString = BuildOutput(out start, out length);
                if (length > 0)
                    mView.HighlightText(start, length);

                string expr = BuildExpression();
                mView.FormatString = expr;
                mView.ShowCharacterCount = connected;
                if (connected)
                {
                    int maximum = InSight.Sensor.ProcessorConstants.MaxExpressionLength - 1;
                    mView.SetCharacterCount(expr.Length, maximum);
                    mView.ExpressionLengthError = expr.Length > maximum ? InSightDisplay.NearMaximumExpressionLength : string.Empty;
                }
            }
            finally
            {
                mUpdatingView = false;
            }
        }

        private static string Unquote(string text)
        {
            text = (text ?? string.Empty).Trim();
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
                return text.Substring(1, text.Length - 2);
            return text;
        }
    }
}
