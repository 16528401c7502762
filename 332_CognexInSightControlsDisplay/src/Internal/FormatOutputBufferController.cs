using System;
using System.Collections.Generic;
using System.Windows;
using System.Text;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.Telvaren.Diagnostics;
using System.IO;


namespace Cognex.InSight.Controls.Display.Internal
{

    /// <summary>
    /// Supplies FormatBufferBaseController with its element list through ElementCount, GetElement
    /// and UpdateElement. It uses the base members MaximumBufferSize, MaximumElementSize,
    /// DataFormat, RecomputeRegisters and FormatAddress. The view is driven through
    /// IFormatOutputBufferView, while the element list and the selection are kept here as
    /// controller state.
    /// </summary>
    public class FormatOutputBufferController : FormatBufferBaseController
    {

        /// <summary>
        /// Receives every list refresh, detail field, enable flag and preview text; both
        /// constructors store the same object they pass to the base class.
        /// </summary>
        private readonly IFormatOutputBufferView mView;

        /// <summary>
        /// Sensor used for evaluation commands, cell results, the buffer size and the expression
        /// length limit; it is set through InSight or EZSystem.
        /// </summary>
        private SolmetorInSight mInSight;
        private SolmetorInSightDisplay mDisplay;

        /// <summary>
        /// Element order is the argument order of the assembled expression and the order in which
        /// values are laid out in the preview buffer, so moving an item shifts the byte offsets of
        /// every element after it.
        /// </summary>
        private List<FormatBufferElement> mElements = new List<FormatBufferElement>();

        /// <summary>
        /// -1 means nothing is selected. The field can hold an out-of-range value, so every reader
        /// checks it against mElements.Count before indexing.
        /// </summary>
        private int mSelectedItemIndex = -1;

        /// <summary>
        /// Fallback number for cells that are missing or in error and for expressions the sensor
        /// cannot evaluate; GetDefaultValue fills it, with 0 when the sensor gives no usable
        /// answer.
        /// </summary>
        private double mDefaultValue = 0;
        /// <summary>
        /// Sensor responses to an evaluation command come wrapped in these tags, and cutting the
        /// prefix and suffix lengths off &lt;Float&gt;2.5&lt;/Float&gt; followed by CR LF leaves
        /// 2.5. The suffixes include the line break, so a response without it matches neither form.
        /// </summary>
        private const string floatPrefix = @"<Float>";
        private const string floatSuffix = "</Float>\r\n";
        /// <summary>
        /// Fallback text for string elements whose cell is missing, in error or not a text cell;
        /// GetDefaultString fills it.
        /// </summary>
        private string mDefaultString = @"";
        private const string stringPrefix = @"<String>";
        private const string stringSuffix = "</String>\r\n";

        /// <summary>
        /// True corresponds to a first expression argument of 0 and false to 1, both when
        /// Initialize reads an expression and when AssembleExpression writes one; OnClosing passes
        /// it unchanged to WriteFormatOutputBuffer.
        /// </summary>
        private bool mWithErrInUse = true;

        public FormatOutputBufferController(IFormatOutputBufferView view)
            : base(view)
        {
            mView = view;
        }

        internal FormatOutputBufferController(IFormatOutputBufferView view, bool isEasyBuilderView)
            : base(view)
        {
            this.mView = view;
        }


