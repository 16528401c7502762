/*
 * Edits the ordered list of data items behind a FormatInputBuffer("...") cell expression and keeps
 * the bound view in step with it. Initialize parses the expression's first argument into map-spec
 * elements, has the view's assembler turn them into items, and binds them to the view. The
 * user-action handlers (add, remove, move, type, size and index changes) change mItems or the
 * selection, then recompute start addresses, the total message length and the enable states.
 * OnClosing writes the items back to the cell only when the dialog ends with OK and the expression
 * fits the sensor's limits. InSight must be set, directly or through EZSystem, before Initialize
 * or any handler runs, because several of them use it without a null check.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.Telvaren.Diagnostics;
    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Resources;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    /// <summary> Format Input Buffer Controller </summary>
    ///
    public class FormatInputBufferController : FormatBufferBaseController
    {
        /// <summary>
        /// The prefix and postfix wrap every expression that AssembleExpression builds, and an
        /// argument-less expression in Initialize is replaced by the two joined together.
        /// ElementsAreValid strips them to measure the map spec; together they are 21 characters,
        /// the length of FormatInputBuffer("") with no items.
        /// </summary>
        private const string formatInputBufferFunctionPrefix = "FormatInputBuffer(\"";
        private const string formatInputBufferFunctionPostfix = "\")";

        /// <summary> Default supported data types for FormatInputBuffer. </summary>
        public static readonly FormatInputOutputBufferDataType[] DefaultSupportedDataTypes = 
        {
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

        private static string sDataTypeStrInt8 = InSightDisplay.FormatInputBuffer_Int8;
        private static string sDataTypeStrUInt8 = InSightDisplay.FormatInputBuffer_UInt8;
        private static string sDataTypeStrInt16 = InSightDisplay.FormatInputBuffer_Int16;
        private static string sDataTypeStrUInt16 = InSightDisplay.FormatInputBuffer_UInt16;
        private static string sDataTypeStrInt32 = InSightDisplay.FormatInputBuffer_Int32;
        private static string sDataTypeStrFloat32 = InSightDisplay.FormatInputBuffer_Float32;
        private static string sDataTypeStrString = InSightDisplay.FormatInputBuffer_String;

        /// <summary>
        /// The assembler is read from the view once, in the constructor, and is used later to turn
        /// parsed map-spec elements into items.
        /// </summary>
        private readonly IFormatInputBufferView mView;
        private readonly IFormatInputBufferAssembler mAssembler;

        /// <summary>
        /// mList holds the elements parsed in Initialize, while mItems is the list bound to the
        /// view, and every edit works on mItems.
        /// </summary>
        private List<SolmetorMapSpecElement> mList = new List<SolmetorMapSpecElement>();
        private List<FormatIODataItem> mItems = new List<FormatIODataItem>();
        
        /// <summary>
        /// A value of -1 means nothing is selected, so every handler range-checks this before
        /// indexing mItems.
        /// </summary>
        private int mSelectedItemIndex = -1;
        private SolmetorInSight mInSight;
        private SolmetorInSightDisplay mDisplay;
        private SolmetorCellLocation mCurrentCell;
        /// <summary>
        /// Assigning ToolInputs switches the controller into EasyBuilder mode, which changes how
        /// OnAdd and RefreshCurrentValues behave.
        /// </summary>
        private List<SolmetorSymbolicTag> mToolInputs = new List<SolmetorSymbolicTag>();
        private EasyBuilderSystem mEasyBuilderSystem;
        private FormatInputOutputBufferDataType[] mSupportedDataTypes;
        private bool mIsEasyBuilderView;
        /// <summary>
        /// This is set while SelectedItemIndex pushes a selection into the view, so a
        /// selection-changed callback that re-enters the setter returns at once instead of
        /// recursing.
        /// </summary>
        private bool mIgnoreSelectionChanged;

        /// <summary> Constructor. </summary>
        /// <param name="view"></param>
        public FormatInputBufferController(IFormatInputBufferView view)
            : base(view)
        {
            mView = view;
            mAssembler = mView.Assembler;
        }

        /// <summary> Assemble an expression from format I/O items. </summary>
        /// <param name="items">FormatIODataItems to assemble.</param>
        /// <param name="insight">InSight interface.</param>
        /// <param name="action">Action to perform before computing size.</param>
        /// <param name="getSize">Alternative function to get item size.</param>
        /// <returns>Expression string.</returns>
        public static string AssembleExpression(IEnumerable<FormatIODataItem> items, SolmetorInSight insight, Action<FormatIODataItem, int> action = null, System.Func<FormatIODataItem, int> getSize = null)
        {
            // The function table lookup decides the output style. When WriteModbusBuffer is found,
            // each string item gets its size appended after its map spec. Otherwise the item that
            // follows a string gets the running byte offset placed before its map spec. For items
            // A (Int32, size 4), S (String, size 10) and B (Int16, size 2), the first style gives
            // A:S10:B and the second gives A:S:14B.
            SolmetorFunction fd = insight.GetInternalIsp().FunctionTable.FindFunction("WriteModbusBuffer");
            bool old_29_xx = fd != null;

            // This string builder will be used to assemble a format input buffer expression
            StringBuilder msg = new StringBuilder();

            int size = 0;
            bool stringType = false;
            bool usingFieldLength = false;
            int i = 0;
            foreach (FormatIODataItem item in items)
            {
                usingFieldLength = false;

                // Before computing the item size, call the delegate to 
                // let the delegator perform some action.
                if (action != null)
                    action(item, i);

                var dataTypeStr = item.DataType;
                var mapSpec = SolmetorMapSpecElement.GetMapSpec(dataTypeStr);
                var dataType = SolmetorMapSpecElement.GetDataType(dataTypeStr);

                // Whatever getSize returns replaces item.Size both for the appended field length
                // and for the running offset.
                int actualSize = item.Size;
                
                // After computing the item size, call the delegate to
                // let the delegator ask for the actual size of the item.
                if (getSize != null)
                    actualSize = getSize(item);

                // A colon separates items, and none is written before the first.
                if (msg.Length > 0)
                    msg.Append(':');

                // If the versin of firmware does not support field length in the format I/O expression,
                // append the offset to the mapSpec.
                if (!old_29_xx)
                {
                    // stringType still holds the type of the previous item here, so the offset is
                    // written only directly after a string item.
                    if (stringType)
                    {
                        msg.Append(size);
                        usingFieldLength = true; // don't use the suppled index value; use offset string.
                    }
                }

                msg.Append(mapSpec);
                
                // If the version of firmware supports field length in the expression,
                // append the actualSize to the mapSpec.
                if (old_29_xx) 
                {
                    if (dataType == FormatInputOutputBufferDataType.String || dataType == FormatInputOutputBufferDataType.ByteSwappedString)
                        msg.Append(actualSize);
                } 
                else 
                    stringType = dataType == FormatInputOutputBufferDataType.String || dataType == FormatInputOutputBufferDataType.ByteSwappedString;

                // The running total is the sum of actual sizes so far, and it is used only as the
                // offset in the style without field lengths.
                size += actualSize;

                i++;
            }

            return string.Format("{0}{1}{2}", formatInputBufferFunctionPrefix, msg, formatInputBufferFunctionPostfix);
        }

        #region Properties

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set { mInSight = value; }
        }

        public SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set { mDisplay = value; }
        }

        /// <summary>
        /// Assigning any value, null included, turns on EasyBuilder mode; nothing in this class
        /// turns it off again.
        /// </summary>
        public List<SolmetorSymbolicTag> ToolInputs
        {
            get { return mToolInputs; }
            set
            {
                mToolInputs = value;
                mIsEasyBuilderView = true;
            }
        }

        /// <summary>
        /// Setting the system also replaces InSight and Display with the system's own, or clears
        /// both when the system is null.
        /// </summary>
        public EasyBuilderSystem EZSystem
        {
            get { return mEasyBuilderSystem; }
            set
            {
                mEasyBuilderSystem = value;
                if (mEasyBuilderSystem != null)
                {
                    InSight = mEasyBuilderSystem.InSight;
                    Display = mEasyBuilderSystem.Display;
                }
                else
                {
                    InSight = null;
                    Display = null;
                }
            }
        }
        #endregion

        #region Implementation

        public void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName)
        {
            mCurrentCell = currentCell;

            try
            {
                // FindArg returns null when the expression has no first argument. In that case the
                // map spec is treated as empty, which yields an empty item list.
                string mapSpec = SolmetorParse.FindArg(expr, 0);
                if (mapSpec == null)
                {
                    expr = formatInputBufferFunctionPrefix + formatInputBufferFunctionPostfix;
                    mapSpec = string.Empty;
                }

                mList = FormatOutputBufferController.ParseMapSpec(mapSpec);

                mView.InitializeView();

                // An element may be as large as the whole sensor buffer, so both limits take the
                // same value.
                MaximumBufferSize = InSight.Sensor.BufferSize;
                MaximumElementSize = MaximumBufferSize;
                
                // mItems is replaced with a new list here, so the view must be bound again to the
                // new instance.
                mItems = mAssembler.AssembleList(mList);
                mView.BindTo(mItems);

                // Math.Min(0, Count - 1) selects the first item, or -1 when the list is empty.
                SelectedItemIndex = Math.Min(0, mItems.Count - 1);

                RecomputeRegisters();
                UpdateMessageLength();
            }
            catch (SolmetorCommunicationException e)
            {
                TelvarenTrace.Comm.Isp.Error.TraceMessage("FormatInputBufferController.Initialize: " + e.Message);
            }
            
            if (Display != null)
                Display.ReferenceRanges = null;
        }

        /// <summary>
        /// The base class reads and writes elements through ElementCount, GetElement and
        /// UpdateElement.
        /// </summary>
        protected override int ElementCount
        {
            get { return mItems.Count; }
        }

        protected override FormatBufferElement GetElement(int i)
        {
            FormatIODataItem item = mItems[i];
            FormatInputOutputBufferDataType dataType = SolmetorMapSpecElement.GetDataType(item.DataType);
            int size = item.Size;
            // In Word format item sizes are stored in 16-bit words, so they are doubled here to
            // give the base class a byte count; Display must be set because its sheet context is
            // used.
            if (DataFormat == ProtocolDataFormat.Word)
                size *= 2;

            FormatBufferElement element = new FormatBufferElement(dataType, string.Empty, Display.SheetContext);
            element.Size = size;
            return element;
        }

        protected override void UpdateElement(int i, FormatBufferElement element)
        {
            FormatIODataItem item = mItems[i];
            item.DataType = element.DataTypeString;
            int size = element.Size;
            // This converts bytes back to words, rounding up, so an element of 5 bytes becomes an
            // item size of 3.
            if (DataFormat == ProtocolDataFormat.Word) size = (size + 1) / 2;
            item.Size = size;
            mView.RefreshItem(item);
        }

        public void RefreshCurrentValues()
        {
            // Values are read only in EasyBuilder mode and only when a results set exists;
            // otherwise the items keep their current values.
            if (mIsEasyBuilderView && mInSight != null)
            {
                SolmetorResultSet results = mInSight.Results;

                if (results != null)
                {
                    string strVal = string.Empty;
                    for (int i = 0; i < mItems.Count; i++)
                    {
                        FormatIODataItem item = mItems[i];
                        string name = item.Name;

                        // ReSharper disable once LoopCanBeConvertedToQuery
                        foreach (var symTag in mToolInputs)
                        {
                            // The first tool input whose name matches the item supplies the value.
                            // If its result cell is missing, the item keeps its old value and the
                            // search moves on to the next item.
                            if (symTag.Name.Equals(name))
                            {
                                var cell = results.Cells[symTag.Location];
                                if (cell == null)
                                    break;

                                strVal = ReadValueFromCell(cell);
                                item.Value = strVal;
                                break;
                            }
                        }
                    }

                    // The view is repainted once, after every item has been updated.
                    mView.RefreshItems();
                }
            }
        }


        public int SelectedItemIndex
        {
            get { return mSelectedItemIndex; }
            set
            {
                // While the guard is set the assignment is dropped entirely, including the
                // UpdateEnables call below.
                if (mIgnoreSelectionChanged) return;
                
                // Out-of-range values such as -1 are stored as well, but only an in-range value is
                // pushed to the view and the detail fields.
                mSelectedItemIndex = value;
                if (mSelectedItemIndex >= 0 && mSelectedItemIndex < mItems.Count)
                {
                    FormatIODataItem item = mItems[mSelectedItemIndex];
                    if (mView.SelectedIndex != value)
                    {
                        mIgnoreSelectionChanged = true;
                        mView.SelectItem(item);
                        mIgnoreSelectionChanged = false;
                    }

                    FormatInputOutputBufferDataType dataType = SolmetorMapSpecElement.GetDataType(item.DataType);
                    int count = item.Size;
                    // The size field never shows less than 1, even when the item size is 0.
                    mView.ElementSize = count > 0 ? count : 1;
                    mView.DataType = dataType;
                    mView.ElementIndex = item.Index;
                }
                UpdateEnables();
            }
        }

        public void OnAdd()
        {
            // This overload passes no dialog view, so it suits only non-EasyBuilder mode, because
            // the EasyBuilder branch configures the dialog through formatView.
            OnAdd(null);
        }
        
        public void OnAdd(ISelectFormatBufferView formatView)
        {
            if (!mIsEasyBuilderView)
            {
                // A new item is Int32 with its default size, and the (size + 1) / 2 step rounds up
                // for Word format, so 4 becomes 2 and 1 becomes 1.
                FormatInputOutputBufferDataType dataType = FormatInputOutputBufferDataType.Int32;

                FormatIODataItem item = new FormatIODataItem();
                item.DataType = SolmetorMapSpecElement.GetDataTypeString(dataType);
                // If format is word based, divide size by two (rounding up), as in the EasyBuilder
                // branch and OnDataTypeChanged.
                int size = SolmetorMapSpecElement.GetDefaultSize(dataType);
                if (DataFormat == ProtocolDataFormat.Word)
                    size = (size + 1) / 2;
                item.Size = size;
                mItems.Add(item);
                SelectedItemIndex = mItems.Count - 1;
                mView.EnsureVisible(item);
            }
            else
            {
                // Disable add button.
                mView.AddEnabled = false;

                // Initialize dialog.
                formatView.DisplayTitle = string.Format(InSightDisplay.SelectInputDataDialogTitle, mInSight.Sensor.HostName);
                // The dialog offers only tool inputs that are not already listed and whose cell
                // exists and does not read buffer data, or whose location is not valid.
                List <SolmetorSymbolicTag> symTags = BuildUnusedInputsTable(mToolInputs);
                formatView.Setup(FormatElement.Converter(mInSight.Results, symTags));

                // Open Dialog.
                mDisplay.OpenDialog(formatView.Dialog, true, true);

                // Display Dialog.
                if (formatView.DialogResult == DialogResult.OK)
                {
                    if (formatView.SelectedFormatStrings.Count > 0)
                    {
                        IEnumerable<FormatIODataItem> result = FormatElement.Converter(mDisplay, formatView.SelectedFormatStrings);
                        // ReSharper disable once PossibleMultipleEnumeration
                        foreach (FormatIODataItem item in result)
                        {
                            // Items are added until MaxInputs is reached. The first one over the
                            // limit shows a single warning and drops the rest of the selection,
                            // while items already added remain.
                            if (mItems.Count < mView.MaxInputs)
                            {
                                FormatInputOutputBufferDataType dataType = SolmetorMapSpecElement.GetDataType(item.DataType);
                                // Each chosen type is mapped onto a supported type, and the size
                                // is reset to that type's default, so any size the converter
                                // produced is discarded.
                                FormatInputOutputBufferDataType availableFormat = CheckDataType(dataType);
                                item.DataType = SolmetorMapSpecElement.GetDataTypeString(availableFormat);

                                int size = SolmetorMapSpecElement.GetDefaultSize(availableFormat);
                                // If format is word based, divide size by two (rounding up)
                                if (DataFormat == ProtocolDataFormat.Word)
                                    size = (size + 1) / 2;
                                item.Size = size;
                                mItems.Add(item);
                            }
                            else
                            {
                                SolmetorMessageBox.Show(InSightDisplay.FormatInputBufferTooManyItemsMsg,
                                    InSightDisplay.FormatInputBufferTooManyItemsCaption,
                                    SolmetorMessageBoxButtons.OK,
                                    SolmetorMessageBoxIcons.Warning);
                                break;
                            }
                        }
                        RecomputeRegisters();

                        mView.RefreshItems();
                        // The last item is selected because new items go at the end; on an empty
                        // list this becomes -1.
                        SelectedItemIndex = mItems.Count - 1;
                        if (mItems.Count > 0)
                            mView.EnsureVisible(mItems.Last());
                    }
                }

                // Enable add button.
                mView.AddEnabled = true;
            }

            UpdateMessageLength();
            UpdateEnables();
        }

        public void OnInit()
        {
            RecomputeRegisters();
            UpdateMessageLength();
            if (mItems.Count > 0)
            {
                if (SelectedItemIndex >= 0 && SelectedItemIndex < mItems.Count)
                    SelectedItemIndex = SelectedItemIndex;
                else
                    SelectedItemIndex = 0;
            }
            else
                SelectedItemIndex = -1;
        }

        public FormatInputOutputBufferDataType[] SupportedDataTypes
        {
            get { return mSupportedDataTypes; }
            // The setter copies the array, so later changes to the caller's array have no effect.
            // The getter returns the internal array itself. The property must be assigned before
            // CheckDataType runs, which happens in EasyBuilder OnAdd and in OnReset.
            set
            {
                mSupportedDataTypes = new FormatInputOutputBufferDataType[value.Length];
                Array.Copy(value, mSupportedDataTypes, value.Length);
            }
        }

        /// <summary>
        /// Returns dataType when it is supported; otherwise it falls back. ByteSwappedString falls
        /// back to String. Bit, Int8, UInt8, Int16 and UInt16 fall back to Int32, or to Int16 when
        /// Int32 is missing. Int32 falls back to Int16. With supported {Int16, String}, UInt8
        /// becomes Int16. With supported {Int32, Int16}, Float32 is returned unchanged, because no
        /// fallback fits and more than one type is supported.
        /// </summary>
        private FormatInputOutputBufferDataType CheckDataType(FormatInputOutputBufferDataType dataType)
        {
            // Convert spreadsheet data type into one of our supported types
            bool available = false;
            bool hasInt16 = false;
            bool hasInt32 = false;
            bool hasString = false;
            for (int i = 0; i < SupportedDataTypes.Length; i++)
            {
                // The loop stops at a match, so the flags may be incomplete, but they are read
                // only when nothing matched, and then the whole array has been scanned.
                if (SupportedDataTypes[i] == dataType)
                {
                    available = true;
                    break;
                }

                switch (SupportedDataTypes[i])
                {
                    case FormatInputOutputBufferDataType.Int16:
                        hasInt16 = true;
                        break;

                    case FormatInputOutputBufferDataType.Int32:
                        hasInt32 = true;
                        break;

                    case FormatInputOutputBufferDataType.String:
                        hasString = true;
                        break;
                }
            }

            if (!available)
            {
                switch (dataType)
                {
                    case FormatInputOutputBufferDataType.ByteSwappedString:
                        if (hasString)
                        {
                            dataType = FormatInputOutputBufferDataType.String;
                            available = true;
                        }
                        break;

                    // First try int32, then int16
                    case FormatInputOutputBufferDataType.Bit:
                    case FormatInputOutputBufferDataType.Int8:
                    case FormatInputOutputBufferDataType.UInt8:
                    case FormatInputOutputBufferDataType.Int16:
                    case FormatInputOutputBufferDataType.UInt16:
                        if (hasInt32)
                        {
                            dataType = FormatInputOutputBufferDataType.Int32;
                            available = true;
                        }
                        else if (hasInt16)
                        {
                            dataType = FormatInputOutputBufferDataType.Int16;
                            available = true;
                        }
                        break;

                    case FormatInputOutputBufferDataType.Int32:
                        if (hasInt16)
                        {
                            dataType = FormatInputOutputBufferDataType.Int16;
                            available = true;
                        }
                        break;
                }

                if (!available)
                {
                    // As a last resort, a single supported type is used for everything; otherwise
                    // an unsupported type is returned as it is.
                    if (SupportedDataTypes.Length == 1)
                        dataType = SupportedDataTypes[0];
                }
            }
            return dataType;
        }

        /// <summary>
        /// Collects the tool inputs that the add dialog may still offer. An input is skipped when
        /// its valid location has no result cell, when that cell's expression contains
        /// GetBufferData, or when an item with the same name is already listed. A null input list
        /// yields an empty list.
        /// </summary>
        private List<SolmetorSymbolicTag> BuildUnusedInputsTable(List<SolmetorSymbolicTag> toolInputs)
        {
            List<SolmetorSymbolicTag> symTags = new List<SolmetorSymbolicTag>();
            if (toolInputs != null)
            {
                foreach (var item in toolInputs)
                {
                    bool found = true;
                    if (item.Location.IsValid)
                    {
                        SolmetorCell cell = mInSight.Results.Cells[item.Location];
                        if (cell == null || cell.Expression.Contains("GetBufferData"))
                        {
                            found = false;
                            continue;
                        }
                    }

                    foreach (var item2 in mItems)
                    {
                        if (item.Name.Equals(item2.Name))
                        {
                            found = false;
                            break;
                        }
                    }
                    if (found)
                        symTags.Add(item);
                }
            }
            return symTags;
        }

        /// <summary> Returns whether the elements in this control are valid.</summary>
        /// <returns>True if all are valid</returns>
        private bool ElementsAreValid()
        {
            // Check max total expression and fields on selected items
            var items = Enumerable.ToList(from i in mItems select (FormatIODataItem)i.Clone());
            string expr = mView.GetExpression(items);

            // First make sure the expression is in the right format before
            // trying to pull out the argument.  An expression with zero items will
            // look like FormatInputBuffer("")
            if ((expr.Length >= formatInputBufferFunctionPrefix.Length + formatInputBufferFunctionPostfix.Length)
                && (expr.StartsWith(formatInputBufferFunctionPrefix) && expr.EndsWith(formatInputBufferFunctionPostfix)))
            {
                string mapSpec = expr.Substring(
                    formatInputBufferFunctionPrefix.Length,
                    expr.Length - formatInputBufferFunctionPrefix.Length - formatInputBufferFunctionPostfix.Length);
                // Both limits leave one character spare: the map spec may be at most
                // MaxStringLength - 1 characters and the whole expression at most
                // MaxExpressionLength - 1.
                if (mapSpec.Length <= InSight.Sensor.ProcessorConstants.MaxStringLength - 1)
                {
                    if (expr.Length <= InSight.Sensor.ProcessorConstants.MaxExpressionLength - 1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Convert info from result cell into a string value.
        /// </summary>
        /// <param name="cell">The result cell.</param>
        /// <returns></returns>
        public static string ReadValueFromCell(SolmetorCell cell)
        {
            string strVal = string.Empty;
            if (cell != null)
            {
                // Types are compared exactly, so a cell whose runtime type is a subclass of one of
                // these, or any other cell type, yields an empty string.
                Type instance = cell.GetType();

                try
                {
                    if (instance == typeof(SolmetorCellEditString))
                    {
                        var c = (SolmetorCellEditString)cell;
                        strVal = c.Text;
                    }
                    else if (instance == typeof(SolmetorCellEditFloat))
                    {
                        var c = (SolmetorCellEditFloat)cell;
                        // Numbers use the current culture, while a checkbox always gives "1" or
                        // "0".
                        strVal = c.Value.ToString(CultureInfo.CurrentCulture);
                    }
                    else if (instance == typeof(SolmetorCellEditInt))
                    {
                        var c = (SolmetorCellEditInt)cell;
                        strVal = c.Value.ToString(CultureInfo.CurrentCulture);
                    }
                    else if (instance == typeof(SolmetorCellListBox))
                    {
                        var c = (SolmetorCellListBox)cell;
                        strVal = c.Value.ToString(CultureInfo.CurrentCulture);
                    }
                    else if (instance == typeof(SolmetorCellCheckBox))
                    {
                        var c = (SolmetorCellCheckBox)cell;
                        strVal = c.Checked ? "1" : "0";
                    }
                    else if (instance == typeof(SolmetorCellFloat))
                    {
                        var c = (SolmetorCellFloat)cell;
                        strVal = c.Value.ToString(CultureInfo.CurrentCulture);
                    }
                    else if (instance == typeof(SolmetorCellInt))
                    {
                        var c = (SolmetorCellInt)cell;
                        strVal = c.Value.ToString(CultureInfo.CurrentCulture);
                    }
                    else if (instance == typeof(SolmetorCellString))
                    {
                        var c = (SolmetorCellString)cell;
                        strVal = c.Text;
                    }
                }
                catch (SolmetorNetworkException)
                {
                }
                catch (SolmetorNotConnectedException)
                {
                }
                catch (ArgumentException)
                {
                }
                catch (SolmetorExpressionException)
                {
                }
                catch (SolmetorInSightLockedException)
                {
                }
            }

            return strVal;
        }

        /// <summary>
        /// Client request to remove an input item from the collection.
        /// </summary>
        public void OnRemove()
        {
            // After the removal the same index stays selected, or the new last item when the
            // removed item was last. For example, removing index 2 of 3 items selects index 1, and
            // removing the only item leaves -1.
            if (mSelectedItemIndex >= 0 && mSelectedItemIndex < mItems.Count)
            {
                int index = SelectedItemIndex;
                mItems.RemoveAt(index);
                mView.RefreshItems();
                SelectedItemIndex = Math.Min(index, mItems.Count - 1);
                UpdateMessageLength();
                EnsureSelectedItemVisible(SelectedItemIndex);
                RecomputeRegisters();
            }
        }

        /// <summary>
        /// Client request to reset an input item then update the item.
        /// </summary>
        /// <param name="loc">Reset from this cell location.</param>
        /// <param name="item">Update this item.</param>
        public void OnReset(SolmetorCellLocation loc, FormatIODataItem item)
        {
            // The data type reported for the cell at loc is mapped onto a supported type and then
            // applied as if the user had picked it. A null item means the selected item.
            string strDataType = SolmetorEasyViewHelper.GetStatusDataType(loc, mInSight.Results);

            FormatInputOutputBufferDataType dataType = SolmetorMapSpecElement.GetDataType(strDataType);
            dataType = CheckDataType(dataType);

            OnDataTypeChanged(dataType, item);
        }

        private void EnsureSelectedItemVisible(int selectedIndex)
        {
            if (selectedIndex >= 0 && selectedIndex < mItems.Count)
                mView.EnsureVisible(mItems[selectedIndex]);
        }

        public void OnMoveUp()
        {
            if (mSelectedItemIndex > 0 && mSelectedItemIndex < mItems.Count)
            {
                int index = SelectedItemIndex;
                // The view performs the reorder, and the controller then selects the moved item at
                // its new index.
                mView.Move(index, index - 1);
                AfterMove(index - 1);
            }
        }

        public void OnMoveDown()
        {
            if (mSelectedItemIndex >= 0 && mSelectedItemIndex < mItems.Count - 1)
            {
                int index = SelectedItemIndex;
                mView.Move(index, index + 1);
                AfterMove(index + 1);
            }
        }

        /// <summary>
        /// The selection is updated first so that the view scrolls to the moved item, and registers
        /// are recomputed because start addresses depend on item order.
        /// </summary>
        private void AfterMove(int index)
        {
            SelectedItemIndex = index;
            EnsureSelectedItemVisible(SelectedItemIndex);
            RecomputeRegisters();
        }

        public void OnSelectionChanged()
        {
            int index = mView.SelectedIndex;
            // The view reports its selection here, and the comparison avoids re-running the setter
            // when the index is unchanged.
            if (SelectedItemIndex != index)
                SelectedItemIndex = index;
        }

        public void OnDataTypeChanged(FormatInputOutputBufferDataType dataType, FormatIODataItem item = null)
        {
            if (item == null && mSelectedItemIndex >= 0 && mSelectedItemIndex < mItems.Count)
                item = mItems[mSelectedItemIndex];

            if (item != null)
            {
                var itemmDataType = SolmetorMapSpecElement.GetDataType(item.DataType);

                bool wasStringType = (itemmDataType == FormatInputOutputBufferDataType.String) ||
                                     (itemmDataType == FormatInputOutputBufferDataType.ByteSwappedString);

                item.DataType = SolmetorMapSpecElement.GetDataTypeString(dataType);

                int size;

                // The size is kept only when a string type changes to another string type. For
                // example, a String of 20 becomes a ByteSwappedString of 20, while a change to
                // Int16 takes Int16's default size.
                if (wasStringType &&
                    (dataType == FormatInputOutputBufferDataType.String || dataType == FormatInputOutputBufferDataType.ByteSwappedString)) // Only change Int<->Str
                    size = item.Size;
                else
                {
                    size = SolmetorMapSpecElement.GetDefaultSize(dataType);
                    // If format is word based, divide size by two (rounding up)
                    if (DataFormat == ProtocolDataFormat.Word)
                        size = (size + 1) / 2;
                }
   
                mView.ElementIndex = item.Index;
                mView.ElementSize = size > 0 ? size : 1;
                item.Size = size;

                mView.RefreshItem(item);

                UpdateEnables();
                RecomputeRegisters();
                UpdateMessageLength();
            }
        }

        public void OnIndexChanged(int index)
        {
            // Only the index is stored, since neither start addresses nor message length depend on
            // it.
            if (mSelectedItemIndex >= 0 && mSelectedItemIndex < mItems.Count)
            {
                FormatIODataItem item = mItems[mSelectedItemIndex];
                item.Index = index;
                mView.RefreshItem(item);
            }
        }

        public void OnSizeChanged(int size)
        {
            if (mSelectedItemIndex >= 0 && mSelectedItemIndex < mItems.Count)
            {
                FormatIODataItem item = mItems[mSelectedItemIndex];
                // The size is taken as given, with no range check in this method.
                item.Size = size;
                mView.RefreshItem(item);
                RecomputeRegisters();
                UpdateMessageLength();
            }
        }

        /// <summary>
        /// Adds up the buffer length and shows it in the view. Consecutive Bit items are packed 16
        /// to a 2-byte word, and a run that is ended by a non-bit item or by the end of the list
        /// adds 2 bytes. Other items count size * 2 bytes in Bit and Word formats and size bytes in
        /// Byte format. In Bit format the value shown is bits rather than bytes.
        /// </summary>
        private void UpdateMessageLength()
        {
            mView.ElementsAreValid = ElementsAreValid();
            int byteLength = 0;
            int bitCount = 0;
            int bitLength;
            for (int i = 0; i < mItems.Count; i++)
            {
                FormatIODataItem item = mItems[i];
                int size = item.Size;
                bool isBit = SolmetorMapSpecElement.GetDataType(item.DataType) == FormatInputOutputBufferDataType.Bit;
                if (!isBit && bitCount > 0)
                {
                    byteLength += 2;
                    bitCount = 0;
                }
                if (isBit)
                {
                    bitCount++;
                    if (bitCount == 16)
                    {
                        byteLength += 2;
                        bitCount = 0;
                    }
                }
                else
                {
                    switch (DataFormat)
                    {
                        case ProtocolDataFormat.Bit:
                            byteLength += size * 2;
                            break;
                        case ProtocolDataFormat.Word:
                            byteLength += size * 2;
                            break;
                        case ProtocolDataFormat.Byte:
                        default:
                            byteLength += size;
                            break;
                    }
                }
            }

            // bitLength is taken before trailing bits are padded. For Int32 of size 2 followed by
            // two Bit items in Bit format, byteLength is 4 and bitCount 2, so 34 is shown; the
            // same items in Word format show 6.
            bitLength = byteLength * 8 + bitCount; // Only in bit format
            if (bitCount > 0)
                byteLength += 2;

            switch (DataFormat)
            {
                case ProtocolDataFormat.Bit:
                    mView.TotalBytes = bitLength;
                    break;

                case ProtocolDataFormat.Word:
                case ProtocolDataFormat.Byte:
                default:
                    mView.TotalBytes = byteLength;
                    break;
            }
        }

        public void OnClosing(DialogResult dialogResult)
        {
            // Nothing is written without a connection object or while disconnected. A disconnect
            // during the write is swallowed, so the cell keeps its old expression.
            if (mInSight == null)
                return;

            bool connected = mInSight.State != SolmetorInSightState.NotConnected;
            if (connected)
            {
                try
                {
                    if (dialogResult == DialogResult.OK && ElementsAreValid())
                        mView.UpdateExpression(mItems, mCurrentCell);
                }
                catch (SolmetorNotConnectedException)
                {
                }
            }
        }

        /// <summary>
        /// mInSight must be set here, because its state is read without a null check.
        /// </summary>
        protected void UpdateEnables()
        {
            bool itemSelected = false;
            bool connected = mInSight.State != SolmetorInSightState.NotConnected;
            // With no selection the type defaults to Float32, so size editing stays off; it is on
            // only for string types.
            FormatInputOutputBufferDataType dataType = FormatInputOutputBufferDataType.Float32;
            if (mSelectedItemIndex >= 0 && mSelectedItemIndex < mItems.Count)
            {
                itemSelected = true;
                FormatIODataItem item = mItems[mSelectedItemIndex];
                dataType = SolmetorMapSpecElement.GetDataType(item.DataType);
            }
            mView.AddEnabled = connected && mItems.Count < mView.MaxInputs;
            mView.RemoveEnabled = itemSelected & connected;
            mView.MoveUpEnabled = (mSelectedItemIndex > 0) & connected;
            mView.MoveDownEnabled = ((mSelectedItemIndex < mItems.Count - 1) && (mSelectedItemIndex > -1)) & connected;
            mView.ResetEnabled = connected && mItems.Count > 0;
            mView.DataTypeEnabled = itemSelected & connected;
            mView.ElementIndexEnabled = itemSelected & connected;
            mView.ElementSizeEnabled = (dataType == FormatInputOutputBufferDataType.String || dataType == FormatInputOutputBufferDataType.ByteSwappedString) & connected;
        }

        /// <summary>
        /// Assigns start addresses only when ShowAddresses is on. baseReg counts registers, and Bit
        /// items fill positions 0 to 15 of a register before moving to the next. A non-bit item
        /// after a partly filled register starts at the next register and then advances baseReg by
        /// its size. In Bit format the offset is a bit position: Bit, Bit, Int32 of size 2 and Bit
        /// give 0, 1, 16 and 48, while Word format gives 0, 0, 1 and 3.
        /// </summary>
        protected override void RecomputeRegisters()
        {
            if (ShowAddresses)
            {
                int regIdx = 0;
                int baseReg = 0;
                for (int i = 0; i < mItems.Count; i++)
                {
                    FormatIODataItem item = mItems[i];
                    int size = item.Size;
                    bool isBit = SolmetorMapSpecElement.GetDataType(item.DataType) == FormatInputOutputBufferDataType.Bit;
                    if (!isBit && regIdx > 0)
                    {
                        // NOTE: This is somewhat invalid, but
                        // to compute this properly we need to know the word alignment and
                        // the word order for the current communications profile.
                        baseReg++;
                        regIdx = 0;
                    }
                    int offset = baseReg;
                    if (DataFormat == ProtocolDataFormat.Bit)
                        offset = (baseReg * 16) + regIdx;

                    item.StartingAddress = FormatAddress(offset);
                    if (isBit)
                    {
                        regIdx++;
                        if (regIdx == 16)
                        {
                            baseReg++;
                            regIdx = 0;
                        }
                    }
                    else
                        baseReg += size;
                }
                mView.RefreshItems(); // Repaint
            }
        }

        #endregion
    }
}
