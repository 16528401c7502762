/*
 * Mediates between a formula text box view and an expression parser. View events such as text
 * edits, selection moves, key presses and function-list clicks go to the parser. Each time the
 * parser raises ResultsChanged, the controller does five things: it writes the parser's RTF and
 * selection back into the view, filters the function list by the current text, picks the closest
 * list entry, refreshes the help text and tells the view the results changed. The flag
 * m_TextAndSelectionEventsEnabled keeps the controller's own writes to the view from being fed
 * back into the parser. The parser comes from the attached display unless UseInternalParser is set
 * or no display is attached, and Init must run before Changed is read.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Provides text editing and parsing for an IFormulaTextBoxView.
    /// </summary>
    internal class SolmetorFormulaTextBoxController : IDisposable
    {
        /// <summary>
        /// The view receives RTF, selection, help and list contents from this controller, and
        /// Dispose never disposes it.
        /// </summary>
        private readonly IFormulaTextBoxView m_View;
        private SolmetorInSightDisplay m_Display;
        /// <summary>
        /// True only while the parser processes a selection change, so that OnParserChanged,
        /// reached through ResultsChanged during that call, leaves the view's text and selection as
        /// the user is setting them.
        /// </summary>
        private bool mInSelectionChanged;
        /// <summary>
        /// Read only by the Dialog case of the display state handler, where it decides whether
        /// syntax coloring stays on.
        /// </summary>
        private bool mInFormulaEditor;
        /// <summary>
        /// Cleared while the controller itself writes Rtf or calls Select on the view, so the
        /// view's resulting text and selection callbacks are ignored instead of being sent back to
        /// the parser.
        /// </summary>
        private bool m_TextAndSelectionEventsEnabled = true;
        /// <summary>
        /// Gates only TryShowList; turning it off does not hide a list that is already open.
        /// </summary>
        private bool m_FunctionListEnabled = true;
        private bool m_ColorEnabled;
        /// <summary>
        /// Mirrors the view's list visibility and changes only through
        /// OnFunctionListVisibleChanged, so ShowList and HideList depend on the view reporting
        /// back.
        /// </summary>
        private bool m_FunctionListVisible;
        private bool mUseInternalParser;
        /// <summary>
        /// Index into the filtered mParserFunctionList, not into the parser's full list; -1 means
        /// nothing is selected.
        /// </summary>
        private int m_SelectedFunctionIndex;
        /// <summary>
        /// Remains null until Init runs, and Changed compares against it.
        /// </summary>
        private string m_InitExpr;
        private SolmetorCellLocation m_CellLocation;
        /// <summary>
        /// Set by OnCancelChanges and cleared by Init; while it is set, Changed reports false
        /// whatever the parser text is.
        /// </summary>
        private bool m_Cancelled;
        private ExpressionParser mParser;
        /// <summary>
        /// Starts as the parser's full list and is replaced on every OnParserChanged by the
        /// functions whose names contain the current text.
        /// </summary>
        private SolmetorFunction[] mParserFunctionList;

        // Parser used when no display parser is in use
        private readonly ExpressionParser mInternalParser = new ExpressionParser();

        /// <summary>
        /// Controls every Trace.WriteLineIf call here; messages appear only at the Info level or
        /// above.
        /// </summary>
        private static readonly TraceSwitch m_Switch = new TraceSwitch("SolmetorFormulaTextBox", "Trace Level");

        private static char[] m_Delimiters = new char[] { '\n' };

        /// <summary>
        /// Goes through the Parser setter so the internal parser's ResultsChanged is subscribed; no
        /// refresh runs because that setter skips OnParserChanged for the internal parser, so the
        /// list starts unfiltered.
        /// </summary>
        public SolmetorFormulaTextBoxController(IFormulaTextBoxView view)
        {
            m_View = view;
            Parser = mInternalParser;
            mParserFunctionList = mParser.FunctionList;
        }

        /// <summary>
        /// The value lives on the current parser, so after Parser is replaced this reads the new
        /// parser's InSight; setting it also enables the view only for a non-null value.
        /// </summary>
        public SolmetorInSight InSight
        {
            get
            {
                return (mParser != null) ? mParser.InSight : null;
            }
            set
            {
                if (mParser != null)
                {
                    mParser.InSight = value;
                }
                m_View.Enabled = value != null;
            }
        }

        /// <summary>
        /// Gets or sets the display whose current cell and parser are used.
        /// </summary>
        public SolmetorInSightDisplay Display
        {
            get
            {
                return m_Display;
            }
            set
            {
                // Unsubscribes from the previous display first, so its state and cell changes stop
                // reaching this controller.
                if (m_Display != null)
                {
                    m_Display.StateChanged -= new SolmetorDisplayStateChangedEventHandler(m_Display_StateChanged);
                    m_Display.CurrentCellChanged -= m_Display_CurrentCellChanged;
                }
                m_Display = value;
                if (m_Display != null)
                {
                    m_Display.StateChanged += new SolmetorDisplayStateChangedEventHandler(m_Display_StateChanged);
                    m_Display.CurrentCellChanged += m_Display_CurrentCellChanged;
                    // Copies the cell once on attach, and m_Display_CurrentCellChanged keeps it
                    // current afterwards.
                    CellLocation = m_Display.CurrentCell;

                    // Unless the internal parser is requested, the display's parser replaces it.
                    if (!UseInternalParser)
                    {
                        Parser = m_Display.Parser;
                    }
                }
                else
                {
                    // Detaching falls back to the internal parser whatever UseInternalParser says.
                    Parser = mInternalParser;
                }
            }
        }

        public bool UseInternalParser
        {
            get
            {
                return mUseInternalParser;
            }
            set
            {
                // Acts only on an actual change; with the flag set or no display attached the
                // internal parser is used, otherwise the display's parser.
                if (mUseInternalParser != value)
                {
                    mUseInternalParser = value;
                    if (!mUseInternalParser && this.Display != null)
                    {
                        Parser = m_Display.Parser;
                    }
                    else
                    {
                        Parser = mInternalParser;
                    }
                }
            }
        }

        public ExpressionParser Parser
        {
            get
            {
                return mParser;
            }
            set
            {
                // Because the handler is removed before it is added, assigning the same parser
                // twice still leaves a single subscription.
                if (mParser != null)
                {
                    mParser.ResultsChanged -= new EventHandler(mParser_ResultsChanged);
                }
                mParser = value;
                if (mParser != null)
                {
                    mParser.ResultsChanged += new EventHandler(mParser_ResultsChanged);

                    // If display parser exists (not internal parser), refresh from its results
                    if (mParser != mInternalParser && mParser.Results != null)
                    {
                        OnParserChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Coloring is switched on while a cell expression or value is being edited and off in the
        /// normal and reference-range states. In Dialog it follows InFormulaEditor, and any other
        /// state leaves it unchanged.
        /// </summary>
        private void m_Display_StateChanged(object sender, EventArgs e)
        {
            switch (m_Display.State)
            {
                case SolmetorDisplayState.Normal:
                    ColorEnabled = false;
                    break;
                case SolmetorDisplayState.EditingCellExpression:
                    ColorEnabled = true;
                    break;
                case SolmetorDisplayState.EditingCellValue:
                    ColorEnabled = true;
                    break;
                case SolmetorDisplayState.EditingReferenceRanges:
                    ColorEnabled = false;
                    break;
                case SolmetorDisplayState.Dialog:
                    ColorEnabled = mInFormulaEditor;
                    break;
            }
        }

        /// <summary>
        /// Both properties read straight from the current parser, so they change whenever Parser is
        /// replaced.
        /// </summary>
        public SolmetorFunction Function { get { return mParser.Function; } }
        public int ArgIndex { get { return mParser.ArgIndex; } }

        /// <summary>
        /// Delegates to the parser, which is expected to raise ResultsChanged and so refresh the
        /// view.
        /// </summary>
        public void SetArgument(SolmetorFunction function, int argIndex)
        {
            mParser.SetArgument(function, argIndex);
        }

        /// <summary>
        /// Supplies the cell passed to FirePropertySheet when an inserted function opens a property
        /// sheet.
        /// </summary>
        public SolmetorCellLocation CellLocation
        {
            get
            {
                return m_CellLocation;
            }
            set
            {
                m_CellLocation = value;
            }
        }

        /// <summary>
        /// For example, after Init("A1"), typing "A2" makes this true, and after OnCancelChanges it
        /// is false even before the parser text returns to "A1".
        /// </summary>
        public bool Changed
        {
            get
            {
                return !m_Cancelled && !m_InitExpr.Equals(mParser.Text);
            }
        }

        public void Init(string expr, SolmetorCellLocation cellLocation, bool inDialog)
        {
            Init(expr, cellLocation, inDialog, null);
        }

        /// <summary>
        /// Stores the original expression and cell, sets the symbolic tags (null from the shorter
        /// overload) and clears the cancel flag. It then hands the whole expression to the parser
        /// with selection start 0 and length expr.Length, so the text starts fully selected; expr
        /// must not be null.
        /// </summary>
        public void Init(string expr, SolmetorCellLocation cellLocation, bool inDialog, SolmetorSymbolicTagCollection tags)
        {
            m_InitExpr = expr;
            m_CellLocation = cellLocation;
            mParser.SymbolicTags = tags;
            m_Cancelled = false;
            mParser.OnTextAndSelectionChanged(expr, 0, expr.Length, cellLocation);
        }

        /// <summary>
        /// Moving or resizing the parent closes the list without pulling focus back to the text
        /// box.
        /// </summary>
        public void OnParentMove()
        {
            HideList(false);
        }

        public void OnParentResize()
        {
            HideList(false);
        }

        /// <summary>
        /// Help depends on visibility, because UpdateHelp prefers the list selection only while the
        /// list is shown.
        /// </summary>
        public void OnFunctionListVisibleChanged(bool visible)
        {
            m_FunctionListVisible = visible;
            UpdateHelp();
        }

        /// <summary>
        /// While the list is visible, focus goes back to the text box so typing continues after
        /// clicking an entry.
        /// </summary>
        public void OnListSelectionChanged(int index)
        {
            m_SelectedFunctionIndex = index;
            UpdateHelp();
            if (m_FunctionListVisible)
            {
                Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.Focus");
                m_View.Focus();
            }
        }

        public void OnListDoubleClick(int index)
        {
            // The bounds check ignores -1 and any index left over from a list that has since been
            // refiltered to fewer entries.
            if (index >= 0 && index < mParserFunctionList.Length)
            {
                SolmetorFunction function = mParserFunctionList[index];
                InsertFunction(function);
            }
        }

        public void OnTextChanged(string text)
        {
            // Skips work when the parser already holds this text, and then offers the list once
            // the new text is not blank.
            if (m_TextAndSelectionEventsEnabled && mParser.Text != text)
            {
                // This will trigger ResultsChanged
                mParser.Text = text;

                TryShowList();
            }
        }

        public void OnSelectionChanged(int selectionStart, int selectionLength)
        {
            if (m_TextAndSelectionEventsEnabled)
            {
                // Set around the call so the refresh triggered inside it skips rewriting the
                // view's RTF and selection.
                mInSelectionChanged = true;

                // This will trigger ResultsChanged
                mParser.OnSelectionChanged(selectionStart, selectionLength);

                mInSelectionChanged = false;
            }
        }

        public void OnLeave()
        {
            HideList(false);
        }

        /// <summary>
        /// Works in two passes. The first handles the function list, function completion on Return
        /// and F4, and the second runs only if the first left the key unhandled. So Escape with the
        /// list open only closes it, and a second Escape cancels the edit. Return accepts the edit
        /// only when no list entry or completable function name is found.
        /// </summary>
        public void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    if (m_FunctionListVisible)
                    {
                        HideList(true);
                        e.Handled = true;
                    }
                    break;

                case Keys.Return:
                    if (m_FunctionListVisible && SelectedFunction != null)
                    {
                        InsertFunction(SelectedFunction);
                        e.Handled = true;
                    }
                    else
                    {
                        SolmetorFunction selectedFunction = FindSelectedFunction();
                        if (selectedFunction != null)
                        {
                            InsertFunction(selectedFunction);
                            e.Handled = true;
                        }
                    }
                    break;

                case Keys.F4:
                    // F4 looks for the first cell reference whose text span contains the cursor,
                    // both ends included, and stops after changing it; parser results must exist
                    // here.
                    int cursorPos = mParser.Results.CursorPos;
                    for (int i = 0; i < mParser.Results.CellReferences.Length; i++)
                    {
                        CellRefRange cellRef = mParser.Results.CellReferences[i];
                        if (cursorPos >= cellRef.TextStart && cursorPos <= cellRef.TextEnd)
                        {
                            // For a reference with an absolute column, SetAbsolute receives false
                            // as its first and third arguments and the current row flag as its
                            // second and fourth.
                            if (cellRef.AbsoluteColumn)
                            {
                                bool relative = !cellRef.AbsoluteColumn;
                                cellRef.SetAbsolute(relative, cellRef.AbsoluteRow,
                                                 relative, cellRef.AbsoluteRow);
                            }
                            else if (!cellRef.AbsoluteColumn)
                            {
                                // For a relative column, SetAbsolute receives true as its first
                                // and third arguments and the negated row flag as its second and
                                // fourth.
                                bool absolute = !cellRef.AbsoluteColumn;
                                bool relative = !cellRef.AbsoluteRow;
                                cellRef.SetAbsolute(absolute, relative,
                                                 absolute, relative);
                            }
                            e.Handled = true;
                            break;
                        }
                    }
                    break;
            }

            if (!e.Handled)
            {
                switch (e.KeyValue)
                {
                    // Tab accepts the edit and returns at once, so the key-code switch below never
                    // sees it.
                    case 9: // Tab
                        OnAcceptChanges();
                        e.Handled = true;
                        return;
                }

                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        OnCancelChanges();
                        e.Handled = true;
                        break;

                    case Keys.Return:
                        OnAcceptChanges();
                        e.Handled = true;
                        break;

                    case Keys.Down:
                        // With no entry selected, Down starts at the first entry and Up at the
                        // last; otherwise both move by one.
                        MoveOrOpenList(1, 0, e);
                        break;

                    case Keys.Up:
                        MoveOrOpenList(-1, mParserFunctionList.Length - 1, e);
                        break;
                }
            }
        }

        /// <summary>
        /// Tab inserts the selected list entry, or else moves focus, backwards when Shift is held.
        /// '(' inserts the selected entry or the function whose name matches the typed text, so
        /// typing "sum(" can complete to the full function call.
        /// </summary>
        public void OnKeyPress(KeyPressEventArgs e)
        {
            if (!e.Handled)
            {
                switch (e.KeyChar)
                {
                    case '\t':
                        if (m_FunctionListVisible && SelectedFunction != null)
                        {
                            InsertFunction(SelectedFunction);
                            e.Handled = true;
                        }
                        else
                        {
                            m_View.TransferFocus(!isShiftDown());
                            e.Handled = true;
                        }
                        break;
                    case '(':
                        if (m_FunctionListVisible && SelectedFunction != null)
                        {
                            InsertFunction(SelectedFunction);
                            e.Handled = true;
                        }
                        else
                        {
                            SolmetorFunction selectedFunction = FindSelectedFunction();
                            if (selectedFunction != null)
                            {
                                InsertFunction(selectedFunction);
                                e.Handled = true;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the global modifier state at the moment of the call rather than from the key
        /// event.
        /// </summary>
        private bool isShiftDown()
        {
            return ((Control.ModifierKeys & Keys.Shift) != 0);
        }

        /// <summary>
        /// The open list's selection takes priority over accepting. When the parser disallows OK, a
        /// non-empty expression or a cursor inside an argument shows an error box and keeps
        /// editing. An empty expression at cell (0,0) returns without accepting, and an empty
        /// expression at any other cell is accepted.
        /// </summary>
        public void OnAcceptChanges()
        {
            if (m_FunctionListVisible && SelectedFunction != null)
            {
                InsertFunction(SelectedFunction);
                return;
            }

            if (mParser.Results != null && !mParser.Results.AllowOK)
            {
                if (mParser.Results.Expression.Length > 0 || mParser.ArgIndex != -1)
                {
                    m_View.ShowMessageBox(Controls.Display.Resources.InSightDisplay.PropertySheetControllerFormulaErrorMessage,
                       Controls.Display.Resources.InSightDisplay.PropertySheetControllerFormulaErrorCaption,
                       Controls.Internal.SolmetorMessageBoxButtons.OK);
                    return;
                }
                else if (mParser.Results.Expression.Length == 0)
                {
                    if (mParser.CellLocation.Equals(new SolmetorCellLocation(0, 0)))
                    {
                        return;
                    }
                }
            }

            Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.FireChangesAccepted");
            m_View.FireChangesAccepted();
        }

        public void OnCancelChanges()
        {
            Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.Text = " + m_InitExpr);
            // Restores the view to the expression given to Init before raising the cancel event.
            m_View.Text = m_InitExpr;

            m_Cancelled = true;

            Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.FireChangesCancelled");
            m_View.FireChangesCancelled();
        }

        /// <summary>
        /// Example: with five entries and entry 4 selected, Down computes 5, which is out of range,
        /// so the key stays unhandled and goes on to the text box. A hidden list is opened instead
        /// of moved, when TryShowList allows it.
        /// </summary>
        private void MoveOrOpenList(int direction, int initialIndex, KeyEventArgs e)
        {
            if (m_FunctionListVisible)
            {
                if (mParserFunctionList.Length > 0)
                {
                    int newItem = m_SelectedFunctionIndex + direction;

                    if (m_SelectedFunctionIndex == -1)
                    {
                        Trace.WriteLineIf(m_Switch.TraceInfo, string.Format("m_View.SetSelectedFunction {0}", initialIndex));
                        m_View.SetSelectedFunction(initialIndex);
                        e.Handled = true;
                    }
                    else if (-1 < newItem && newItem < mParserFunctionList.Length)
                    {
                        Trace.WriteLineIf(m_Switch.TraceInfo, string.Format("m_View.SetSelectedFunction {0}", newItem));
                        m_View.SetSelectedFunction(newItem);
                        e.Handled = true;
                    }
                }
            }
            else
            {
                if (TryShowList())
                {
                    e.Handled = true;
                }
            }
        }

        private bool TryShowList()
        {
            bool showList = false;

            // The list opens only when it is enabled, has entries, is not already shown and the
            // text is not blank or whitespace.
            if (m_FunctionListEnabled &&
                mParserFunctionList.Length > 0 &&
                !m_FunctionListVisible &&
                !String.IsNullOrWhiteSpace(mParser.Text))
            {
                ShowList();
                showList = true;
            }

            return showList;
        }

        private void ShowList()
        {
            // Picks the closest match before showing, so the list opens with a relevant entry
            // selected.
            UpdateSelectedFunction(true);
            Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.ShowFunctionList");
            m_View.ShowFunctionList();
            m_View.Focus();
        }

        private void HideList(bool keepFocus)
        {
            Trace.WriteLineIf(m_Switch.TraceInfo, "HideList");
            m_View.HideFunctionList();
            // Hiding always clears the selection to -1, so SelectedFunction returns null until the
            // list is shown again.
            UpdateSelectedFunction(false);
            if (keepFocus)
                m_View.Focus();
        }

        /// <summary>
        /// Delegates to the parser, whose results change drives the view refresh.
        /// </summary>
        public void InsertCellReference(SolmetorCellRange range, bool absoluteRow, bool absoluteColumn)
        {
            mParser.InsertCellReference(range, absoluteRow, absoluteColumn);
        }

        public void InsertFunction(SolmetorFunction function)
        {
            // A null function does nothing; otherwise parser results must exist.
            if (function != null)
            {
                // Captured before insertion, so the property sheet receives the formula as it was
                // before the function name went in.
                string editFormula = mParser.Results.Expression;

                string name = function.Name;
                if (!function.Operator)
                {
                    // Non-operators get an opening parenthesis, for example "SUM" becomes "SUM(",
                    // while operators are inserted bare.
                    name = name + "(";
                }

                // Read before InsertText because inserting replaces the parser results; a property
                // sheet opens only when the cursor was not inside an argument.
                var isAllowedMiddle = mParser.Results.ArgIndex >= 0;

                mParser.InsertText(name);

                if (m_FunctionListVisible)
                {
                    HideList(true);
                }

                if (function.PropertySheetEdit && !isAllowedMiddle)
                {
                    m_View.FirePropertySheet(m_CellLocation, function, editFormula);
                }
            }
        }

        /// <summary>
        /// Goes straight to the parser, bypassing the list and property sheet handling of
        /// InsertFunction.
        /// </summary>
        public void InsertText(string text)
        {
            mParser.InsertText(text);
        }

        /// <summary>
        /// Reads from the current parser and may be null, which several callers here check.
        /// </summary>
        public SolmetorParse Results
        {
            get
            {
                return mParser.Results;
            }
        }

        public bool InFormulaEditor
        {
            get
            {
                return mInFormulaEditor;
            }
            set
            {
                mInFormulaEditor = value;
            }
        }

        public bool ColorEnabled
        {
            get
            {
                return m_ColorEnabled;
            }
            set
            {
                // Re-renders only on an actual change, writing colored or plain RTF and then
                // restoring the parser selection. Text and selection events are off meanwhile so
                // the rewrite does not reach the parser.
                if (m_ColorEnabled != value)
                {
                    m_ColorEnabled = value;

                    m_TextAndSelectionEventsEnabled = false;
                    if (m_ColorEnabled)
                    {
                        m_View.Rtf = mParser.Rtf;
                    }
                    else
                    {
                        m_View.Rtf = mParser.UnformattedRtf;
                    }

                    m_View.Select(mParser.SelectionStart, mParser.SelectionLength);
                    m_TextAndSelectionEventsEnabled = true;
                }
            }
        }

        public bool FunctionListEnabled
        {
            get
            {
                return m_FunctionListEnabled;
            }
            set
            {
                m_FunctionListEnabled = value;
            }
        }

        //
        // Gets the function selected by the user in the function list.
        //
        private SolmetorFunction SelectedFunction
        {
            get
            {
                SolmetorFunction result = null;

                if (mParserFunctionList != null &&
                    m_SelectedFunctionIndex >= 0 && m_SelectedFunctionIndex < mParserFunctionList.Length)
                {
                    result = mParserFunctionList[m_SelectedFunctionIndex];
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the filtered list the view displays, not the parser's full list.
        /// </summary>
        public SolmetorFunction[] FunctionList
        {
            get
            {
                return mParserFunctionList;
            }
        }

        /// <summary>
        /// Delegates to the parser, so the ranges follow whichever parser is current.
        /// </summary>
        public SolmetorReferenceRange[] CellReferences
        {
            get
            {
                return mParser.ReferenceRanges;
            }
        }

        //
        // Updates the text of the help box based on the current focused method name or the list selection.
        //
        private void UpdateHelp()
        {
            SolmetorFunction function = null;
            if (m_FunctionListVisible)
            {
                function = SelectedFunction;
            }
            if (function == null && mParser.Results != null)
            {
                function = mParser.Results.CurrentFunction;
            }

            string help = "";

            if (function != null)
            {
                help = function.Help;
            }

            Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.Help = " + help);
            m_View.Help = help;
        }

        /// <summary>
        /// Runs for every ResultsChanged from the current parser and for a display parser attached
        /// with results. Filtering uses the whole parser text, not the compare string. For example,
        /// text "ab" keeps a name "GRAB", and empty text keeps every function because IndexOf of an
        /// empty string returns 0.
        /// </summary>
        void OnParserChanged()
        {
            m_TextAndSelectionEventsEnabled = false;

            if (!mInSelectionChanged)
            {
                // View's Rtf must be set before the Selection because when the Rtf
                // is set the old selection becomes invalid.
                if (ColorEnabled)
                {
                    m_View.Rtf = mParser.Rtf;
                }
                else
                {
                    m_View.Rtf = mParser.UnformattedRtf;
                }

                m_View.Select(mParser.SelectionStart, mParser.SelectionLength);
            }

            m_TextAndSelectionEventsEnabled = true;

            UpdateHelp();

            mParserFunctionList = mParser.FunctionList
                                         .Where(
                                             f =>
                                             f.Name.IndexOf(mParser.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                                         .ToArray();

            m_View.SetFunctionList(mParserFunctionList);

            // The selection is recomputed only while the list is visible; otherwise it is reset to
            // -1.
            UpdateSelectedFunction(m_FunctionListVisible);

            // Note that FireResultsChanged is the last code in this method 
            // because it can cause multiple reentrant calls.
            m_View.FireResultsChanged();
        }

        /// <summary>
        /// When the parser disallows OK and the compare string is not empty, returns the first
        /// filtered entry whose upper-cased name starts with the upper-cased compare string. For
        /// example, "su" becomes "SU" and picks "SUM" from [ABS, SUM, SUMX]. Otherwise, with an
        /// InSight set, it falls back to the function table lookup, even for an empty compare
        /// string.
        /// </summary>
        private SolmetorFunction FindSelectedFunction()
        {
            SolmetorFunction result = null;

            SolmetorFunction[] functionList = mParserFunctionList;
            string compare = mParser.Results.CompareString.ToUpper(System.Globalization.CultureInfo.InvariantCulture);

            if (functionList.Length > 0 &&
                !mParser.Results.AllowOK &&
                mParser.Results.CompareString.Length > 0)
            {
                for (int i = 0; i < functionList.Length; i++)
                {
                    string item = functionList[i].Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture);

                    if (item.CompareTo(compare) >= 0 &&
                        item.StartsWith(compare))
                    {
                        result = functionList[i];
                        break;
                    }
                }
            }

            if (result == null && InSight != null)
            {
                result = InSight.GetInternalIsp().FunctionTable.FindFunction(compare);
            }

            return result;
        }

        /// <summary>
        /// With update true, chooses the first entry whose upper-cased name sorts at or after the
        /// compare string. For example, "SU" picks index 2 in [ABS, MAX, SUM], and a compare string
        /// past every name gives -1. The index, including -1, is always pushed to the view.
        /// </summary>
        private void UpdateSelectedFunction(bool update)
        {
            int index = -1;

            if (update)
            {
                SolmetorFunction[] functionList = mParserFunctionList;

                if (functionList.Length > 0)
                {
                    string compare = mParser.Results.CompareString.ToUpper(System.Globalization.CultureInfo.InvariantCulture);

                    if (mParser.Results.CompareString.Length > 0)
                    {
                        for (int i = 0; i < functionList.Length; i++)
                        {
                            if (functionList[i].Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture).CompareTo(compare) >= 0)
                            {
                                index = i;
                                break;
                            }
                        }
                    }
                }
            }

            m_SelectedFunctionIndex = index;
            m_View.SetSelectedFunction(index);
        }

        /// <summary>
        /// Every parser results change ends in the full view refresh.
        /// </summary>
        private void mParser_ResultsChanged(object sender, EventArgs e)
        {
            OnParserChanged();
        }

        /// <summary>
        /// Disposes the internal parser, then detaches the display, whose setter points Parser back
        /// at the internal parser and resubscribes to it. Setting Parser to null last removes that
        /// subscription.
        /// </summary>
        public void Dispose()
        {
            mInternalParser?.Dispose();

            this.Display = null;
            this.Parser = null;
        }

        /// <summary>
        /// Keeps the cell used for property sheets in step with the display's current cell.
        /// </summary>
        private void m_Display_CurrentCellChanged(object sender, EventArgs e)
        {
            this.CellLocation = m_Display.CurrentCell;
        }
    }
}