        /// <summary>
        /// Data types offered by the view whenever a non-null sensor is assigned through InSight.
        /// </summary>
        public static readonly FormatInputOutputBufferDataType[] DefaultSupportedDataTypes = new FormatInputOutputBufferDataType[] {
            FormatInputOutputBufferDataType.Bit,
            FormatInputOutputBufferDataType.Int8,
            FormatInputOutputBufferDataType.UInt8,
            FormatInputOutputBufferDataType.Int16,
            FormatInputOutputBufferDataType.UInt16,
            FormatInputOutputBufferDataType.Int32,
            FormatInputOutputBufferDataType.Int64,
            FormatInputOutputBufferDataType.Float32,
            FormatInputOutputBufferDataType.String,
            FormatInputOutputBufferDataType.ByteSwappedString
        };

        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                // Assigning null leaves the view's supported type list as it was; a non-null
                // sensor pushes DefaultSupportedDataTypes.
                mInSight = value;
                if (mInSight != null)
                {
                    this.mView.SupportedDataTypes = DefaultSupportedDataTypes;
                }
            }
        }

        public SolmetorInSightDisplay Display
        {
            get
            {
                return mDisplay;
            }
            set
            {
                mDisplay = value;
            }
        }

        private EasyBuilderSystem mEasyBuilderSystem;

        /// <summary>
        /// Setting a system copies its sensor and display into InSight and Display, and clearing it
        /// clears both, so the InSight setter's effect on the view also runs here.
        /// </summary>
        public EasyBuilderSystem EZSystem
        {
            get
            {
                return mEasyBuilderSystem;
            }
            set
            {
                mEasyBuilderSystem = value;
                if (mEasyBuilderSystem != null)
                {
                    this.InSight = mEasyBuilderSystem.InSight;
                    this.Display = mEasyBuilderSystem.Display;
                }
                else
                {
                    this.InSight = null;
                    this.Display = null;
                }
            }
        }

        /// <summary>
        /// Parses a FormatOutputBuffer expression into elements and hands them to Initialize(List,
        /// bool). With no sensor, no internal ISP client or a communication failure, the list stays
        /// empty and withErrInUse stays true, and the view is still reset.
        /// </summary>
        public void Initialize(string expr)
        {
            List<FormatBufferElement> elements = new List<FormatBufferElement>();
            bool withErrInUse = true;
            try
            {
                if (mInSight != null)
                {
                    SolmetorIspClient ispClient = mInSight.GetInternalIsp();
                    if (ispClient != null)
                    {
                        string mapSpec = SolmetorParse.FindArg(expr, 1);
                        if (mapSpec == null)
                        {
                            // A missing map-spec argument makes the expression the same empty form
                            // that AssembleExpression produces for an empty list.
                            expr = "FormatOutputBuffer(0,\"\",0)";
                            mapSpec = "";
                        }
                        else
                        {
                            // sometimes the mapSpec comes with quotation marks ("")
                            if (mapSpec.StartsWith("\"") && mapSpec.EndsWith("\""))
                            {
                                mapSpec = mapSpec.Substring(1);
                                mapSpec = mapSpec.Substring(0, mapSpec.Length - 1);
                            }
                        }
                        // Only the text 0 selects true; FormatOutputBuffer(1,...) or any other
                        // first argument gives false.
                        string withErrInUseText = SolmetorParse.FindArg(expr, 0);
                        withErrInUse = withErrInUseText.Equals("0") ? true : false;

                        // The display's sheet context resolves cell references, so Display has to
                        // be set along with the sensor; ParseExpression reads the map spec from
                        // expr again by itself.
                        elements = ParseExpression(expr, this.Display.SheetContext);
                    }
                }
            }
            catch (Cognex.InSight.SolmetorCommunicationException e)
            {
            }

            // Runs outside the try so the view is initialized even when parsing failed or was
            // skipped.
            Initialize(elements, withErrInUse);
        }

        /// <summary>
        /// Order matters here. The default value and string are fetched before anything is shown,
        /// because the preview that the selection setter builds at the end uses them, and
        /// InitializeView runs before SetItems. A SolmetorCommunicationException is traced and
        /// skips the remaining steps, so the view can be left partly initialized.
        /// </summary>
        public void Initialize(List<FormatBufferElement> elements, bool withErrInUse)
        {
            if (Display != null)
            {
                // Clears cell-reference highlighting left on the display by an earlier edit;
                // OnResultsChanged sets it again.
                Display.ReferenceRanges = null;
            }

            try
            {


                GetDefaultValue();
                GetDefaultString();

                mView.InitializeView();

                this.mElements = elements;
                this.mWithErrInUse = withErrInUse;

                mView.SetItems(mElements);


                // Both limits come from the connected sensor's buffer size, so a single element
                // may take the whole buffer.
                MaximumBufferSize = InSight.Sensor.BufferSize;
                MaximumElementSize = MaximumBufferSize;

                // Selects the first element, or -1 when the list is empty: with 3 elements
                // Math.Min(2, 0) is 0, and with none Math.Min(-1, 0) is -1. The assignment also
                // triggers the enable and preview updates.
                this.SelectedItemIndex = Math.Min(mElements.Count - 1, 0);
            }
            catch (Cognex.InSight.SolmetorCommunicationException e)
            {

                TelvarenTrace.Comm.Isp.Error.TraceMessage("FormatOutputBufferController.Initialize: " + e.Message);
            }
        }

        protected override int ElementCount
        {
            get { return mElements.Count; }
        }

        protected override FormatBufferElement GetElement(int i)
        {
            return mElements[i];
        }

        /// <summary>
        /// Replaces the element in the list and refreshes only that row of the view; the preview is
        /// not rebuilt here.
        /// </summary>
        protected override void UpdateElement(int i, FormatBufferElement element)
        {
            this.mElements[i] = element;
            this.mView.UpdateItem(i, element);
        }

        /// <summary>
        /// Int32.MaxValue leaves the count unbounded until a caller sets a limit. OnAdd(List) and
        /// UpdateEnables compare against it, while OnAdd(SolmetorCellRange) is bounded by
        /// expression length instead.
        /// </summary>
        private int mMaxEntries = Int32.MaxValue;
        public int MaxEntries
        {
            get
            {
                return mMaxEntries;
            }
            set
            {
                mMaxEntries = value;
            }
        }

        #region Set initial output values for unset cells

        /// <summary>
        /// Asks the sensor for its configured error data value by sending
        /// SetSystemConfig("FormatOutputBufferErrData"), and reads LastResponse when the send
        /// returns status 0. The number may arrive in either the Float or the String wrapper. Any
        /// other status, response shape or unparsable text leaves 0; for example, a String response
        /// holding non-numeric text falls back to 0.
        /// </summary>
        private void GetDefaultValue()
        {
            double value = 0;

            string expr = @"SetSystemConfig(""FormatOutputBufferErrData"")";
            int status = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommand(expr);
            if (status == 0)
            {
                string valueString = mInSight.GetInternalIsp().EvMessageHandler.LastResponse;
                if (!string.IsNullOrEmpty(valueString))
                {
                    if (valueString.StartsWith(floatPrefix) && valueString.EndsWith(floatSuffix))
                    {
                        string str = valueString.Substring(floatPrefix.Length, valueString.Length - floatPrefix.Length - floatSuffix.Length);
                        try
                        {
                            value = double.Parse(str);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    else if (valueString.StartsWith(stringPrefix) && valueString.EndsWith(stringSuffix))
                    {
                        string str = valueString.Substring(stringPrefix.Length, valueString.Length - stringPrefix.Length - stringSuffix.Length);
                        try
                        {
                            value = double.Parse(str);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }

            this.mDefaultValue = value;
        }

        /// <summary>
        /// Same exchange for FormatOutputBufferErrString, but only a String-wrapped response is
        /// accepted; anything else gives an empty default string.
        /// </summary>
        private void GetDefaultString()
        {
            string value = string.Empty;

            string expr = @"SetSystemConfig(""FormatOutputBufferErrString"")";
            int status = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommand(expr);
            if (status == 0)
            {
                string valueString = mInSight.GetInternalIsp().EvMessageHandler.LastResponse;
                if (!string.IsNullOrEmpty(valueString) &&
                    (valueString.StartsWith(stringPrefix) && valueString.EndsWith(stringSuffix)))
                {
                    value = valueString.Substring(stringPrefix.Length, valueString.Length - stringPrefix.Length - stringSuffix.Length);
                }
            }

            this.mDefaultString = value;
        }

        #endregion

        /// <summary>
        /// Pairs each expression argument from index 2 onward with the map-spec entry that
        /// describes its first cell. The map spec holds one entry per cell, so after each argument
        /// iSpec jumps by that argument's cell count. For example, with a 4-cell range followed by
        /// a single cell and five spec entries, the range takes entry 0 and the single cell takes
        /// entry 4. The loop stops when either list runs out, so surplus arguments or entries are
        /// dropped.
        /// </summary>
        public static List<FormatBufferElement> ParseExpression(string expr, SolmetorSheetContext sheetContext)
        {
            string mapSpec = SolmetorParse.FindArg(expr, 1);
            if (mapSpec == null)
            {
                // With no map spec, the replacement expression yields an empty spec list, so the
                // result is an empty element list.
                expr = "FormatOutputBuffer(0,\"\",0)";
                mapSpec = "";
            }
            List<SolmetorMapSpecElement> mapSpecElements = FormatOutputBufferController.ParseMapSpec(mapSpec);

            List<string> args = FormatOutputBufferController.ParseArguments(expr);


            List<FormatBufferElement> elements = new List<FormatBufferElement>();

            for (int iArg = 0, iSpec = 0; iArg < args.Count && iSpec < mapSpecElements.Count; iArg++)
            {
                string arg = args[iArg];
                FormatBufferElement element = new FormatBufferElement(mapSpecElements[iSpec], arg, sheetContext);
                elements.Add(element);
                iSpec += FormatOutputBufferController.GetCellCount(arg, sheetContext);
            }

            return elements;
        }

        /// <summary>
        /// Reads arguments from index 2 upward until SolmetorParse.FindArg returns null; indexes 0
        /// and 1 are the error flag and the map spec, which the callers handle.
        /// </summary>
        private static List<string> ParseArguments(string expr)
        {
            List<string> args = new List<string>();
            int iArg = 2;
            string arg;
            do
            {
                arg = SolmetorParse.FindArg(expr, iArg++);
                if (arg != null)
                {
                    args.Add(arg);
                }
            } while (arg != null);
            return args;
        }

        /// <summary>
        /// Splits a map spec on colons into typed entries with byte offsets. A token may start with
        /// decimal digits giving an explicit offset, such as 12 followed by a type name; without
        /// digits, the entry starts right after the previous entry's size. A second pass widens
        /// string entries so each reaches the next entry's offset.
        /// </summary>
        public static List<SolmetorMapSpecElement> ParseMapSpec(string mapSpec)
        {
            List<SolmetorMapSpecElement> elements = new List<SolmetorMapSpecElement>();

            // Checked twice because stripping the quotes can turn a non-empty spec into an empty
            // one, as with a spec made of just two quote characters.
            System.Func<string, bool> IsValidSpec = delegate (string x)
            {
                return x != null && x.Length > 0;
            };

            if (IsValidSpec(mapSpec))
            {
                if (mapSpec.StartsWith("\"") && mapSpec.EndsWith("\""))
                {
                    mapSpec = mapSpec.Substring(1);
                    mapSpec = mapSpec.Substring(0, mapSpec.Length - 1);
                }

                if (IsValidSpec(mapSpec))
                {

                    // The text is lowercased before its type parts reach SolmetorMapSpecElement.
                    // Empty tokens, as from a leading colon or two colons in a row, are skipped by
                    // the loop below.
                    string[] tokens = mapSpec.ToLower().Split(':');
                    int offset = 0; // assume byte offset if none specified

                    foreach (string token in tokens)
                    {
                        if (token == "")
                        {
                            continue;
                        }

                        // Counts leading digits; iEndOffset ends as the length of the numeric
                        // prefix, which is 0 when the token starts with a letter.
                        int iEndOffset = 0;
                        for (; iEndOffset < token.Length; iEndOffset++)
                        {
                            if (!Char.IsDigit(token, iEndOffset))
                                break;
                        }

                        string t;
                        if (iEndOffset > 0)
                        {
                            // An explicit offset replaces the running one, and later tokens
                            // without digits continue from it. Int32.Parse throws
                            // OverflowException for a digit run beyond the int range, and nothing
                            // in this method catches it.
                            offset = Int32.Parse(token.Substring(0, iEndOffset));
                            t = token.Substring(iEndOffset);
                        }
                        else
                        {
                            t = token;
                        }

                        // A token made only of digits ends parsing through break rather than
                        // continue, so every token after it is ignored.
                        if (String.IsNullOrEmpty(t))
                        {
                            break;
                        }

                        SolmetorMapSpecElement element = new SolmetorMapSpecElement(offset, t);
                        elements.Add(element);
                        // Size here is what SolmetorMapSpecElement reports for the type name,
                        // before the string widening below.
                        offset += element.Size;
                    }

                    // Gather the string spans into their sizes
                    int totalSize = 0;
                    for (int iToken = 0; iToken < elements.Count; iToken++)
                    {
                        SolmetorMapSpecElement e = elements[iToken];
                        if (e.DataType == FormatInputOutputBufferDataType.String ||
                            e.DataType == FormatInputOutputBufferDataType.ByteSwappedString)
                        {
                            int size = e.Size;
                            // A string entry's size becomes the gap to the next entry's offset; an
                            // entry at offset 0 followed by one at offset 20 gets size 20. The
                            // last entry keeps its own size because there is no next offset to
                            // measure against.
                            if (iToken < elements.Count - 1)
                            {
                                SolmetorMapSpecElement eNext = elements[iToken + 1];
                                size = eNext.Offset - e.Offset;
                                e.Size = size;
                            }
                            totalSize += size;
                        }
                        else
                        {
                            if (totalSize < e.Offset)
                            {
                                totalSize = e.Offset;
                            }
                            totalSize += e.Size;
                        }
                    }

                }
            }

            return elements;
        }

        /// <summary>
        /// The setter is the common refresh point. It stores the value without checking it, copies
        /// the size, type and argument text of a valid selection into the view or clears only the
        /// cell text otherwise, then updates the enables, rebuilds the preview and scrolls the list
        /// to the index.
        /// </summary>
        private int SelectedItemIndex
        {
            get
            {
                return mSelectedItemIndex;
            }
            set
            {
                mSelectedItemIndex = value;
                if (mSelectedItemIndex >= 0 && mSelectedItemIndex < mElements.Count)
                {
                    FormatBufferElement e = mElements[mSelectedItemIndex];
                    mView.ElementSize = e.Size;
                    mView.DataType = e.DataType;
                    mView.CellText = e.ArgumentString;
                }
                else
                {
                    mView.CellText = @"";
                }

                UpdateEnables();
                UpdateBufferDisplay();
                mView.EnsureSelectedItemVisible(this.mSelectedItemIndex);
            }
        }

        /// <summary>
        /// Returns rows times columns of the normalized range, for example 6 for a range spanning 2
        /// rows and 3 columns. Any exception while building or normalizing the range leaves the
        /// count at 1, so text that is not a range counts as one cell.
        /// </summary>
        public static int GetCellCount(string text, SolmetorSheetContext sheetContext)
        {
            int count = 1;
            try
            {
                SolmetorCellRange range = new SolmetorCellRange(text, sheetContext);
                range = SolmetorCellRange.Normalize(range);
                count = range.Rows * range.Columns;
            }
            catch
            {

            }
            return count;
        }


        /// <summary>
        /// Appends one element per selected format entry until MaxEntries is reached. On the first
        /// refusal a message is shown and the rest are skipped, while the elements already added
        /// stay. The last element is then selected, which also rebuilds the preview.
        /// </summary>
        public void OnAdd(List<FormatElement> selectedFormatStrings)
        {
            foreach (FormatElement element in selectedFormatStrings)
            {
                FormatBufferElement fbe = new FormatBufferElement(
                    SolmetorMapSpecElement.GetDataType(element.DataType),
                    element.CellLocation.ToString(true, true),
                    this.Display.SheetContext);

                if (this.mElements.Count < this.MaxEntries)
                {
                    this.mElements.Add(fbe);
                }
                else
                {
                    SolmetorMessageBox.Show(
                        InSightDisplay.FormatOutputBufferTooManyItemsMsg,
                        InSightDisplay.FormatOutputBufferTooManyItemsCaption,
                        SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);
                    break;
                }
            }
            mView.SetItems(this.mElements);
            SelectedItemIndex = this.mElements.Count - 1;
            UpdateEnables();
        }

        /// <summary>
        /// Adds a range only if the full expression, rebuilt with the new element on a copy of the
        /// list, stays shorter than the sensor's MaxExpressionLength. Otherwise the list is left
        /// untouched and a message is shown. An empty range does nothing.
        /// </summary>
        public void OnAdd(SolmetorCellRange range)
        {
            if (!range.IsEmpty)
            {
                // The type is guessed from the cell at range.Location alone, so every cell of a
                // multi-cell range shares that guess.
                FormatInputOutputBufferDataType dataType = DetermineDataType(range.Location);

                List<FormatBufferElement> testElements = new List<FormatBufferElement>();
                testElements.AddRange(mElements.ToArray());
                testElements.Add(new FormatBufferElement(dataType, range.ToString(SheetToStringOptions.Omit, true, true, true, true), this.Display.SheetContext));

                string expr = AssembleExpression(this.InSight, this.Display.SheetContext, testElements.ToArray(), this.mWithErrInUse);

                if (expr.Length < this.InSight.Sensor.ProcessorConstants.MaxExpressionLength)
                {
                    // A fresh element built with the same arguments as the test element is added,
                    // not the test element itself.
                    this.mElements.Add(new FormatBufferElement(dataType, range.ToString(SheetToStringOptions.Omit, true, true, true, true), this.Display.SheetContext));
                    mView.SetItems(this.mElements);
                    SelectedItemIndex = this.mElements.Count - 1;
                    UpdateEnables();
                }
                else
                {
                    SolmetorMessageBox.Show(
                        InSightDisplay.FormatOutputBufferTooManyItemsMsg,
                        InSightDisplay.FormatOutputBufferTooManyItemsCaption,
                        SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);

                }
            }
        }

        /// <summary>
        /// Guesses a buffer type from the cell's current result. List box, check box and integer
        /// edit cells give Int32. Other cells whose text parses as a float give Float32, narrowed
        /// to Int32 when their format shows 0 decimal places, and text that fails to parse gives
        /// String. For example, a cell showing 3.50 with two decimals gives Float32 and one showing
        /// OK gives String. An invalid location, no result set or no cell gives Int32.
        /// </summary>
        private FormatInputOutputBufferDataType DetermineDataType(SolmetorCellLocation cellLocation)
        {
            FormatInputOutputBufferDataType type = FormatInputOutputBufferDataType.Int32;

            if (cellLocation.IsValid)
            {
                SolmetorResultSet res = mInSight.Results;
                if (res != null)
                {
                    SolmetorCell cell = res.Cells[cellLocation];
                    if (cell != null)
                    {
                        Type cellType = cell.GetType();
                        if (cellType == typeof(SolmetorCellListBox) ||
                            cellType == typeof(SolmetorCellCheckBox) ||
                            cellType == typeof(SolmetorCellEditInt))
                        {
                            type = FormatInputOutputBufferDataType.Int32;
                        }
                        else
                        {
                            string valueString = cell.Text;
                            try
                            {
                                // The parsed value is not used; parsing only tests the text, and
                                // any exception, including one from the tag and format lookup
                                // below, ends in String.
                                float value = float.Parse(valueString);
                                type = FormatInputOutputBufferDataType.Float32;

                                // check decimal places
                                SolmetorCellTag cellTag = res.CellTags.ExtractCellTag(cell.Location);
                                SolmetorCellFormat cellFormat = SolmetorCellFormat.FromTag(cellTag);
                                if (cellFormat != null)
                                {
                                    if (cellFormat.DecimalPlaces == 0)
                                    {
                                        type = FormatInputOutputBufferDataType.Int32;
                                    }
                                }
                            }
                            catch
                            {
                                type = FormatInputOutputBufferDataType.String;
                            }
                        }
                    }
                }
            }
            return type;
        }

        /// <summary>
        /// Keeps the selection at the same index, clamped to the new last element: removing index 2
        /// of 3 selects index 1, and removing the only element selects -1.
        /// </summary>
        public void OnRemove()
        {
            if (this.mSelectedItemIndex >= 0 && this.mSelectedItemIndex < this.mElements.Count)
            {
                int iSel = SelectedItemIndex;
                this.mElements.RemoveAt(iSel);
                mView.SetItems(this.mElements);
                SelectedItemIndex = Math.Min(iSel, this.mElements.Count - 1);
            }
        }

        /// <summary>
        /// Resets every element's type to the one derived from its cell's status. Each element is
        /// selected in turn because OnDataTypeChanged acts on the current selection, and the
        /// original selection is restored at the end. Each step rebuilds the preview, so the work
        /// grows with the list length.
        /// </summary>
        public void OnReset()
        {
            if (this.mElements.Count > 0)
            {
                int iSel = this.SelectedItemIndex;

                for (int i = 0; i < this.mElements.Count; i++)
                {
                    this.SelectedItemIndex = i;
                    // The argument text is read as one cell location to look up that cell's
                    // status.
                    SolmetorCellLocation loc = new SolmetorCellLocation(this.mElements[i].ArgumentString);
                    string statusDataType = SolmetorEasyViewHelper.GetStatusDataType(loc, this.mInSight.Results);
                    FormatInputOutputBufferDataType dataType =
                        SolmetorMapSpecElement.GetDataType(statusDataType);
                    this.OnDataTypeChanged(dataType);
                }

                this.mView.SetItems(this.mElements);
                SelectedItemIndex = iSel;
            }
        }

        /// <summary>
        /// Swaps the selection with the element above it, and the selection follows the moved
        /// element; index 0 has nothing above and is ignored.
        /// </summary>
        public void OnMoveUp()
        {
            if (mSelectedItemIndex > 0 && (mSelectedItemIndex < mElements.Count))
            {
                int iSel = this.SelectedItemIndex;
                FormatBufferElement element = this.mElements[iSel];
                this.mElements.RemoveAt(iSel);
                iSel--;
                this.mElements.Insert(iSel, element);
                mView.SetItems(this.mElements);
                this.SelectedItemIndex = iSel;
            }
        }

        /// <summary>
        /// Mirror of OnMoveUp; the last element cannot move down.
        /// </summary>
        public void OnMoveDown()
        {
            if (this.mSelectedItemIndex >= 0 &&
                (this.mSelectedItemIndex < this.mElements.Count - 1))
            {
                int iSel = this.SelectedItemIndex;
                FormatBufferElement element = this.mElements[iSel];
                this.mElements.RemoveAt(iSel);
                iSel++;
                this.mElements.Insert(iSel, element);
                mView.SetItems(this.mElements);
                this.SelectedItemIndex = iSel;
            }
        }

        /// <summary>
        /// Copies the view's selection into the controller only when it differs, so a repeated
        /// notification for the current index does not rebuild the preview again.
        /// </summary>
        public void OnSelectedIndicesChanged()
        {
            var selectedIndex = this.mView.SelectedIndex;
            if (this.SelectedItemIndex != selectedIndex)
            {
                this.SelectedItemIndex = selectedIndex;
            }
        }

        /// <summary>
        /// Applies an edited cell text once its parse result allows OK, and always hands the parsed
        /// reference ranges to the display for highlighting. The finished expression replaces the
        /// selected element's argument when it counts as at least one cell. GetCellCount returns 1
        /// for anything that is not a range, so only a range with no rows or columns is refused,
        /// and then the preview is left as it was. With no selection, the preview is still rebuilt.
        /// </summary>
        internal void OnResultsChanged(SolmetorParse results)
        {
            if (results != null)
            {
                if (this.mDisplay != null)
                {
                    mDisplay.ReferenceRanges = results.CellReferences;
                }

                if (results.AllowOK)
                {
                    bool updateDisplay = true;
                    if (this.mSelectedItemIndex >= 0 && this.mSelectedItemIndex < this.mElements.Count)
                    {
                        FormatBufferElement element = this.mElements[this.mSelectedItemIndex];
                        string expr = results.FinishedExpression;
                        int cellCount = GetCellCount(expr, mDisplay.SheetContext);
                        if (cellCount >= 1)
                        {
                            element.ArgumentString = expr;
                            mView.UpdateItem(this.mSelectedItemIndex, element);
                        }
                        else
                        {
                            updateDisplay = false;
                        }
                    }

                    if (updateDisplay)
                    {
                        UpdateBufferDisplay();
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the base class register state, then reselects. A valid index is assigned to
        /// itself to re-run the setter's refresh, an invalid one falls back to 0, and an empty list
        /// gives -1.
        /// </summary>
        public void OnInit()
        {
            RecomputeRegisters();

            if (this.mElements.Count > 0)
            {
                if (this.SelectedItemIndex >= 0 && this.SelectedItemIndex < this.mElements.Count)
                {
                    // Refresh details
                    this.SelectedItemIndex = this.SelectedItemIndex;
                }
                else
                {
                    this.SelectedItemIndex = 0;
                }
            }
            else
            {
                SelectedItemIndex = -1;
            }
        }

        /// <summary>
        /// Changes the type of the element object held in the list in place, so the row, the
        /// enables and the preview follow it. The size field is refreshed from the element after
        /// the type is set, and UpdateEnables runs because size editing depends on the type.
        /// </summary>
        public void OnDataTypeChanged(FormatInputOutputBufferDataType dataType)
        {
            if (this.mSelectedItemIndex >= 0 && this.mSelectedItemIndex < this.mElements.Count)
            {
                FormatBufferElement element = this.mElements[this.mSelectedItemIndex];
                element.DataType = dataType;
                mView.ElementSize = element.Size;
                mView.UpdateItem(this.mSelectedItemIndex, element);
                UpdateEnables();
                UpdateBufferDisplay();
            }
        }

        /// <summary>
        /// Stores the new size on the selected element and rebuilds the preview, where string
        /// values are padded or cut to that size.
        /// </summary>
        public void OnSizeChanged(int size)
        {
            if (this.mSelectedItemIndex >= 0 && this.mSelectedItemIndex < this.mElements.Count)
            {
                FormatBufferElement element = this.mElements[this.mSelectedItemIndex];
                element.Size = size;
                mView.UpdateItem(this.mSelectedItemIndex, element);
                UpdateBufferDisplay();
                CheckBufferSizes();
            }
        }

        /// <summary>
        /// Every control depends on the sensor state, and mInSight is dereferenced, so InSight must
        /// be set before any call. Without a selection the type defaults to Float32, which keeps
        /// the size field disabled; size is editable only for the four string types.
        /// </summary>
        protected void UpdateEnables()
        {
            bool hasSelectedItem = false;

            // All editing controls are disabled while no sensor is connected.
            bool connected = mInSight.State != SolmetorInSightState.NotConnected;
            FormatInputOutputBufferDataType dataType = FormatInputOutputBufferDataType.Float32;
            if (this.mSelectedItemIndex >= 0 && this.mSelectedItemIndex < this.mElements.Count)
            {
                hasSelectedItem = true;
                FormatBufferElement element = this.mElements[this.mSelectedItemIndex];
                dataType = element.DataType;
            }

            mView.AddEnabled = connected && (this.mElements.Count < this.MaxEntries);
            mView.RemoveEnabled = hasSelectedItem && connected;
            mView.MoveUpEnabled = this.mSelectedItemIndex > 0 && connected;
            mView.MoveDownEnabled = (this.mSelectedItemIndex < this.mElements.Count - 1 && this.mSelectedItemIndex > -1) && connected;
            mView.ResetEnabled = connected && (this.mElements.Count > 0);
            mView.CellTextEnabled = hasSelectedItem && connected;
            mView.DataTypeEnabled = hasSelectedItem && connected;
            mView.ElementSizeEnabled = (dataType == FormatInputOutputBufferDataType.String
                || dataType == FormatInputOutputBufferDataType.ByteSwappedString
                || dataType == FormatInputOutputBufferDataType.StringWithLength
                || dataType == FormatInputOutputBufferDataType.ByteSwappedStringWithLength) && connected;
        }

        /// <summary>
        /// The byte-order flag is stored on the view and read back by UpdateBufferDisplay, so the
        /// preview changes at once.
        /// </summary>
        public void OnHighByteChanged(bool highByteFirst)
        {
            mView.HighByteFirst = highByteFirst;
            UpdateBufferDisplay();
        }

        /// <summary>
        /// Same as OnHighByteChanged for the word order, which only the 32-bit types use.
        /// </summary>
        public void OnHighWordChanged(bool highWordFirst)
        {
            mView.HighWordFirst = highWordFirst;
            UpdateBufferDisplay();
        }

        /// <summary>
        /// Writes the element list and error flag through the view only when the dialog ends with
        /// OK and a sensor is set. A SolmetorNotConnectedException is swallowed so the dialog can
        /// still close.
        /// </summary>
        public void OnClosing(System.Windows.Forms.DialogResult dialogResult)
        {
            try
            {
                if (mInSight != null && dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    mView.WriteFormatOutputBuffer(mElements, mWithErrInUse);
                }
            }
            catch (SolmetorNotConnectedException)
            {

            }
        }

        /// <summary>
        /// Builds a map spec from parsed entries. When the sensor's function table contains
        /// WriteModbusBuffer, string entries get their size appended after the type token.
        /// Otherwise the token after a string entry is prefixed with its byte address, which
        /// ParseMapSpec uses to measure the string's size as the gap between offsets. For example,
        /// a string of size 10 followed by another entry makes the second token start with 10.
        /// </summary>
        public static string AssembleMapSpec(SolmetorInSight insight, List<SolmetorMapSpecElement> elements)
        {
            SolmetorFunction writeModbusBuffer = insight.GetInternalIsp().FunctionTable.FindFunction(@"WriteModbusBuffer");
            bool modbus = writeModbusBuffer != null;

            int address = 0;

            StringBuilder sb = new StringBuilder();
            bool needAddressHints = false;
            for (int iCell = 0; iCell < elements.Count; iCell++)
            {
                SolmetorMapSpecElement element = elements[iCell];
                FormatInputOutputBufferDataType dataType = element.DataType;
                string mapSpec = element.DataTypeString;

                if (sb.Length > 0)
                {
                    sb.Append(':');
                }

                if (!modbus)
                {
                    if (needAddressHints)
                    {
                        sb.Append(address.ToString());
                    }
                }

                // GetMapSpec converts the entry's type string into its map-spec token.
                sb.Append(SolmetorMapSpecElement.GetMapSpec(mapSpec));
                if (modbus)
                {
                    if (dataType == FormatInputOutputBufferDataType.String ||
                        dataType == FormatInputOutputBufferDataType.ByteSwappedString)
                    {
                        sb.Append(element.Size);
                    }
                }
                else
                {
                    needAddressHints = (dataType == FormatInputOutputBufferDataType.String ||
                        dataType == FormatInputOutputBufferDataType.ByteSwappedString);
                }

                address += element.Size;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Same assembly for editor elements, but each element contributes one spec entry per cell
        /// of its range, all with the element's type and size, which matches how ParseExpression
        /// consumes one entry per cell. For example, an element over 3 cells of size 4 adds three
        /// tokens while the address runs 0, 4 and 8. A null sensor yields an empty spec.
        /// </summary>
        private static string AssembleMapSpec(SolmetorInSight insight, SolmetorSheetContext sheetContext, FormatBufferElement[] elements)
        {
            StringBuilder sbMapSpec = new StringBuilder();

            if (insight != null)
            {
                SolmetorFunction writeModbusBuffer = insight.GetInternalIsp().FunctionTable.FindFunction(@"WriteModbusBuffer");
                bool modbus = writeModbusBuffer != null;

                int address = 0;
                bool needAddressHints = false;
                for (int i = 0; i < elements.Length; i++)
                {
                    FormatBufferElement element = elements[i];
                    string expr = element.ArgumentString;
                    int cellCount = GetCellCount(expr, sheetContext);
                    FormatInputOutputBufferDataType dataType = element.DataType;
                    for (int iCell = 0; iCell < cellCount; iCell++)
                    {
                        if (sbMapSpec.Length > 0)
                        {
                            sbMapSpec.Append(':');
                        }
                        if (!modbus)
                        {
                            if (needAddressHints)
                            {
                                sbMapSpec.Append(address.ToString());
                            }
                        }

                        sbMapSpec.Append(element.MapSpecString);
                        if (modbus)
                        {
                            if (dataType == FormatInputOutputBufferDataType.String ||
                                dataType == FormatInputOutputBufferDataType.ByteSwappedString)
                            {
                                sbMapSpec.Append(element.Size);
                            }
                        }
                        else
                        {
                            needAddressHints = (dataType == FormatInputOutputBufferDataType.String ||
                                dataType == FormatInputOutputBufferDataType.ByteSwappedString);
                        }

                        address += element.Size;
                    }
                }
            }

            return sbMapSpec.ToString();
        }

        /// <summary>
        /// Writes FormatOutputBuffer with 0 as the first argument when withErrInUse is true and 1
        /// otherwise, the quoted map spec second, and each element's argument text after it in list
        /// order. An empty list gets a single 0 argument, which gives FormatOutputBuffer(0,"",0)
        /// for the default flag, the same text Initialize and ParseExpression substitute for a
        /// missing map spec. OnAdd compares the length of this text with the sensor limit.
        /// </summary>
        public static string AssembleExpression(SolmetorInSight insight, SolmetorSheetContext sheetContext, FormatBufferElement[] elements, bool withErrInUse)
        {
            // put together the map spec. Depending on whether this is a modbus system or not, we may have to 
            // provide the address to each format spec
            string mapSpec = FormatOutputBufferController.AssembleMapSpec(insight, sheetContext, elements);

            // put the whole thing together
            StringBuilder sbExpr;
            if (withErrInUse)
            {
                sbExpr = new StringBuilder(string.Format(@"FormatOutputBuffer(0,""{0}""", mapSpec));
            }
            else
            {
                sbExpr = new StringBuilder(string.Format(@"FormatOutputBuffer(1,""{0}""", mapSpec));
            }
            if (elements.Length > 0)
            {
                for (int i = 0; i < elements.Length; i++)
                {
                    FormatBufferElement element = elements[i];
                    sbExpr.Append(',');
                    string expr = element.ArgumentString;
                    sbExpr.Append(expr);
                }
            }
            else
            {
                sbExpr.Append(",0");
            }

            sbExpr.Append(')');

            return sbExpr.ToString();
        }

        /// <summary>
        /// Rebuilds the preview in two passes over mElements. The first pass computes the buffer
        /// length and the selected element's byte and bit offsets; the second writes every value
        /// into a byte array of exactly that length. The MemoryStream built over that array cannot
        /// grow, so both passes must agree on sizes or the writer throws NotSupportedException. Bit
        /// elements share 16-bit words, which fill from bit 0 upward and close when 16 bits are
        /// pending or a non-bit element follows.
        /// </summary>
        public void UpdateBufferDisplay()
        {
            bool highByteFirst = mView.HighByteFirst;
            bool highWordFirst = mView.HighWordFirst;

            FormatBufferElement selectedElement = null;
            int bitSize = 0;
            int totalSize = 0;
            for (int iElt = 0; iElt < mElements.Count; iElt++)
            {
                FormatBufferElement e = mElements[iElt];

                // For bit elements, TotalSize is replaced by the bytes of the 16-bit words
                // completed so far. With 17 pending bits, (17 / 16) * 2 adds 2 bytes, and the
                // modulo below carries the remaining 1 bit forward.
                int size = e.TotalSize;

                if (e.DataType == FormatInputOutputBufferDataType.Bit)
                {
                    bitSize += e.TotalBitSize;
                    size = ((bitSize / 16) * 2);
                }
                else if (bitSize > 0)
                {
                    // A non-bit element after bits closes the partial word, reserving 2 bytes
                    // before this element starts.
                    totalSize += 2;
                    bitSize = 0;
                }

                if (iElt == mSelectedItemIndex)
                {
                    selectedElement = e;

                    // ByteOffset counts the bytes laid out before this element. For a bit, bitSize
                    // still holds the bits pending in the open word, including this one, so a bit
                    // beyond position 8 lies in the word's second byte.
                    selectedElement.ByteOffset = totalSize;

                    if (bitSize > 8)
                    {
                        selectedElement.ByteOffset++;
                    }
                    // With high byte first, a bit word is written upper byte first, so in Word
                    // format the offset moves to the other byte of the word: +1 for the first 8
                    // bits and -1 for bits 9 to 16.
                    if (DataFormat == ProtocolDataFormat.Word && highByteFirst)
                    {
                        if (e.DataType == FormatInputOutputBufferDataType.Bit)
                        {
                            selectedElement.ByteOffset += (bitSize <= 8) ? 1 : -1;
                        }
                    }


                    // BitOffset adds the position within the byte. For the 10th pending bit after
                    // 4 bytes, ByteOffset is 5 and BitOffset is 5 * 8 + 9 % 8 = 41.
                    selectedElement.BitOffset = (selectedElement.ByteOffset * 8) + (bitSize - 1) % 8;
                }

                bitSize = bitSize % 16;

                totalSize += size;
            }
            // Bits still pending at the end occupy one more word, so 3 single-bit elements give a
            // 2-byte buffer.
            if (bitSize > 0)
            { // remaining bits in buffer
                totalSize += 2;
            }


            byte[] buffer = new byte[totalSize];
            MemoryStream ms = new MemoryStream(buffer);
            BinaryWriter bw = new BinaryWriter(ms);
            int iBit = 0;
            int bits = 0;
            for (int iElt = 0; iElt < mElements.Count; iElt++)
            {
                FormatBufferElement element = mElements[iElt];
                var dataType = element.DataType;
                int size = element.TotalSize;
                int totalSizeInString = element.Size;

                SolmetorCellRange range = SolmetorCellRange.Empty;
                string text = element.ArgumentString;
                try
                {
                    range = new SolmetorCellRange(text, Display.SheetContext);
                    range = SolmetorCellRange.Normalize(range);
                }
                catch
                {

                }

                // ASCIIEncoding replaces characters outside ASCII with a question mark byte.
                System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                // An element that is not a cell range is a constant or an expression. Its value
                // comes from a one-off evaluation on the sensor, falling back to the default
                // number and string, or to the constant text itself for a quoted constant.
                if (range.IsEmpty)
                {
                    string str = mDefaultString;
                    if (this.IsConstantString(text))
                    {
                        // Removes every quote character, including any inside the text.
                        str = text.Replace("\"", "");
                    }


                    // Each refresh sends the argument text to the sensor as a command. With status
                    // 0, a Float response sets the number and a String response sets the text, and
                    // each leaves the other at its fallback.
                    double value = mDefaultValue;
                    // perform a one time evaluation
                    int status = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommand(text);

                    if (status == 0)
                    {
                        string valueString = mInSight.GetInternalIsp().EvMessageHandler.LastResponse;

                        if (!string.IsNullOrEmpty(valueString))
                        {
                            if (valueString.StartsWith(floatPrefix) && valueString.EndsWith(floatSuffix))
                            {
                                string vstring = valueString.Substring(floatPrefix.Length, valueString.Length - floatPrefix.Length - floatSuffix.Length);
                                // A Float response that fails to parse leaves the default number
                                // in place.
                                try
                                {
                                    value = double.Parse(vstring);
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                            else if (valueString.StartsWith(stringPrefix) && valueString.EndsWith(stringSuffix))
                            {
                                str = valueString.Substring(stringPrefix.Length, valueString.Length - stringPrefix.Length - stringSuffix.Length);
                            }
                        }
                    }


                    // Need to flush a possible number of existing bits
                    if (dataType != FormatInputOutputBufferDataType.Bit &&
                        iBit > 0)
                    {
                        this.Write(bw, highByteFirst, (ushort)bits);
                        bits = iBit = 0;
                    }
                    switch (dataType)
                    {
                        case FormatInputOutputBufferDataType.Bit:
                            // A full word of 16 pending bits is written before this bit starts a
                            // new word. Bit i of a word carries the i-th bit element, so values 1,
                            // 0, 1 produce the word 5.
                            if (iBit == 16)
                            {
                                Write(bw, highByteFirst, (ushort)bits);
                                bits = iBit = 0;
                            }
                            if (value != 0)
                            {
                                bits |= (1 << iBit);
                            }
                            iBit++;
                            break;
                        case FormatInputOutputBufferDataType.Int8:
                            // Casts from double drop the fraction and do not clamp values outside
                            // the target type's range.
                            sbyte i8 = (sbyte)value;
                            bw.Write(i8);
                            break;
                        case FormatInputOutputBufferDataType.UInt8:
                            byte u8 = (byte)value;
                            bw.Write(u8);
                            break;
                        case FormatInputOutputBufferDataType.Int16:
                            short i16 = (short)value;
                            Write(bw, highByteFirst, i16);
                            break;
                        case FormatInputOutputBufferDataType.UInt16:
                            ushort u16 = (ushort)value;
                            Write(bw, highByteFirst, u16);
                            break;
                        case FormatInputOutputBufferDataType.Int32:
                            int i32 = (int)value;
                            Write(bw, highByteFirst, highWordFirst, i32);
                            break;
                        case FormatInputOutputBufferDataType.Float32:
                            float f32 = (float)value;
                            Write(bw, highByteFirst, highWordFirst, f32);
                            break;
                        case FormatInputOutputBufferDataType.String:
                            {
                                // ASCII bytes are cut to the element's Size and zero-padded up to
                                // it, so AB with size 4 gives 41 42 00 00.
                                string str2 = str;
                                byte[] data = ascii.GetBytes(str2);
                                bw.Write(data, 0, Math.Min(data.Length, totalSizeInString));
                                if (data.Length < totalSizeInString)
                                {
                                    byte[] end = new byte[totalSizeInString - data.Length];
                                    bw.Write(end);
                                }
                            }
                            break;
                        case FormatInputOutputBufferDataType.StringWithLength:
                            {
                                string str2 = str;
                                byte[] data = ascii.GetBytes(str2);
                                // The 2-byte length prefix counts toward Size and holds the full
                                // encoded length even when the text is cut: HELLO with size 6
                                // writes length 5 and then HELL.
                                ushort len = (ushort)data.Length;
                                Write(bw, highByteFirst, len);
                                totalSizeInString -= 2;

                                // just in case we don't have any space reserved for the string...
                                if (totalSizeInString > 0)
                                {
                                    bw.Write(data, 0, Math.Min((int)len, totalSizeInString));
                                    if (data.Length < totalSizeInString)
                                    {
                                        byte[] end = new byte[totalSizeInString - data.Length];
                                        bw.Write(end);
                                    }
                                }
                            }
                            break;
                        case FormatInputOutputBufferDataType.ByteSwappedString:
                            {
                                string str2 = str;
                                byte[] data = ascii.GetBytes(str2);

                                // Bytes are written in swapped pairs, and clearing the low bit of
                                // the count drops an odd final character: ABC with size 4 gives 42
                                // 41 00 00.
                                int len = Math.Min(data.Length, totalSizeInString) & ~1;
                                int actualSize = 0;
                                for (int i = 0; i < len; i += 2)
                                {
                                    bw.Write(data[i + 1]);
                                    bw.Write(data[i + 0]);
                                    actualSize += 2;
                                }

                                if (actualSize < totalSizeInString)
                                {
                                    byte[] end = new byte[totalSizeInString - actualSize];
                                    bw.Write(end);
                                }
                            }
                            break;
                        case FormatInputOutputBufferDataType.ByteSwappedStringWithLength:
                            {
                                string str2 = str;
                                byte[] data = ascii.GetBytes(str2);

                                // Combines the length prefix with swapped pairs; the prefix again
                                // holds the full encoded length, not the number of bytes written.
                                ushort len = (ushort)data.Length;
                                Write(bw, highByteFirst, len);
                                totalSizeInString -= 2;

                                // just in case we don't have any space reserved for the string...
                                if (totalSizeInString > 0)
                                {
                                    int evenLen = Math.Min(data.Length, totalSizeInString) & ~1;
                                    int actualSize = 0;
                                    for (int i = 0; i < evenLen; i += 2)
                                    {
                                        bw.Write(data[i + 1]);
                                        bw.Write(data[i + 0]);
                                        actualSize += 2;
                                    }

                                    if (actualSize < totalSizeInString)
                                    {
                                        byte[] end = new byte[totalSizeInString - actualSize];
                                        bw.Write(end);
                                    }
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // For a range, cells are written row by row from left to right, each with the
                    // element's type, so a 2 by 2 Int16 range adds 8 bytes.
                    SolmetorCellLocation loc = range.Location;
                    for (int iRow = range.Row; iRow <= range.LastRow; iRow++)
                    {
                        loc.Row = iRow;
                        for (int iCol = range.Column; iCol <= range.LastColumn; iCol++)
                        {
                            loc.Column = iCol;
                            // Reset for every cell because the length-prefixed string cases
                            // subtract the 2-byte prefix from it.
                            totalSizeInString = element.Size;



                            // Need to flush a possible number of existing bits
                            if (dataType != FormatInputOutputBufferDataType.Bit &&
                                iBit > 0)
                            {
                                this.Write(bw, highByteFirst, (ushort)bits);
                                bits = iBit = 0;
                            }
                            switch (dataType)
                            {
                                case FormatInputOutputBufferDataType.Bit:
                                    if (iBit == 16)
                                    {
                                        Write(bw, highByteFirst, (ushort)bits);
                                        bits = iBit = 0;
                                    }
                                    // A cell sets its bit when its float value is nonzero; a
                                    // missing or failing cell gives the default value, which sets
                                    // the bit when that default is nonzero.
                                    if (GetCellFloat(loc) != 0.0f)
                                    {
                                        bits |= (1 << iBit);
                                    }
                                    iBit++;
                                    break;
                                case FormatInputOutputBufferDataType.Int8:
                                    // GetCellInteger already truncates, and the narrowing cast to
                                    // sbyte, byte, short or ushort then keeps the low-order bits.
                                    sbyte i8 = (sbyte)GetCellInteger(loc);
                                    bw.Write(i8);
                                    break;
                                case FormatInputOutputBufferDataType.UInt8:
                                    byte u8 = (byte)GetCellInteger(loc);
                                    bw.Write(u8);
                                    break;
                                case FormatInputOutputBufferDataType.Int16:
                                    short i16 = (short)GetCellInteger(loc);
                                    Write(bw, highByteFirst, i16);
                                    break;
                                case FormatInputOutputBufferDataType.UInt16:
                                    ushort u16 = (ushort)GetCellInteger(loc);
                                    Write(bw, highByteFirst, u16);
                                    break;
                                case FormatInputOutputBufferDataType.Int32:
                                    int i32 = GetCellInteger(loc);
                                    Write(bw, highByteFirst, highWordFirst, i32);
                                    break;
                                case FormatInputOutputBufferDataType.Float32:
                                    float f32 = GetCellFloat(loc);
                                    Write(bw, highByteFirst, highWordFirst, f32);
                                    break;
                                case FormatInputOutputBufferDataType.String:
                                    {
                                        // Same layouts as the constant branch above, with the text
                                        // taken from each cell through GetCellString.
                                        string str = GetCellString(loc);
                                        byte[] data = ascii.GetBytes(str);
                                        bw.Write(data, 0, Math.Min(data.Length, totalSizeInString));
                                        if (data.Length < totalSizeInString)
                                        {
                                            byte[] end = new byte[totalSizeInString - data.Length];
                                            bw.Write(end);
                                        }
                                    }
                                    break;
                                case FormatInputOutputBufferDataType.StringWithLength:
                                    {
                                        string str = GetCellString(loc);
                                        byte[] data = ascii.GetBytes(str);
                                        ushort len = (ushort)data.Length;
                                        Write(bw, highByteFirst, len);
                                        totalSizeInString -= 2;

                                        // just in case we don't have any space reserved for the string...
                                        if (totalSizeInString > 0)
                                        {
                                            bw.Write(data, 0, Math.Min(data.Length, totalSizeInString));
                                            if (data.Length < totalSizeInString)
                                            {
                                                byte[] end = new byte[totalSizeInString - data.Length];
                                                bw.Write(end);
                                            }
                                        }
                                    }
                                    break;
                                case FormatInputOutputBufferDataType.ByteSwappedString:
                                    {
                                        string str = GetCellString(loc);
                                        byte[] data = ascii.GetBytes(str);

                                        int len = Math.Min(data.Length, totalSizeInString) & ~1;
                                        int actualSize = 0;
                                        for (int i = 0; i < len; i += 2)
                                        {
                                            bw.Write(data[i + 1]);
                                            bw.Write(data[i + 0]);
                                            actualSize += 2;
                                        }

                                        if (actualSize < totalSizeInString)
                                        {
                                            byte[] end = new byte[totalSizeInString - actualSize];
                                            bw.Write(end);
                                        }
                                    }
                                    break;
                                case FormatInputOutputBufferDataType.ByteSwappedStringWithLength:
                                    {
                                        string str = GetCellString(loc);
                                        byte[] data = ascii.GetBytes(str);


                                        ushort len = (ushort)data.Length;
                                        Write(bw, highByteFirst, len);
                                        totalSizeInString -= 2;

                                        // just in case we don't have any space reserved for the string...
                                        if (totalSizeInString > 0)
                                        {
                                            int evenLen = Math.Min(data.Length, totalSizeInString) & ~1;
                                            int actualSize = 0;
                                            for (int i = 0; i < evenLen; i += 2)
                                            {
                                                bw.Write(data[i + 1]);
                                                bw.Write(data[i + 0]);
                                                actualSize += 2;
                                            }

                                            if (actualSize < totalSizeInString)
                                            {
                                                byte[] end = new byte[totalSizeInString - actualSize];
                                                bw.Write(end);
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            // the buffer is word aligned (16 bits)
            if (iBit > 0)
            {
                // Writes the last partial bit word, whose unused upper bits stay 0.
                Write(bw, highByteFirst, (ushort)bits);
            }

            ProtocolDataFormat df = DataFormat;
            // Bit format prints one byte per row as 8 single-digit bits, Word format one 16-bit
            // value per row as two adjacent hex bytes, and Byte format 8 spaced hex bytes per row.
            switch (df)
            {

                case ProtocolDataFormat.Bit:
                    {
                        // Only the bits in use are shown, so the unused bits of the trailing word
                        // are dropped: 3 bits in a 2-byte buffer give 16 + 3 - 16 = 3.
                        int bitCount = buffer.Length * 8 + bitSize;
                        if (bitSize != 0)
                        {
                            bitCount -= 16;
                        }
                        UpdateBufferDisplay(buffer, bitCount, 8, 1, " {0:x1}", selectedElement);
                        break;
                    }
                case ProtocolDataFormat.Word:
                    {
                        UpdateBufferDisplay(buffer, 0, 1, 16, "{0:x2}", selectedElement);
                        break;
                    }
                case ProtocolDataFormat.Byte:
                default:
                    {
                        UpdateBufferDisplay(buffer, 0, 8, 8, " {0:x2}", selectedElement);
                        break;
                    }
            }

        }
        /// <summary>
        /// Formats the buffer as rows holding an address, the values and, outside Bit format, a
        /// printable-character column, then highlights the selected element. bytes_per_row is
        /// elementsPerRow * elementSize / 8, which is 8 for Byte, 2 for Word and 1 for Bit. The row
        /// count rounds up, so 10 bytes in Byte format make 2 rows.
        /// </summary>
        private void UpdateBufferDisplay(byte[] buffer, int bitCount, int elementsPerRow, int elementSize, string formatString, FormatBufferElement selectedElement)
        {
            StringBuilder sb = new StringBuilder();
            int bytes_per_row = (elementsPerRow * elementSize) / 8;
            int n_rows = (buffer.Length + bytes_per_row - 1) / bytes_per_row;

            int iB = 0;

            int iColumnErr = 0;
            int iColumnText = 0;
            int rowLength = 0;
            for (int i_row = 0; i_row < n_rows; i_row++)
            {
                // In Bit format the address is printed only while the row still has bits within
                // bitCount.
                if (this.DataFormat != ProtocolDataFormat.Bit ||
                    iB * 8 < bitCount)
                {
                    sb.Append(FormatAddress((i_row * elementsPerRow)) + " ");
                }

                // if column offset is zero we could either be in the first line or not at all. 
                // To be on the safe side, mark the location to be used, but only the first time
                if (iColumnErr == 0)
                {
                    iColumnErr = sb.Length;
                }

                StringBuilder sbtext = new StringBuilder();
                for (int j = 0; j < bytes_per_row; j++)
                {
                    if (iB < buffer.Length)
                    {
                        if (elementSize != 1)
                        {
                            // In Word format the format string has no leading space, so the two
                            // bytes of a row run together as one 4-digit word.
                            sb.AppendFormat(formatString, buffer[iB]);
                            char c = (char)buffer[iB];
                            // Letters, digits, punctuation, separators and spaces appear in the
                            // text column; every other byte is shown as a dot.
                            if (Char.IsLetterOrDigit(c) || Char.IsPunctuation(c) || Char.IsSeparator(c) || c == ' ')
                            {
                                sbtext.Append(c);
                            }
                            else
                            {
                                sbtext.Append('.');
                            }
                        }
                        else
                        {
                            // Bit format prints bits from bit 0 upward, stops at bitCount and
                            // leaves the text column empty.
                            for (int k = 0; k < 8; k++)
                            {
                                if (iB * 8 + k < bitCount)
                                {
                                    sb.AppendFormat(formatString, ((buffer[iB] & (1 << k)) != 0) ? 1 : 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Past the end of the buffer, each missing byte becomes blank space so the
                        // text column stays aligned.
                        sb.Append("   ");
                        sbtext.Append(' ');
                    }
                    iB++;
                }

                sb.Append("   ");

                // similar as above
                if (iColumnText == 0)
                {
                    iColumnText = sb.Length;
                }
                sb.Append(sbtext.ToString());

                sb.Append("\r\n");
                if (rowLength == 0)
                {
                    // Measured once on the first row, counting the line break as one character;
                    // the highlight positions assume every row has this length.
                    rowLength = sb.Length - 1;
                }
            }
            mView.BufferDisplay = sb.ToString();

            // TotalSize is reported in the display's unit: bytes, words rounded up, or bits.
            switch (this.DataFormat)
            {
                default:
                case ProtocolDataFormat.Byte:
                    {
                        mView.TotalSize = buffer.Length;
                        break;
                    }
                case ProtocolDataFormat.Word:
                    {
                        mView.TotalSize = (buffer.Length + 1) / 2;
                        break;
                    }
                case ProtocolDataFormat.Bit:
                    {
                        mView.TotalSize = bitCount;
                        break;
                    }
            }


            // Highlights the selected element's span row by row. For example, in Byte format an
            // element at offset 6 with size 4 covers rows 0 and 1, from column 6 for 2 bytes in
            // row 0 and from column 0 for 2 bytes in row 1.
            if (selectedElement != null)
            {
                int offset = selectedElement.ByteOffset;
                int size = selectedElement.TotalSize;

                int rowStart = offset / bytes_per_row;
                int rowEnd = (offset + size + bytes_per_row - 1) / bytes_per_row;

                int column, columnLength;
                for (int row = rowStart; row < rowEnd; row++)
                {
                    switch (DataFormat)
                    {
                        case ProtocolDataFormat.Bit:
                            {
                                // A Bit format row is one byte, so the column and length are
                                // counted in bits starting from BitOffset.
                                column = Math.Max(row * 8, selectedElement.BitOffset) % 8;
                                columnLength = Math.Min(selectedElement.BitOffset + selectedElement.TotalBitSize - (row * 8), Math.Min(selectedElement.TotalBitSize, 8 - column));
                                break;
                            }
                        default:
                            {
                                column = Math.Max(row * bytes_per_row, offset) % bytes_per_row;

                                columnLength = Math.Min((offset + size) - (row * bytes_per_row), Math.Min(size, bytes_per_row - column));
                                break;
                            }
                    }

                    // The printed width of one value, such as 3 characters for " {0:x2}", turns
                    // byte or bit columns into text positions.
                    int elementLength = string.Format(formatString, 0).Length;
                    mView.HighlightText(iColumnErr + column * elementLength + row * rowLength, columnLength * elementLength);
                    if (DataFormat != ProtocolDataFormat.Bit)
                    {
                        // The text column holds one character per byte, so its positions need no
                        // width factor.
                        mView.HighlightText(iColumnText + column + row * rowLength, columnLength);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a 16-bit value in the requested byte order. BitConverter uses the host's order,
        /// so on a little-endian host data[1] is the high byte.
        /// </summary>
        private void Write(BinaryWriter bw, bool highByteFirst, short value)
        {
            byte[] data = BitConverter.GetBytes(value);
            if (highByteFirst)
            {
                bw.Write(data[1]);
                bw.Write(data[0]);
            }
            else
            {
                bw.Write(data[0]);
                bw.Write(data[1]);
            }
        }

        private void Write(BinaryWriter bw, bool highByteFirst, ushort value)
        {
            byte[] data = BitConverter.GetBytes(value);
            if (highByteFirst)
            {
                bw.Write(data[1]);
                bw.Write(data[0]);
            }
            else
            {
                bw.Write(data[0]);
                bw.Write(data[1]);
            }
        }

        /// <summary>
        /// Orders the four bytes by the byte and word flags. For 0x11223344 on a little-endian
        /// host, both flags give 11 22 33 44, high byte only gives 33 44 11 22, high word only
        /// gives 22 11 44 33, and neither gives 44 33 22 11.
        /// </summary>
        private void Write(BinaryWriter bw, bool highByteFirst, bool highWordFirst, int value)
        {
            byte[] data = BitConverter.GetBytes(value);
            if (highByteFirst)
            {
                if (highWordFirst)
                {
                    bw.Write(data[3]);
                    bw.Write(data[2]);
                    bw.Write(data[1]);
                    bw.Write(data[0]);
                }
                else
                {
                    bw.Write(data[1]);
                    bw.Write(data[0]);
                    bw.Write(data[3]);
                    bw.Write(data[2]);
                }
            }
            else
            {
                if (highWordFirst)
                {
                    bw.Write(data[2]);
                    bw.Write(data[3]);
                    bw.Write(data[0]);
                    bw.Write(data[1]);
                }
                else
                {
                    bw.Write(data[0]);
                    bw.Write(data[1]);
                    bw.Write(data[2]);
                    bw.Write(data[3]);
                }
            }
        }

        /// <summary>
        /// Applies the same ordering rules to the IEEE single-precision bytes of the float.
        /// </summary>
        private void Write(BinaryWriter bw, bool highByteFirst, bool highWordFirst, float value)
        {
            byte[] data = BitConverter.GetBytes(value);
            if (highByteFirst)
            {
                if (highWordFirst)
                {
                    bw.Write(data[3]);
                    bw.Write(data[2]);
                    bw.Write(data[1]);
                    bw.Write(data[0]);
                }
                else
                {
                    bw.Write(data[1]);
                    bw.Write(data[0]);
                    bw.Write(data[3]);
                    bw.Write(data[2]);
                }
            }
            else
            {
                if (highWordFirst)
                {
                    bw.Write(data[2]);
                    bw.Write(data[3]);
                    bw.Write(data[0]);
                    bw.Write(data[1]);
                }
                else
                {
                    bw.Write(data[0]);
                    bw.Write(data[1]);
                    bw.Write(data[2]);
                    bw.Write(data[3]);
                }
            }
        }

        /// <summary>
        /// True when the text begins and ends with a quote; a lone quote character also counts
        /// because both checks look at the same character.
        /// </summary>
        private bool IsConstantString(string str)
        {
            return str.Length > 0 && str[0] == '"' && str[str.Length - 1] == '"';
        }

        /// <summary>
        /// Reads a cell as an integer for the numeric buffer types. Missing cells, cells in error
        /// and cell types not listed fall back to mDefaultValue truncated to int; float cells are
        /// truncated toward zero by the cast, and a check box gives 1 or 0.
        /// </summary>
        private int GetCellInteger(SolmetorCellLocation loc)
        {
            int value = (int)mDefaultValue;
            SolmetorCell cell = mInSight.Results.Cells[loc];
            if (cell != null)
            {
                if (!cell.Error)
                {
                    if (cell is SolmetorCellFloat)
                    {
                        SolmetorCellFloat floatCell = cell as SolmetorCellFloat;
                        value = (int)floatCell.Value;
                    }
                    else if (cell is SolmetorCellCheckBox)
                    {
                        SolmetorCellCheckBox checkboxCell = cell as SolmetorCellCheckBox;
                        value = checkboxCell.Checked ? (int)1 : (int)0;
                    }
                    else if (cell is SolmetorCellEditFloat)
                    {
                        SolmetorCellEditFloat editFloatCell = cell as SolmetorCellEditFloat;
                        value = (int)editFloatCell.Value;
                    }
                    else if (cell is SolmetorCellEditInt)
                    {
                        SolmetorCellEditInt editIntCell = cell as SolmetorCellEditInt;
                        value = editIntCell.Value;
                    }
                    else if (cell is SolmetorCellInt)
                    {
                        SolmetorCellInt intCell = cell as SolmetorCellInt;
                        value = intCell.Value;
                    }
                    else if (cell is SolmetorCellListBox)
                    {
                        SolmetorCellListBox listboxCell = cell as SolmetorCellListBox;
                        value = listboxCell.Value;
                    }
                    else if (cell is SolmetorCellMultiStatus)
                    {
                        SolmetorCellMultiStatus multistatusCell = cell as SolmetorCellMultiStatus;
                        value = multistatusCell.Value;
                    }
                    else if (cell is SolmetorCellStatus)
                    {
                        SolmetorCellStatus statusCell = cell as SolmetorCellStatus;
                        value = statusCell.Value;
                    }
                    else if (cell is SolmetorCellStatusLight)
                    {
                        SolmetorCellStatusLight statusLightCell = cell as SolmetorCellStatusLight;
                        value = statusLightCell.Value;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Same lookup as GetCellInteger but keeping fractions; integer-valued cell types are
        /// widened to float.
        /// </summary>
        private float GetCellFloat(SolmetorCellLocation loc)
        {
            float value = (float)mDefaultValue;
            SolmetorCell cell = mInSight.Results.Cells[loc];
            if (cell != null)
            {
                if (!cell.Error)
                {
                    if (cell is SolmetorCellFloat)
                    {
                        SolmetorCellFloat floatCell = cell as SolmetorCellFloat;
                        value = floatCell.Value;
                    }
                    else if (cell is SolmetorCellCheckBox)
                    {
                        SolmetorCellCheckBox checkboxCell = cell as SolmetorCellCheckBox;
                        value = checkboxCell.Checked ? (float)1.0 : (float)0.0;
                    }
                    else if (cell is SolmetorCellEditFloat)
                    {
                        SolmetorCellEditFloat editFloatCell = cell as SolmetorCellEditFloat;
                        value = editFloatCell.Value;
                    }
                    else if (cell is SolmetorCellEditInt)
                    {
                        SolmetorCellEditInt editIntCell = cell as SolmetorCellEditInt;
                        value = editIntCell.Value;
                    }
                    else if (cell is SolmetorCellInt)
                    {
                        SolmetorCellInt intCell = cell as SolmetorCellInt;
                        value = intCell.Value;
                    }
                    else if (cell is SolmetorCellListBox)
                    {
                        SolmetorCellListBox listboxCell = cell as SolmetorCellListBox;
                        value = listboxCell.Value;
                    }
                    else if (cell is SolmetorCellMultiStatus)
                    {
                        SolmetorCellMultiStatus multistatusCell = cell as SolmetorCellMultiStatus;
                        value = multistatusCell.Value;
                    }
                    else if (cell is SolmetorCellStatus)
                    {
                        SolmetorCellStatus statusCell = cell as SolmetorCellStatus;
                        value = statusCell.Value;
                    }
                    else if (cell is SolmetorCellStatusLight)
                    {
                        SolmetorCellStatusLight statusLightCell = cell as SolmetorCellStatusLight;
                        value = statusLightCell.Value;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Only string, color label and string edit cells provide text; numeric cells, missing
        /// cells and cells in error give mDefaultString.
        /// </summary>
        private string GetCellString(SolmetorCellLocation loc)
        {
            string value = mDefaultString;
            SolmetorCell cell = mInSight.Results.Cells[loc];
            if (cell != null)
            {
                if (!cell.Error)
                {
                    if (cell is SolmetorCellString)
                    {
                        SolmetorCellString stringCell = cell as SolmetorCellString;
                        value = stringCell.Text;
                    }
                    else if (cell is SolmetorCellColorLabel)
                    {
                        SolmetorCellColorLabel colorLabelCell = cell as SolmetorCellColorLabel;
                        value = colorLabelCell.Text;
                    }
                    else if (cell is SolmetorCellEditString)
                    {
                        SolmetorCellEditString editStringCell = cell as SolmetorCellEditString;
                        value = editStringCell.Text;
                    }
                }
            }
            return value;
        }

        private void CheckBufferSizes()
        {

        }


    }
}
