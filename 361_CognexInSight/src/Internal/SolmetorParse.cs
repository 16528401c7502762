using System;
using System.Collections;
using System.Globalization;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Data;
using Cognex.InSight;
using Cognex.InSight.Sensor;
using System.ComponentModel;
namespace Cognex.InSight.Internal
{
    /// <summary>
    /// One instance holds the state of a single parse pass: position, allow flags, the stack of
    /// open call levels, collected cell references and found flags. Instances come only from the
    /// static Parse methods, which build one or two instances and copy the full-text results into
    /// the one returned.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), ComVisible(false)]
    public sealed class SolmetorParse
    {
        /// <summary>
        /// Bit set telling which kinds of token may come next; consume replaces it after every
        /// token, and the Allow* properties test single bits of it for callers such as an editor.
        /// </summary>
        [Flags]
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), ComVisible(false)]
        public enum ParseFlags
        {
            ALLOW_SINGLE_QUOTE = 1,
            ALLOW_DOUBLE_QUOTE = 2,
            ALLOW_COMMA = 4,
            ALLOW_OPEN_PAREN = 8,
            ALLOW_CLOSE_PAREN = 0x10,
            ALLOW_UNARYOP = 0x20,
            ALLOW_INFIXOP = 0x40,
            ALLOW_NUMBER = 0x80,     // 0-9
            ALLOW_CELL = 0x100,      // cell location
            ALLOW_FUNC = 0x200,  // valid function name
            ALLOW_BANG = 0x400,
            ALLOW_CELL_POS = 0x10000,
            ALLOW_NULL_CELL = 0x20000,
            ALLOW_STRUCT = 0x40000,
            ALLOW_STRFUNC = 0x80000, // valid string function
            ALLOW_DIGIT = 0x100000,
            ALLOW_PERIOD = 0x200000,
            ALLOW_CELL_ABS = 0x400000,
            ALLOW_CELL_COL = 0x800000,
            ALLOW_CELL_RANGE = 0x1000000,
            /// <summary>
            /// Set where free text may continue, such as inside an unclosed double-quoted string,
            /// after a label, or after part of a tag or sheet name.
            /// </summary>
            ALLOW_TEXT = 0x2000000,
            /// <summary>
            /// Set by a token that consumed a whole token; _parse then ends the step, adds the
            /// token's weight to the expression stack and clears this bit again.
            /// </summary>
            ALLOW_TOKEN_MATCH = 0x4000000,
            /// <summary>
            /// Marks that the text so far ends on a token boundary: consume moves m_LastTokenPos
            /// only when it is set, and _parse starts another step only while it is set.
            /// </summary>
            ALLOW_TOKEN_COMPLETE = 0x8000000,
            /// <summary>
            /// Never produced by a token; Parse adds it only when the whole text forms a finished
            /// expression, and removes it again when the expression is too complex.
            /// </summary>
            ALLOW_OK = 0x10000000,
            ALLOW_SHEET_FUNC = 0x20000000,
            ALLOW_PROP_FUNC = 0x40000000,
        };

        /// <summary>
        /// These token objects keep no fields, so one static instance of each is shared by every
        /// parser and created the first time InitBlock runs.
        /// </summary>
        private static SolmetorLabelToken s_Label;
        private static SolmetorUnaryToken s_Unary;
        private static SolmetorNumberToken s_Number;
        private static SolmetorInFixToken s_InFix;
        private static SolmetorOpenParenToken s_OpenParen;
        private static SolmetorCloseParenToken s_CloseParen;
        private static SolmetorCommaToken s_Comma;
        private static SolmetorFuncToken s_Func;
        private static SolmetorStringToken s_String;
        private static SolmetorSymbolicTagToken s_SymbolicTag;
        /// <summary>
        /// Unlike the shared tokens, the cell token stores the start and end row and column of the
        /// last reference it read, which its getExprStack uses, so InitBlock gives each parser a
        /// new one even though the field is static.
        /// </summary>
        private static SolmetorCellToken m_Cell;
        /// <summary>
        /// Order in which _parse tries the tokens at each step; the first token that advances with
        /// ALLOW_TOKEN_MATCH wins, so moving an entry changes which token claims shared characters
        /// such as '-' or a leading digit.
        /// </summary>
        private SolmetorToken[] m_Tokens;

        private readonly SolmetorFunctionTable m_FuncTable;
        private readonly SolmetorProcessorConstants m_ProcConst;
        /// <summary>
        /// Caller's cursor; the constructor clamps it to the text length, and Parse later
        /// overwrites it with the value the caller passed.
        /// </summary>
        private int m_Cursor = -1;
        private int m_CursorLen;
        /// <summary>
        /// Index of an opening double quote whose closing quote has not been read yet, or -1 when
        /// no string is open.
        /// </summary>
        private int m_StringPos = -1;
        private readonly SolmetorCellLocation m_Location = SolmetorCellLocation.Invalid;
        private readonly SolmetorSymbolicTagCollection m_TagCollection;
        private readonly SolmetorSheetContext m_SheetContext;
        /// <summary>
        /// Filled in text order while tokens run; AddCellReference appends a one-cell entry and
        /// UpdateCellReference widens the last entry when a ':' range end follows.
        /// </summary>
        private readonly List<CellRefRange> m_CellReferences = new List<CellRefRange>();
        /// <summary>
        /// Index into m_Expr of the next character to read; only trim, consume, keepLooking and
        /// getBest move it.
        /// </summary>
        private int m_CurrentPosition;
        /// <summary>
        /// Position right after the last consume that allowed ALLOW_TOKEN_COMPLETE; cell and tag
        /// references use it as their text start, and CompareString returns the text after it.
        /// </summary>
        private int m_LastTokenPos;
        /// <summary>
        /// Sum of getExprStack of every matched token: commas and parentheses add 0, a cell
        /// reference adds the number of cells it covers and other tokens add 1; TooComplex compares
        /// it with the processor limit.
        /// </summary>
        private int m_ExprStack;
        /// <summary>
        /// Location of the top-left cell; the constructor limits editing there to function and
        /// structure names.
        /// </summary>
        private static readonly SolmetorCellLocation sA0 = new SolmetorCellLocation(0, 0);

        /// <summary>
        /// Holds the call levels enclosing m_CurrentFunc; addLevel pushes the current level before
        /// opening a new one and removeLevel pops it back.
        /// </summary>
        private Stack m_Stack;
        private SolmetorFuncStack m_CurrentFunc;
        /// <summary>
        /// Position and flags at the start of a step; keepLooking restores them after each token
        /// that advanced only partly, so the next token starts from the same place.
        /// </summary>
        private int m_SavedPosition;
        private ParseFlags m_SavedAllowFlags;
        /// <summary>
        /// Furthest position reached by a partial token in the current step and the flags it left;
        /// getBest applies them when no token matched, with flags of equal-length candidates OR-ed
        /// together.
        /// </summary>
        private int m_BestPosition;
        private ParseFlags m_BestAllowFlags;

        /// <summary>
        /// True when the edited cell's row is at or past the processor's spreadsheet row count; it
        /// then withholds ALLOW_SHEET_FUNC wherever functions become allowed.
        /// </summary>
        private readonly bool m_InDialog;
        private readonly bool m_InPropertySheet;
        /// <summary>
        /// Set by Parse when the only thing missing from the text is one closing parenthesis;
        /// FinishedExpression then appends it.
        /// </summary>
        private bool m_AddClosingParen;
        private FoundFlags m_FoundFlags;
        private ParseFlags m_AllowFlags;
        /// <summary>
        /// Bits stripped from every later consume; removeLevel sets it after a structure call
        /// closes so only ALLOW_TOKEN_COMPLETE and ALLOW_OK can survive for the rest of this pass.
        /// </summary>
        private ParseFlags m_DisallowFlags;

        private readonly string m_Expr;
        /// <summary>
        /// Whole text as given, while m_Expr is only the part before the clamped cursor that this
        /// instance parses.
        /// </summary>
        private readonly string m_CompleteExpr;
        /// <summary>
        /// Copied by Parse from the whole-text pass, so it lists references after the cursor too;
        /// it stays null on instances that Parse did not return.
        /// </summary>
        private CellRefRange[] m_CellReferenceRanges;
        /// <summary>
        /// Set by Parse to the position the whole-text pass reached; equal to the text length when
        /// every character was consumed.
        /// </summary>
        private int m_LastValidPos;

        /// <summary>
        /// Creates the shared tokens on first use and a new cell token on every call, then builds
        /// this parser's token list and an empty level stack; the constructor runs it before
        /// anything else.
        /// </summary>
        private void InitBlock()
        {
            if (s_Label == null)
            {
                s_Label = new SolmetorLabelToken();
            }
            if (s_Unary == null)
            {
                s_Unary = new SolmetorUnaryToken();
            }
            if (s_Number == null)
            {
                s_Number = new SolmetorNumberToken();
            }
            if (s_InFix == null)
            {
                s_InFix = new SolmetorInFixToken();
            }
            m_Cell = new SolmetorCellToken();
            if (s_OpenParen == null)
            {
                s_OpenParen = new SolmetorOpenParenToken();
            }
            if (s_CloseParen == null)
            {
                s_CloseParen = new SolmetorCloseParenToken();
            }
            if (s_Comma == null)
            {
                s_Comma = new SolmetorCommaToken();
            }
            if (s_Func == null)
            {
                s_Func = new SolmetorFuncToken();
            }
            if (s_String == null)
            {
                s_String = new SolmetorStringToken();
            }
            if (s_SymbolicTag == null)
            {
                s_SymbolicTag = new SolmetorSymbolicTagToken();
            }
            // The same shared objects appear in every parser's list; only m_Cell differs between
            // instances.
            m_Tokens = new SolmetorToken[] { s_Label, s_Number, s_Unary, s_OpenParen, s_Comma,
                                        s_SymbolicTag, m_Cell, s_InFix, s_CloseParen, s_Func, s_String};
            m_Stack = new Stack();
        }

        /// <summary>
        /// Where is the cell that is being edited?
        /// </summary>
        public SolmetorCellLocation CellLocation
        {
            get { return m_Location; }
        }

        /// <summary>
        /// Collection of cell ranges referenced in the parsed expression.
        /// </summary>
        public CellRefRange[] CellReferences
        {
            get { return m_CellReferenceRanges; }
        }

        /// <summary>
        /// Appends a single-cell range with the next list index; the same absolute row and column
        /// flags are passed for both corners, since the range has only its first cell so far.
        /// </summary>
        internal void AddCellReference(int startRow, int startCol, bool rangeAllowed, int textStart, int textEnd,
                                       bool absoluteRow, bool absoluteColumn, SolmetorSheetDefinition sheet)
        {
            SolmetorCellRange cellRange = new SolmetorCellRange(sheet, startRow, startCol, 1, 1);
            // The index is the count before adding, so entries are numbered 0, 1, 2 in the order
            // the references appear in the text.
            CellRefRange range = new CellRefRange(cellRange, m_CellReferences.Count, rangeAllowed, textStart, textEnd,
                                                  absoluteRow, absoluteColumn, 
                                                  absoluteRow, absoluteColumn,
                                                  m_SheetContext);
            m_CellReferences.Add(range);
        }

        /// <summary>
        /// Completes the most recent reference as a range after a ':' and its second cell; it
        /// rebuilds the range from the stored first cell and the new end, and updates the end text
        /// position and last-corner absolute flags.
        /// </summary>
        internal void UpdateCellReference(int endRow, int endCol, int textEnd, 
                                          bool absoluteLastRow, bool absoluteLastColumn,
                                          SolmetorSheetDefinition sheet)
        {
            // With no earlier reference there is nothing to widen and the call does nothing.
            if (m_CellReferences.Count > 0)
            {
                CellRefRange range = m_CellReferences[m_CellReferences.Count - 1];
                SolmetorCellRange cellRange = range.Range;
                
                // get start and end cells sorted by order they appear on sheet
                SolmetorCellLocation[] loc = new SolmetorCellLocation[] { cellRange.Location, new SolmetorCellLocation(sheet, endRow, endCol) };
                // Ends are ordered by SolmetorCellLocation hash codes, taken as the sheet order of the
                // cells, so the range always starts at the earlier cell whichever end was typed
                // first.
                if (loc[1].GetHashCode() < loc[0].GetHashCode())
                {
                    SolmetorCellLocation temp = loc[0];
                    loc[0] = loc[1];
                    loc[1] = temp;
                }
                range.Range = new SolmetorCellRange(loc[0], loc[1]);
                range.TextEnd = textEnd;
                range.AbsoluteLastRow = absoluteLastRow;
                range.AbsoluteLastColumn = absoluteLastColumn;
            }
        }

        /// <summary>
        /// SolmetorSymbolicTagCollection currently avilable on the sensor (maybe null).
        /// </summary>
        public SolmetorSymbolicTagCollection SymbolicTags
        {
            get { return m_TagCollection; }
        }

        /// <summary>
        /// Tokens read the first character of this without a length check; _parse calls them only
        /// while CurrentPosition is below the cursor text length, so it is non-empty at that point.
        /// </summary>
        private string RemainingExpression
        {
            get { return m_Expr.Substring(m_CurrentPosition); }
        }

        /// <summary>
        /// Position of the cursor in the parsed expression.
        /// </summary>
        public int CursorPos
        {
            get { return m_Cursor; }
        }

        /// <summary>
        /// Length of the cursor.
        /// </summary>
        public int CursorLength
        {
            get { return m_CursorLen; }
        }

        private int CurrentPosition
        {
            get { return m_CurrentPosition; }
        }

        /// <summary>
        /// Is the specified function valid at this cursor location?
        /// </summary>
        /// <param name="func">Function to check.</param>
        /// <returns>True if the function is valid at this location.</returns>
        public bool IsValidFunction(SolmetorFunction func)
        {
            return SolmetorFunctionTable.IsValidFunction(func, this);
        }

        /// <summary>
        /// Bitwise set of ParseFlags that are valid at the cursor location.
        /// </summary>
        public ParseFlags AllowedFlags
        {
            get { return m_AllowFlags; }
        }

        internal SolmetorToken[] Tokens
        {
            get { return m_Tokens; }
        }

        /// <summary>
        /// Maximium number of rows in a spreadsheet.
        /// </summary>
        internal int TotalRows
        {
            get { return (m_ProcConst.SpreadsheetTotalRows); }
        }

        /// <summary>
        /// Maximium number of columns in a spreadsheet.
        /// </summary>
        internal int TotalColumns
        {
            get { return (m_ProcConst.SpreadsheetColumns); }
        }

        /// <summary>
        /// True right after a token has consumed a complete token in the current step; _parse reads
        /// it and then clears the bit.
        /// </summary>
        internal bool TokenMatch
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_TOKEN_MATCH) != 0); }
        }

        /// <summary>
        /// Adds the single closing parenthesis Parse found missing, so a caller can accept text
        /// such as F(1 as F(1) when F needs no more arguments.
        /// </summary>
        public string FinishedExpression
        {
            get
            {
                string expr = Expression;
                if (m_AddClosingParen)
                {
                    expr += ")";
                }
                return (expr);
            }
        }

        /// <summary>
        /// Complete expression.
        /// </summary>
        public string Expression
        {
            get { return m_CompleteExpr; }
        }

        /// <summary>
        /// Expression up to the cursor.
        /// </summary>
        public string CursorExpression
        {
            get { return m_Expr; }
        }

        /// <summary>
        /// Text the user is still typing, from the end of the last complete token to the cursor
        /// with spaces trimmed; for "1+AB" with the last complete token ending after '+', it
        /// returns "AB".
        /// </summary>
        public string CompareString
        {
            get { return (m_Expr.Substring(m_LastTokenPos).Trim()); }
        }

        /// <summary>
        /// Function of the innermost open call, or null outside any call or inside a plain
        /// parenthesis group, whose level has no function.
        /// </summary>
        public SolmetorFunction CurrentFunction
        {
            get
            {
                SolmetorFunction fd = null;
                if (m_CurrentFunc != null)
                {
                    fd = m_CurrentFunc.FD;
                }
                return (fd);
            }
        }

        /// <summary>
        /// What argument index is the cursor at for the current function?
        /// </summary>
        public int ArgIndex
        {
            get
            {
                int argIndex = -1;
                if (m_CurrentFunc != null)
                {
                    argIndex = m_CurrentFunc.ArgIndex;
                }
                return (argIndex);
            }
        }

        /// <summary>
        /// Compares the weighted token count with the processor's expression stack limit; Parse
        /// removes ALLOW_OK when this is true, so an over-long formula is never offered as
        /// finished.
        /// </summary>
        public bool TooComplex
        {
            get { return (getExprStack() >= m_ProcConst.MaxExpressionStack); }
        }

        public bool AllowSheetFunction
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_SHEET_FUNC) != 0); }
        }

        public bool AllowPropertyFunction
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_PROP_FUNC) != 0); }
        }

        public bool AllowOK
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_OK) != 0); }
        }

        public bool AllowNumber
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_NUMBER) != 0); }
        }

        public bool AllowText
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_TEXT) != 0); }
        }

        public bool AllowDigit
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_DIGIT) != 0); }
        }

        public bool AllowPeriod
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_PERIOD) != 0); }
        }

        public bool AllowUnary
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_UNARYOP) != 0); }
        }

        public bool AllowSingleQuote
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_SINGLE_QUOTE) != 0); }
        }

        public bool AllowDoubleQuote
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_DOUBLE_QUOTE) != 0); }
        }

        public bool AllowInFix
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_INFIXOP) != 0); }
        }

        public bool AllowNextToken
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_TOKEN_COMPLETE) != 0); }
        }

        /// <summary>
        /// True if any of the three cell bits is set; the symbolic tag and cell tokens use it to
        /// decide whether to try reading a reference.
        /// </summary>
        public bool AllowCellRef
        {
            get { return ((m_AllowFlags & ALLOW_CELL_REF) != 0); }
        }

        public bool AllowCellPos
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_CELL_POS) != 0); }
        }

        public bool AllowNullCell
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_NULL_CELL) != 0); }
        }

        public bool AllowCellRange
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_CELL_RANGE) != 0); }
        }

        public bool AllowCellAbs
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_CELL_ABS) != 0); }
        }

        public bool AllowComma
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_COMMA) != 0); }
        }

        public bool AllowOpenParen
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_OPEN_PAREN) != 0); }
        }

        public bool AllowCloseParen
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_CLOSE_PAREN) != 0); }
        }

        /// <summary>
        /// Either plain or string functions; the function token runs only when this is true, and
        /// consume and getBest add the sheet and property function bits under the same test.
        /// </summary>
        public bool AllowAnyFunction
        {
            get { return ((m_AllowFlags & (ParseFlags.ALLOW_FUNC | ParseFlags.ALLOW_STRFUNC)) != 0); }
        }

        public bool AllowFunction
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_FUNC) != 0); }
        }

        public bool AllowStructure
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_STRUCT) != 0); }
        }

        public bool AllowStringFunction
        {
            get { return ((m_AllowFlags & ParseFlags.ALLOW_STRFUNC) != 0); }
        }

        /// <summary>
        /// Sets up one pass over the text before the cursor; the start flags depend on where the
        /// text sits: inside a given function argument, in the top-left cell, or in an ordinary
        /// cell.
        /// </summary>
        internal SolmetorParse(SolmetorFunctionTable funcTable, SolmetorProcessorConstants procConst, string expr, int cursor,
                          SolmetorCellLocation location, SolmetorFunction fd, int argIndex, SolmetorSymbolicTagCollection tagMap, SolmetorSheetContext context)
        {
            InitBlock();
            m_FuncTable = funcTable;
            m_ProcConst = procConst;
            m_CompleteExpr = expr;
            // A cursor past the end is clamped, so m_Expr is at most the whole text; a negative
            // cursor would make Substring throw.
            m_Cursor = Math.Min(expr.Length, cursor);
            m_Expr = expr.Substring(0, m_Cursor);
            m_Location = location;
            // An invalid location never counts as a dialog, so sheet functions stay allowed when
            // Parse is called without a cell.
            m_InDialog = (location.IsValid && (location.Row >= procConst.SpreadsheetRows));
            m_InPropertySheet = (fd != null);
            m_TagCollection = tagMap;
            m_SheetContext = context;

            // With a function the flags come from that argument's type, so editing one argument
            // starts with the same rules a comma would give.
            if (fd != null)
            {
                m_CurrentFunc = new SolmetorFuncStack(fd, argIndex);
                m_AllowFlags = getArgAllowed();
            }
            else if (m_Location.Equals(sA0))
            {
                // The top-left cell starts with only function and structure names; numbers, cells
                // and quotes are not offered there.
                m_AllowFlags = ParseFlags.ALLOW_FUNC | ParseFlags.ALLOW_STRUCT;
            }
            else
            {
                m_AllowFlags = ParseFlags.ALLOW_SINGLE_QUOTE | ParseFlags.ALLOW_OPEN_PAREN | ParseFlags.ALLOW_UNARYOP | ParseFlags.ALLOW_NUMBER |
                               ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_FUNC | ParseFlags.ALLOW_STRUCT | ParseFlags.ALLOW_STRFUNC |
                               ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL;

            }

            // Sheet and property function bits are added after the start set is chosen, so they
            // apply in all three cases above.
            if (!m_InDialog)
            {
                m_AllowFlags |= ParseFlags.ALLOW_SHEET_FUNC;
            }
            if (!m_InPropertySheet)
            {
                m_AllowFlags |= ParseFlags.ALLOW_PROP_FUNC;
            }
        }

        /// <summary>
        /// Parses with no cell, function, tags or cursor length, in a single-sheet context.
        /// </summary>
        public static SolmetorParse Parse(SolmetorFunctionTable funcTable, SolmetorProcessorConstants procConst, string expr, int cursor)
        {
            return (Parse(funcTable, procConst, expr, cursor, 0, SolmetorCellLocation.Invalid, null, -1, null, SolmetorSheetContext.SingleSheetContext));
        }
        /// <summary>
        /// Same as the short overload but with a caller's sheet context, which lets cell tokens
        /// accept sheet-prefixed references.
        /// </summary>
        public static SolmetorParse Parse(SolmetorFunctionTable funcTable, SolmetorProcessorConstants procConst, string expr, int cursor, SolmetorSheetContext context)
        {
            return (Parse(funcTable, procConst, expr, cursor, 0, SolmetorCellLocation.Invalid, null, -1, null, context));
        }

        /// <param name="funcTable">SolmetorFunctionTable to use during parsing.</param>
        /// <param name="procConst">Contains information we need regarding sensor capabilities.</param>
        /// <param name="expr">Formula to parse</param>
        /// <param name="cursor">Current position in the formula.</param>
        /// <param name="location">Cell location we are editing.</param>
        /// <param name="fd">SolmetorFunction we are currently parsing inside of (null if none).</param>
        /// <param name="argIndex">Which argument index of the SolmetorFunction.</param>
        /// <param name="tagMap">List of currently avilable symoblic tags (may be null).</param>
        public static SolmetorParse Parse(SolmetorFunctionTable funcTable, SolmetorProcessorConstants procConst, string expr, int cursor,
            int cursorLen, SolmetorCellLocation location, SolmetorFunction fd, int argIndex, SolmetorSymbolicTagCollection tagMap, SolmetorSheetContext context)
        {
            SolmetorParse parseCursor = _parse(funcTable, procConst, expr, cursor, location, fd, argIndex, tagMap, context);
            // The constructor clamped the cursor; this stores the caller's raw value so CursorPos
            // returns what was passed in.
            parseCursor.m_Cursor = cursor;
            parseCursor.m_CursorLen = cursorLen;

            SolmetorParse parseText;
            // When the cursor is at the end the two passes would be identical, so the single
            // instance serves for both.
            if (cursor == expr.Length)
            {
                parseText = parseCursor;
            }
            else
            {
                parseText = _parse(funcTable, procConst, expr, expr.Length, location, fd, argIndex, tagMap, context);
            }
            // These values describe the whole text even though the returned object's flags and
            // function state come from the text before the cursor.
            parseCursor.setLastValidPos(parseText.CurrentPosition);
            parseCursor.setExprStack(parseText.getExprStack());
            parseCursor.m_CellReferenceRanges = parseText.m_CellReferences.ToArray();
            parseCursor.m_FoundFlags = parseText.m_FoundFlags;
            bool completeFound = false;
            // ALLOW_OK is only considered when the whole-text pass consumed every character; any
            // unreadable character leaves LastValidPosition short and the formula unfinished.
            if (parseCursor.LastValidPosition == expr.Length)
            {
                // Either no function was given and the text ends outside every call, or a function
                // was given and the text ends back at that function's own level.
                if ((fd == null && parseText.m_CurrentFunc == null) || ((fd != null) && (parseText.CurrentFunction == fd)))
                {
                    // The text must end where another token could start but nothing more is
                    // required: "1+2" ends after a number whose flags allow the next token but not
                    // another number, so it is OK, while "1+" still expects a number and is not.
                    if (parseText.m_Stack.Count == 0 && parseText.AllowNextToken && !parseText.AllowNumber && !parseText.AllowCellRef)
                    {
                        // We have the complete function and we can have anything after
                        parseCursor.m_AllowFlags |= ParseFlags.ALLOW_OK;
                        completeFound = true;
                    }
                }
            }
            // Second case: exactly one call is still open (a current level with an empty stack)
            // and a closing parenthesis is allowed there, so adding ')' completes it.
            if (!completeFound && parseCursor.LastValidPosition == expr.Length)
            {
                if (parseText.m_CurrentFunc != null && (parseText.m_Stack.Count == 0
                    && (parseText.AllowNextToken && parseText.AllowCloseParen)))
                {
                    parseCursor.m_AllowFlags |= ParseFlags.ALLOW_OK;
                    parseCursor.m_AddClosingParen = true;
                }
            }
            // Runs after both cases, so an expression over the stack limit never gets ALLOW_OK,
            // even with the automatic closing parenthesis.
            if (parseCursor.TooComplex)
            {
                parseCursor.m_AllowFlags &= ~ParseFlags.ALLOW_OK;
            }
            return (parseCursor);
        }

        /// <summary>
        /// Runs the token loop over the text before the cursor. Each step skips spaces, saves state
        /// and tries every token in order; it stops on a match, otherwise applies the furthest
        /// partial advance, and repeats while something advanced and the resulting flags allow
        /// another token.
        /// </summary>
        private static SolmetorParse _parse(SolmetorFunctionTable funcTable, SolmetorProcessorConstants procConst, string expr, int cursor,
            SolmetorCellLocation location, SolmetorFunction fd, int argIndex, SolmetorSymbolicTagCollection tagMap, SolmetorSheetContext context)
        {
            SolmetorParse result = new SolmetorParse(funcTable, procConst, expr, cursor, location, fd, argIndex, tagMap, context);
            int exprLen = result.CursorExpression.Length;
            SolmetorToken[] tokens = result.Tokens;
            bool complete = false;
            bool keepLooking;
            do
            {
                // Only spaces are skipped; any other leading character must be taken by a token or
                // the step ends without progress.
                result.trim();
                result.saveState();
                keepLooking = false;

                int toknum;
                // The loop also stops once the position reaches the end of the cursor text, so no
                // token is called on an empty remainder.
                for (toknum = 0; (toknum < tokens.Length) && (result.CurrentPosition < exprLen) && (!complete); toknum++)
                {
                    SolmetorToken token = tokens[toknum];
                    token.parse(result);
                    if (result.hasAdvanced())
                    {
                        keepLooking = true;
                        // A full match commits: the token's position, flags and weight stay, and
                        // the next step starts from there.
                        if (result.TokenMatch)
                        {
                            result.addExprStack(token.getExprStack());
                            result.clearTokenMatch();
                            break;  // break prevents check at bottom which otherwise clears flag
                        }
                        else
                        {
                            // A partial advance is recorded as a candidate and rolled back, so the
                            // remaining tokens still see the step's starting text.
                            result.keepLooking();
                        }
                    }
                }
                // Reached only when every token was tried without a match; any recorded partial
                // candidate is then applied so the flags show what could complete it.
                if (toknum == tokens.Length)
                {
                    result.getBest();
                }
            } while (!complete && keepLooking && result.AllowNextToken);
            return (result);
        }

        /// <summary>
        /// Moves past leading space characters only; tabs and other white space are left for the
        /// tokens.
        /// </summary>
        internal void trim()
        {
            string expr = RemainingExpression;
            int j = 0;
            for (; (j < expr.Length) && (expr[j] == ' '); j++)
                ;
            m_CurrentPosition += j;
        }

        /// <summary>
        /// Called at the start of every step; clearing m_BestPosition to -1 means getBest does
        /// nothing unless a partial candidate is recorded in this step.
        /// </summary>
        internal void saveState()
        {
            m_BestPosition = -1;
            m_SavedAllowFlags = m_AllowFlags;
            m_SavedPosition = m_CurrentPosition;
        }
        /// <summary>
        /// Keeps the furthest partial advance, OR-ing flags of candidates that reach the same
        /// position, then restores position and flags; function levels, cell references and found
        /// flags that the token changed are not rolled back.
        /// </summary>
        internal void keepLooking()
        {
            if (m_CurrentPosition > m_BestPosition)
            {
                m_BestPosition = m_CurrentPosition;
                m_BestAllowFlags = m_AllowFlags;
            }
            else if (m_CurrentPosition == m_BestPosition)
            {
                m_BestAllowFlags |= m_AllowFlags;
            }

            m_CurrentPosition = m_SavedPosition;
            m_AllowFlags = m_SavedAllowFlags;
        }
        /// <summary>
        /// Applies the best partial candidate of the step, if any, and adds the sheet and property
        /// function bits when a function is allowed, the same rule consume applies.
        /// </summary>
        internal void getBest()
        {
            if (m_BestPosition > -1)
            {
                m_CurrentPosition = m_BestPosition;
                m_AllowFlags = m_BestAllowFlags;
                if (AllowAnyFunction)
                {
                    if (!m_InDialog)
                    {
                        m_AllowFlags |= ParseFlags.ALLOW_SHEET_FUNC;
                    }
                    if (!m_InPropertySheet)
                    {
                        m_AllowFlags |= ParseFlags.ALLOW_PROP_FUNC;
                    }
                }
            }
        }
        /// <summary>
        /// Compares with the step's saved start, so it reports whether the token just tried
        /// consumed at least one character.
        /// </summary>
        internal bool hasAdvanced()
        {
            return (m_CurrentPosition > m_SavedPosition);
        }

        /// <summary>
        /// Position just after the '(' of the innermost open level, or -1 outside any call.
        /// </summary>
        internal int getArgPos()
        {
            int argPos = -1;
            if (m_CurrentFunc != null)
            {
                argPos = m_CurrentFunc.ArgPos;
            }
            return (argPos);
        }
        private void setArgPos(int pos)
        {
            if (m_CurrentFunc != null)
            {
                m_CurrentFunc.ArgPos = pos;
            }
        }

        /// <summary>
        /// Position where the innermost function's name starts, as stored by the function token; -1
        /// for a plain parenthesis level or outside any call.
        /// </summary>
        public int FunctionPos
        {
            get
            {
                int fPos = -1;
                if (m_CurrentFunc != null)
                {
                    fPos = m_CurrentFunc.FunctionPos;
                }
                return (fPos);
            }
        }

        private void setFunctionPos(int pos)
        {
            if (m_CurrentFunc != null)
            {
                m_CurrentFunc.FunctionPos = pos;
            }
        }

        /// <summary>
        /// Index of the opening quote of a string still open at the cursor, or -1.
        /// </summary>
        internal int getStringPos()
        {
            return (m_StringPos);
        }
        private void setStringPos(int pos)
        {
            m_StringPos = pos;
        }

        public int LastValidPosition
        {
            get { return (m_LastValidPos); }
        }
        private void setLastValidPos(int pos)
        {
            m_LastValidPos = pos;
        }

        /// <summary>
        /// Classifies from the exact set of found flags of the whole text: "5" or "5+3" gives
        /// ConstantNumber, a lone "A1" gives CellReference, and "A1+1", with a cell and an
        /// operator, gives Expression.
        /// </summary>
        public ExpressionTypes ExpressionType
        {
            get
            {
                ExpressionTypes type = ExpressionTypes.Empty;
                FoundFlags flags = getFoundFlags();
                // Label and string each count as constant text only when nothing else was found
                // beside them.
                if ((flags == FoundFlags.FOUND_LABEL) || (flags == FoundFlags.FOUND_STRING))
                {
                    type = ExpressionTypes.ConstantString;
                }
                else if ((flags == FoundFlags.FOUND_NUMBER) || (flags == (FoundFlags.FOUND_NUMBER | FoundFlags.FOUND_OPERATOR)))
                {
                    type = ExpressionTypes.ConstantNumber;
                }
                else if (flags == FoundFlags.FOUND_CELL)
                {
                    type = ExpressionTypes.CellReference;
                }
                else if ((flags & (FoundFlags.FOUND_FUNCTION | FoundFlags.FOUND_STRUCTURE)) == (FoundFlags.FOUND_FUNCTION | FoundFlags.FOUND_STRUCTURE))
                {
                    type = ExpressionTypes.SpreadsheetFunction;
                }
                else
                {
                    // Flags of 0 also reach this branch, so this property gives Expression rather
                    // than Empty for text with no recognised token; Empty comes only from
                    // GetExprType on null or empty text.
                    type = ExpressionTypes.Expression;
                }
                return (type);
            }
        }

        /// <summary>
        /// Bits telling which kinds of token the parse met; setFoundFlags records them and
        /// ExpressionType compares their combination.
        /// </summary>
        [Flags]
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), ComVisible(false)]
        public enum FoundFlags
        {
            FOUND_LABEL = 1,
            FOUND_NUMBER = 2,
            FOUND_STRING = 4,
            FOUND_CELL = 8,
            FOUND_FUNCTION = 16,
            FOUND_STRUCTURE = 32,
            FOUND_PAREN = 64,
            FOUND_OPERATOR = 128,
        }
        internal FoundFlags getFoundFlags()
        {
            return m_FoundFlags;
        }
        /// <summary>
        /// Records tokens only at the top level, directly inside a plain parenthesis group, or at
        /// the edited argument's own level when editing from a property sheet; tokens nested inside
        /// a function call are not recorded.
        /// </summary>
        private void setFoundFlags(FoundFlags found)
        {
            if ((m_CurrentFunc == null) || (m_CurrentFunc.FD == null) || (m_InPropertySheet && (m_Stack.Count == 0)))
            {
                m_FoundFlags |= found;
            }
            // Inside a plain parenthesis group FOUND_PAREN is added as well, so "(5)" is no longer
            // a plain constant number.
            if ((m_CurrentFunc != null) && (m_CurrentFunc.FD == null))
            {
                m_FoundFlags |= FoundFlags.FOUND_PAREN;
            }
        }

        /// <summary>
        /// Moves the position by chars, sets the allow flags to allowed after narrowing them for
        /// the enclosing call, and returns the text left before the cursor or null when none
        /// remains; tokens stop on null. With chars of 0 or less the flags and position stay
        /// unchanged.
        /// </summary>
        internal string consume(int chars, ParseFlags allowed)
        {
            string remExpr = null;
            if (chars > 0)
            {
                // Clamped to the cursor text, so a token asking for more characters than remain
                // only reaches the end.
                m_CurrentPosition += chars;
                if (m_CurrentPosition > m_Expr.Length)
                {
                    m_CurrentPosition = m_Expr.Length;
                }

                // Only tokens that end on a boundary move the last token position; partial reads
                // leave it, so CompareString still covers the unfinished token.
                if ((allowed & ParseFlags.ALLOW_TOKEN_COMPLETE) != 0)
                {
                    m_LastTokenPos = m_CurrentPosition;
                }
                SolmetorFunction fd = CurrentFunction;
                if (fd != null)
                {
                    // The rules below use the argument index at the current level, so the comma
                    // token moves to the next argument before calling consume.
                    ParseFlags argAllowed = getArgAllowed();
                    if ((argAllowed & ParseFlags.ALLOW_CELL_POS) != 0)
                    {
                        // No operators if the argument must be a cell position
                        allowed &= ~ParseFlags.ALLOW_INFIXOP;
                    }
                    SolmetorFunctionArg argDesc = fd.GetArg(ArgIndex);
                    if (argDesc != null && argDesc.Type == SolmetorFunctionArgTypes.String)
                    {
                        // No operators on a string argument
                        allowed &= ~ParseFlags.ALLOW_INFIXOP;
                    }
                    if (m_InPropertySheet && m_Stack.Count == 0)
                    {
                        // property sheet edits a single argument so no comma
                        allowed &= ~ParseFlags.ALLOW_COMMA;
                    }
                    // A negative parameter count marks a variable argument list: with -3,
                    // numRequired is 2, so at argument 0 or 1 a closing parenthesis is removed.
                    int numParams = fd.NumberOfParams;
                    if (numParams < 0)
                    {
                        int numRequired = Math.Abs(numParams) - 1;
                        int maxArgs = fd.MaxNumberOfArgs;
                        if (ArgIndex < numRequired)
                        {
                            allowed &= ~ParseFlags.ALLOW_CLOSE_PAREN;
                        }
                        if (maxArgs > 0)
                        {
                            // With MaxNumberOfArgs of 3, argument index 2 is the last one, so the
                            // comma is removed there.
                            if (maxArgs <= (ArgIndex + 1))
                            {
                                allowed &= ~ParseFlags.ALLOW_COMMA;
                            }
                        }
                    }
                    else
                    {
                        // Walks the function and its other table entries under the same name; any
                        // entry whose parameter count lets this argument be the last one permits
                        // ')', and any entry with more parameters after it permits ','. With
                        // entries of 2 and 3 parameters at argument 1 both are allowed.
                        string fnName = fd.Name;
                        int i = 0;
                        bool optionalArg = false;
                        bool requiredArg = false;
                        do
                        {
                            numParams = fd.NumberOfParams;
                            if (ArgIndex >= (numParams - 1))
                            {
                                requiredArg = true;
                            }
                            else
                            {
                                optionalArg = true;
                            }
                            // Entries are looked up by name and an increasing index starting at 1;
                            // the loop ends when the table returns null, which leaves fd null
                            // after it.
                            fd = m_FuncTable.FindFunction(fnName, ++i);
                        } while (fd != null);
                        if (!optionalArg)
                        {
                            // no optional args so comma not allowed
                            allowed &= ~ParseFlags.ALLOW_COMMA;
                        }

                        if (!requiredArg)
                        {
                            // no required args so close paren not allowed
                            allowed &= ~ParseFlags.ALLOW_CLOSE_PAREN;
                        }
                    }
                }
                else if (m_CurrentFunc != null)
                {
                    // no function at this level but still within a function so no balanced paren
                    allowed &= ~ParseFlags.ALLOW_COMMA;
                }
                else
                {
                    // no function at this level so no paren
                    allowed &= ~(ParseFlags.ALLOW_COMMA | ParseFlags.ALLOW_CLOSE_PAREN);
                }
                // Wherever a function name may come next, sheet functions are added outside
                // dialogs and property functions outside property sheet edits.
                if ((allowed & (ParseFlags.ALLOW_FUNC | ParseFlags.ALLOW_STRFUNC)) != 0)
                {
                    if (!m_InDialog)
                    {
                        allowed |= ParseFlags.ALLOW_SHEET_FUNC;
                    }
                    if (!m_InPropertySheet)
                    {
                        allowed |= ParseFlags.ALLOW_PROP_FUNC;
                    }
                }
                // Disallowed bits are removed last so no rule above can add them back.
                allowed &= ~m_DisallowFlags;
                m_AllowFlags = allowed;
            }
            // Returns null rather than an empty string at the end of the cursor text; every token
            // checks for null before reading further.
            if (m_CurrentPosition < m_Expr.Length)
            {
                remExpr = m_Expr.Substring(m_CurrentPosition);
            }
            return (remExpr);
        }

        internal ParseFlags getArgAllowed()
        {
            return (getArgAllowed(CurrentFunction, ArgIndex));
        }
        /// <summary>
        /// Gives the flags valid at the start of an argument from the argument's type; with no
        /// function, or an index past every parameter, only a closing parenthesis and the end of a
        /// token are allowed.
        /// </summary>
        internal ParseFlags getArgAllowed(SolmetorFunction fd, int argIndex)
        {
            ParseFlags argAllowed = ParseFlags.ALLOW_CLOSE_PAREN | ParseFlags.ALLOW_TOKEN_COMPLETE;
            if (fd != null)
            {
                int numParams = fd.NumberOfParams;
                // Applies only to fixed parameter counts; a variable list never needs another
                // entry because any index is below its count.
                if ((numParams >= 0) && (argIndex >= numParams))
                {
                    // Check if something like STATE() had a STATE(Param) case
                    string name = fd.Name;
                    int i = 1;
                    SolmetorFunction fnDesc = null;
                    do
                    {
                        fnDesc = m_FuncTable.FindFunction(name, i++);
                        if ((fnDesc != null) && (argIndex < fnDesc.NumberOfParams))
                        {
                            fd = fnDesc;
                            numParams = fd.NumberOfParams;
                            break;
                        }
                    } while (fnDesc != null);
                }
                // A null argument description falls back to the ordinary operand set of numbers,
                // cells, functions, unary signs and parentheses.
                if ((numParams < 0) || (argIndex < numParams))
                {
                    SolmetorFunctionArg argDesc = fd.GetArg(argIndex);
                    if (argDesc == null)
                    {
                        argAllowed = ParseFlags.ALLOW_OPEN_PAREN | ParseFlags.ALLOW_UNARYOP |
                                     ParseFlags.ALLOW_NUMBER | ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_FUNC |
                                     ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL;
                    }
                    else
                    {
                        switch (argDesc.Type)
                        {
                            case SolmetorFunctionArgTypes.String:
                                // A structure that is not a string function gets no string
                                // functions here unless the argument itself allows them below;
                                // both cases allow a quoted string or a cell.
                                if (fd.Structure && !fd.StringFunction)
                                {
                                    argAllowed = 0;
                                }
                                else
                                {
                                    argAllowed = ParseFlags.ALLOW_STRFUNC;
                                }
                                argAllowed |= ParseFlags.ALLOW_DOUBLE_QUOTE | ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL;
                                if (argDesc.AllowStringFunction)
                                {
                                    argAllowed |= ParseFlags.ALLOW_STRFUNC;
                                }
                                if (argDesc.AllowCellRange)
                                {
                                    argAllowed |= ParseFlags.ALLOW_CELL_RANGE;
                                }
                                break;
                            case SolmetorFunctionArgTypes.StrFloat:
                                argAllowed = ParseFlags.ALLOW_DOUBLE_QUOTE | ParseFlags.ALLOW_OPEN_PAREN | ParseFlags.ALLOW_UNARYOP | ParseFlags.ALLOW_NUMBER | ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_FUNC | ParseFlags.ALLOW_STRFUNC
                                             | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL;
                                break;
                            case SolmetorFunctionArgTypes.Cell:
                            case SolmetorFunctionArgTypes.Image:
                                // Cell and image arguments take a cell position, a 0 for a null
                                // cell, or a cell reference with '$' parts; no numbers or
                                // operators.
                                argAllowed = ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_CELL_POS | ParseFlags.ALLOW_NULL_CELL | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL;
                                if (argDesc.AllowCellRange)
                                {
                                    // For an error-free function a range is allowed only when the
                                    // enclosing call's current argument also allows ranges;
                                    // otherwise the argument's own setting decides.
                                    if (fd.ErrFree)
                                    {
                                        if (m_Stack.Count > 0)
                                        {
                                            SolmetorFuncStack parentStack = (SolmetorFuncStack)m_Stack.Peek();
                                            if (parentStack.FD != null)
                                            {
                                                SolmetorFunctionArg parentArg = parentStack.FD.GetArg(parentStack.ArgIndex);
                                                if (parentArg.AllowCellRange)
                                                {
                                                    argAllowed |= ParseFlags.ALLOW_CELL_RANGE;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        argAllowed |= ParseFlags.ALLOW_CELL_RANGE;
                                    }
                                }
                                break;
                            case SolmetorFunctionArgTypes.CellPos:
                            case SolmetorFunctionArgTypes.PosRef:
                                argAllowed = ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_CELL_POS | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL;
                                // These positions accept 0 as a null cell only when the argument
                                // allows zero.
                                if (argDesc.AllowZero)
                                {
                                    argAllowed |= ParseFlags.ALLOW_NULL_CELL;
                                }
                                if (argDesc.AllowCellRange)
                                {
                                    if (fd.ErrFree)
                                    {
                                        if (m_Stack.Count > 0)
                                        {
                                            SolmetorFuncStack parentStack = (SolmetorFuncStack)m_Stack.Peek();
                                            if (parentStack.FD != null)
                                            {
                                                SolmetorFunctionArg parentArg = parentStack.FD.GetArg(parentStack.ArgIndex);
                                                if (parentArg.AllowCellRange)
                                                {
                                                    argAllowed |= ParseFlags.ALLOW_CELL_RANGE;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        argAllowed |= ParseFlags.ALLOW_CELL_RANGE;
                                    }
                                }
                                break;
                            case SolmetorFunctionArgTypes.Int:
                            case SolmetorFunctionArgTypes.Bool:
                            case SolmetorFunctionArgTypes.Enum:
                            case SolmetorFunctionArgTypes.Light:
                                // A constant argument takes only a number literal: no cells,
                                // functions, operators or parentheses.
                                if (argDesc.Constant)
                                {
                                    argAllowed = ParseFlags.ALLOW_NUMBER | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD;
                                }
                                else
                                {
                                    argAllowed = ParseFlags.ALLOW_OPEN_PAREN | ParseFlags.ALLOW_UNARYOP | ParseFlags.ALLOW_NUMBER | ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_FUNC
                                                 | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL;
                                    if (argDesc.AllowCellRange)
                                    {
                                        argAllowed |= ParseFlags.ALLOW_CELL_RANGE;
                                    }
                                }
                                break;
                            case SolmetorFunctionArgTypes.Variant:
                                argAllowed = ParseFlags.ALLOW_DOUBLE_QUOTE | ParseFlags.ALLOW_OPEN_PAREN | ParseFlags.ALLOW_UNARYOP | ParseFlags.ALLOW_NUMBER | ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_FUNC
                                             | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL;
                                if (argDesc.AllowCellRange)
                                {
                                    argAllowed |= ParseFlags.ALLOW_CELL_RANGE;
                                }
                                break;
                            case SolmetorFunctionArgTypes.Float:
                            case SolmetorFunctionArgTypes.Slider:
                                argAllowed = ParseFlags.ALLOW_OPEN_PAREN | ParseFlags.ALLOW_UNARYOP | ParseFlags.ALLOW_NUMBER | ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_FUNC
                                             | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL;
                                if (argDesc.AllowCellRange)
                                {
                                    argAllowed |= ParseFlags.ALLOW_CELL_RANGE;
                                }
                                break;
                            default:
                                argAllowed = ParseFlags.ALLOW_OPEN_PAREN | ParseFlags.ALLOW_UNARYOP | ParseFlags.ALLOW_NUMBER | ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_FUNC
                                             | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL;
                                break;
                        }
                    }
                }
            }
            return (argAllowed);
        }

        /// <summary>
        /// Moves the innermost level to its next argument; outside any call it does nothing.
        /// </summary>
        internal void nextArg()
        {
            if (m_CurrentFunc != null)
            {
                m_CurrentFunc.nextArg();
            }
        }

        /// <summary>
        /// Opens a new level for a call, or for a plain parenthesis when fd is null, starting at
        /// argument 0 and pushing the old level so removeLevel can return to it.
        /// </summary>
        internal void addLevel(SolmetorFunction fd)
        {
            if (m_CurrentFunc != null)
            {
                m_Stack.Push(m_CurrentFunc);
            }
            m_CurrentFunc = new SolmetorFuncStack(fd, 0);
        }
        /// <summary>
        /// Closes the innermost level and returns the function of the level now current, or null
        /// when back at the top.
        /// </summary>
        internal SolmetorFunction removeLevel()
        {
            SolmetorFunction fd = CurrentFunction;
            if (fd != null && fd.Structure && !fd.StringFunction)
            {
                // After a structure call that is not a string function closes, consume strips
                // every bit but ALLOW_TOKEN_COMPLETE and ALLOW_OK for the rest of this pass, so
                // nothing may follow it.
                m_DisallowFlags = ~(ParseFlags.ALLOW_TOKEN_COMPLETE | ParseFlags.ALLOW_OK);
            }
            int stackLen = m_Stack.Count;
            if (stackLen > 0)
            {
                m_CurrentFunc = (SolmetorFuncStack)m_Stack.Pop();
            }
            else
            {
                m_CurrentFunc = null;
            }
            return (CurrentFunction);
        }

        /// <summary>
        /// Called only from _parse after a full match, so partial candidates never add weight.
        /// </summary>
        private void addExprStack(int stack)
        {
            m_ExprStack += stack;
        }
        private void setExprStack(int stack)
        {
            m_ExprStack = stack;
        }
        internal int getExprStack()
        {
            return (m_ExprStack);
        }

        /// <summary>
        /// Asks the function table how many leading characters of the text fit a function name,
        /// used when the text is not a complete name yet.
        /// </summary>
        internal int getFunctionMatch(string str)
        {
            return m_FuncTable.GetFunctionMatch(str);
        }

        /// <summary>
        /// Index 0 asks for the first table entry under this name; the other entries are reached
        /// through higher indexes.
        /// </summary>
        internal SolmetorFunction FindFunction(string identifier)
        {
            return m_FuncTable.FindFunction(identifier, 0);
        }

        private void clearTokenMatch()
        {
            m_AllowFlags &= ~ParseFlags.ALLOW_TOKEN_MATCH;
        }

        /// <summary>
        /// Returns the count of leading ASCII digits; "123+4" gives 3 and "x1" gives 0.
        /// </summary>
        internal static int parseInt(string expr)
        {
            int endPos = expr.Length;
            for (int i = 0; i < expr.Length; i++)
            {
                char ch = expr[i];
                if ((!char.IsDigit(ch)) || (ch > 127))
                {
                    endPos = i;
                    break;
                }
            }
            return (endPos);
        }

        /// <summary>
        /// Returns the leading identifier, which may include '!' as well as letters, digits and
        /// '_'.
        /// </summary>
        public static string FindIdentifier(string expr)
        {
            int endPos = ParseIdentifier(expr);
            return (expr.Substring(0, endPos));
        }

        /// <summary>
        /// Length of the leading run of ASCII letters, digits, '_' and '!'; the whole length when
        /// every character qualifies.
        /// </summary>
        public static int ParseIdentifier(string expr)
        {
            int endPos = expr.Length;
            for (int i = 0; i < expr.Length; i++)
            {
                char ch = expr[i];
                if ((!isAlpha(ch)) && (!char.IsDigit(ch)) && (ch != '_' && ch != '!'))
                {
                    endPos = i;
                    break;
                }
            }
            return (endPos);
        }

        /// <summary>
        /// Accepts only A to Z after upper-casing with the invariant culture, so accented letters
        /// are not identifier letters.
        /// </summary>
        internal static bool isAlpha(char ch)
        {
            bool isAlpha = false;
            ch = char.ToUpper(ch, CultureInfo.InvariantCulture);
            if ((ch >= 'A') && (ch <= 'Z'))
            {
                isAlpha = true;
            }
            return (isAlpha);
        }

        /// <summary>
        /// Returns the index of the ')' that closes the first '(', skipping text inside double
        /// quotes, or -1 when there is no '(' or it never closes; for "A(B(1),2)+3" it returns 8.
        /// </summary>
        internal static int findFunction(string expr)
        {
            int end = -1;
            int start = expr.IndexOf("(");
            if (start != -1)
            {
                bool inText = false;
                int parenCount = 0;
                for (int i = start; i < expr.Length; i++)
                {
                    char ch = expr[i];
                    if (inText)
                    {
                        if (ch == '"')
                        {
                            inText = false;
                        }
                    }
                    else
                    {
                        switch (ch)
                        {
                            case '(':
                                parenCount++;
                                break;
                            case ')':
                                parenCount--;
                                if (parenCount == 0)
                                {
                                    return (i);
                                }
                                break;
                            case '"':
                                inText = true;
                                break;
                        }
                    }
                }
            }
            return (end);
        }

        /// <summary>
        /// Span of one argument's text as a start index and an exclusive end index; Length is their
        /// difference.
        /// </summary>
        internal class SolmetorParsePosition
        {
            public int StartIndex { get; private set; }
            public int EndIndex { get; private set; }

            public int Length
            {
                get { return EndIndex - StartIndex; }
            }

            public SolmetorParsePosition(int startIndex, int endIndex)
            {
                StartIndex = startIndex;
                EndIndex = endIndex;
            }
        }
        
        /// <summary>
        /// Yields the argument spans of the first call in the text, split at commas at depth 1 and
        /// skipping quoted text; "F(1,G(2,3))" yields "1" and "G(2,3)".
        /// </summary>
        internal static IEnumerable<SolmetorParsePosition> findAllArgPos(string expr)
        {
            bool inString = false;
            int parenCount = 0;
            int start = -1;
            int openParenIndex = expr.IndexOf("(");

            if (openParenIndex >= 0)
            {
                // Start at the first open paren
                for (int i = openParenIndex; i < expr.Length; i++)
                {
                    char ch = expr[i];
                    if (inString)
                    {
                        if (ch == '"')
                        {
                            inString = false;
                        }
                    }
                    else
                    {
                        switch (ch)
                        {
                            case '*':
                            case '+':
                                break;
                            case '(':
                                // The start is reset only at the outermost '(', so parentheses
                                // inside an argument stay part of its span.
                                if (++parenCount == 1)
                                {
                                    start = i + 1;
                                }
                                break;
                            case ')':
                                // The closing parenthesis ends the last argument; when the call
                                // never closes, the text after the last comma is never yielded, so
                                // "F(1,2" yields only "1".
                                if (--parenCount == 0)
                                {
                                    yield return new SolmetorParsePosition(start, i);
                                    yield break;
                                }
                                break;
                            case ',':
                                // Commas inside nested calls are at depth 2 or more and do not
                                // split; "F()" yields one empty span.
                                if (parenCount == 1)
                                {
                                    yield return new SolmetorParsePosition(start, i);
                                    start = i + 1;
                                }
                                break;
                            // Quoted text is skipped as a block so commas and parentheses inside a
                            // string do not split arguments.
                            case '"':
                                inString = true;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the call has fewer complete arguments than argIndex + 1.
        /// </summary>
        internal static SolmetorParsePosition findArgPos(string expr, int argIndex)
        {
            return findAllArgPos(expr).ElementAtOrDefault(argIndex);
        }

        public static IEnumerable<string> FindAllArgs(string expr)
        {
            return from p in findAllArgPos(expr)
                where p != null
                select expr.Substring(p.StartIndex, p.Length);
        }

        public static string FindArg(string expr, int argIndex)
        {
            return (findArg(expr, argIndex, null));
        }

        /// <summary>
        /// Returns the argument's text, or a default built from argDesc when the argument is
        /// absent; with neither it returns null.
        /// </summary>
        internal static string findArg(string expr, int argidx, SolmetorFunctionArg argDesc)
        {
            string arg = null;
            SolmetorParsePosition argPos = findArgPos(expr, argidx);
            if (argPos != null)
            {
                arg = expr.Substring(argPos.StartIndex, argPos.Length);
            }
            else if (argDesc != null)
            {
                switch (argDesc.Type)
                {
                    case SolmetorFunctionArgTypes.String:
                        {
                            // A missing string argument becomes an empty quoted string, two double
                            // quotes.
                            arg = "\"\"";
                            break;
                        }
                    case SolmetorFunctionArgTypes.Cell:
                    case SolmetorFunctionArgTypes.CellPos:
                    case SolmetorFunctionArgTypes.Image:
                    case SolmetorFunctionArgTypes.Model:
                        {
                            // The low 16 bits give the column and the next 12 bits the row;
                            // 0x00030001 gives column 1 and row 3, so the result is "$B$3".
                            int val = argDesc.DefaultValue;
                            int col = val & 0xFFFF;
                            int row = (val >> 16) & 0xFFF;
                            string colName = s_UpperCase.Substring(col, (col + 1) - col);
                            arg = "$" + colName + "$" + Convert.ToString(row, CultureInfo.InvariantCulture);
                            break;
                        }
                    default:
                        {
                            // Other types use the numeric default formatted with the current
                            // culture.
                            arg = Convert.ToString(argDesc.DefaultValue, CultureInfo.CurrentCulture);
                            break;
                        }
                }
            }
            return (arg);
        }

        /// <summary>
        /// Rebuilds the text with the span of one argument swapped for newarg; for "F(1,2)" with
        /// index 1 and "9" the result is "F(1,9)", and a missing argument gives null.
        /// </summary>
        public static string ReplaceArg(string expr, int argidx, string newarg)
        {
            SolmetorParsePosition argPos = findArgPos(expr, argidx);
            if (argPos == null)
            {
                return (null);
            }
            string first = expr.Substring(0, argPos.StartIndex);
            string last = expr.Substring(argPos.EndIndex);
            return (first + newarg + last);
        }

        /// <summary>
        /// Reads a single-letter reference with optional '$' before column and row into a point
        /// whose X is the zero-based column and Y the row; "$B$12" gives (1,12), and anything
        /// unreadable gives (-1,-1).
        /// </summary>
        internal static Point parseReference(string cellref)
        {
            Point pt = new Point(-1, -1);

            string parsed = cellref;
            char ch = parsed[0];
            if (ch == '$')
            {
                parsed = parsed.Substring(1);
                if (parsed.Length == 0)
                {
                    return (pt);
                }
                ch = parsed[0];
            }
            // Only one column letter is read, so "AB3" finds no digits after 'A' and returns
            // (-1,-1).
            if (isAlpha(ch))
            {
                int col = s_UpperCase.IndexOf(char.ToUpper(ch, CultureInfo.InvariantCulture));
                parsed = parsed.Substring(1);
                if (parsed.Length == 0)
                {
                    return (pt);
                }
                ch = parsed[0];
                if (ch == '$')
                {
                    parsed = parsed.Substring(1);
                    if (parsed.Length == 0)
                    {
                        return (pt);
                    }
                }
                int rowLen = parseInt(parsed);
                if (rowLen > 0)
                {
                    // At most three row digits are used: "A1234" gives row 123.
                    rowLen = Math.Min(rowLen, 3);
                    string rowStr = parsed.Substring(0, rowLen);
                    int row = int.Parse(rowStr, CultureInfo.InvariantCulture);
                    pt = new Point(col, row);
                }
            }
            return (pt);
        }

        public static ExpressionTypes GetExprType(SolmetorFunctionTable funcTable, SolmetorProcessorConstants procConst, string expr, SolmetorFunction fd, int argIndex)
        {
            return GetExprType(funcTable, procConst, expr, fd, argIndex, SolmetorSheetContext.SingleSheetContext);
        }
        /// <summary>
        /// Parses the whole text with the cursor at its end and no tag collection, so tag names are
        /// not read as references; null or empty text gives Empty.
        /// </summary>
        internal static ExpressionTypes GetExprType(SolmetorFunctionTable funcTable, SolmetorProcessorConstants procConst, string expr, SolmetorFunction fd, int argIndex, SolmetorSheetContext context)
        {
            ExpressionTypes type = ExpressionTypes.Empty;
            if ((expr != null) && (expr.Length > 0))
            {
                SolmetorParse parse = Parse(funcTable, procConst, expr, expr.Length, 0, SolmetorCellLocation.Invalid, fd, argIndex, null, context);
                type = parse.ExpressionType;
            }
            return (type);
        }

        /// <summary>
        /// Any of these bits means a cell reference may be typed next; AllowCellRef tests against
        /// this mask.
        /// </summary>
        private const ParseFlags ALLOW_CELL_REF = ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL;
        private const ParseFlags ALLOW_INT_CONSTANT = ParseFlags.ALLOW_NUMBER | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD;
        private const ParseFlags ALLOW_FLOAT_CONSTANT = ParseFlags.ALLOW_NUMBER | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD;
        private const ParseFlags ALLOW_OPERAND = ParseFlags.ALLOW_OPEN_PAREN | ParseFlags.ALLOW_UNARYOP | ParseFlags.ALLOW_NUMBER | ParseFlags.ALLOW_CELL | 
            ParseFlags.ALLOW_FUNC | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL;
        private const ParseFlags ALLOW_ALL = ParseFlags.ALLOW_SINGLE_QUOTE | ParseFlags.ALLOW_OPEN_PAREN | ParseFlags.ALLOW_UNARYOP | ParseFlags.ALLOW_NUMBER | 
            ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_FUNC | ParseFlags.ALLOW_STRUCT | ParseFlags.ALLOW_STRFUNC | 
            ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL;
        private const ParseFlags ALLOW_TOKEN_MASK = ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_FUNC | ParseFlags.ALLOW_CELL_POS | ParseFlags.ALLOW_NULL_CELL | ParseFlags.ALLOW_STRUCT | ParseFlags.ALLOW_STRFUNC;

        /// <summary>
        /// Column letters by index; parseReference uses IndexOf for letter to column and findArg
        /// uses Substring for column to letter.
        /// </summary>
        private const string s_UpperCase = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        #region Our Token classes
        /// <summary>
        /// One open call or parenthesis group: its function (null for a plain group), the current
        /// argument index, and the text positions of the function name and of the first argument.
        /// </summary>
        internal class SolmetorFuncStack
        {
            internal SolmetorFunction m_FuncDesc;
            internal int m_ArgIndex;
            internal int m_ArgPos = -1;
            internal int m_FunctionPos = -1;
            internal int ArgIndex
            {
                get { return (m_ArgIndex); }
            }
            internal SolmetorFunction FD
            {
                get { return (m_FuncDesc); }
            }

            internal int ArgPos
            {
                get { return (m_ArgPos); }
                set { m_ArgPos = value; }
            }

            internal int FunctionPos
            {
                get { return (m_FunctionPos); }
                set { m_FunctionPos = value; }
            }
            internal SolmetorFuncStack(SolmetorFunction fd, int argIndex)
            {
                m_FuncDesc = fd;
                m_ArgIndex = argIndex;
            }
            internal void nextArg()
            {
                m_ArgIndex++;
            }
        }
        /// <summary>
        /// Each token checks the parser's flags, reads the remaining text and calls consume;
        /// getExprStack gives the weight a full match adds to the expression stack.
        /// </summary>
        internal abstract class SolmetorToken
        {
            internal abstract int getExprStack();
            internal abstract void parse(SolmetorParse result);
        }
        /// <summary>
        /// Takes a leading '+', '-' or '!' and then expects an operand, with end-of-token allowed
        /// so the sign alone is a complete step.
        /// </summary>
        internal class SolmetorUnaryToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return (1);
            }
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowUnary)
                {
                    string expr = result.RemainingExpression;
                    char ch = expr[0];
                    switch (ch)
                    {
                        case '+':
                        case '-':
                        case '!':
                            // It is tried after the number token, so "-5" is first offered to the
                            // number token, and this token claims the sign when no number follows.
                            expr = result.consume(1, ParseFlags.ALLOW_OPEN_PAREN | ParseFlags.ALLOW_NUMBER | ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_FUNC
                                                 | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL
                                                 | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// A single quote starts a label, and the label runs to the end of the cursor text, so
        /// nothing else is parsed after it.
        /// </summary>
        internal class SolmetorLabelToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return (1);
            }
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowSingleQuote)
                {
                    string expr = result.RemainingExpression;
                    char ch = expr[0];
                    switch (ch)
                    {
                        case '\'':
                            result.setFoundFlags(FoundFlags.FOUND_LABEL);
                            // All remaining text is consumed at once, leaving only free text
                            // allowed next.
                            expr = result.consume(expr.Length, ParseFlags.ALLOW_TEXT | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads a double-quoted string; an opening quote without a closing one before the cursor
        /// leaves the string open, with m_StringPos pointing at the quote.
        /// </summary>
        internal class SolmetorStringToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return (1);
            }
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowDoubleQuote)
                {
                    string expr = result.RemainingExpression;
                    char ch = expr[0];
                    switch (ch)
                    {
                        case '"':
                            // The quote's position is stored before consuming so callers can tell
                            // that the cursor is inside a string.
                            result.setStringPos(result.CurrentPosition);
                            expr = result.consume(1, ParseFlags.ALLOW_TEXT | ParseFlags.ALLOW_TOKEN_MATCH);
                            if (expr == null)
                            {
                                return;
                            }
                            int len = expr.Length;
                            int i = 0;
                            ParseFlags flags = ParseFlags.ALLOW_COMMA | ParseFlags.ALLOW_CLOSE_PAREN | ParseFlags.ALLOW_INFIXOP | ParseFlags.ALLOW_TOKEN_MATCH;
                            // Stops at the first double quote after the opening one, with no
                            // escape handling; for the remainder ab"+1, i ends at 3 and consumes
                            // ab" including the closing quote.
                            do
                            {
                                if (expr[i] == '"')
                                {
                                    result.setStringPos(-1);
                                    flags |= ParseFlags.ALLOW_TOKEN_COMPLETE;
                                    i++;
                                    break;
                                }
                                i++;
                            } while (i < len);
                            // Without a closing quote all text is consumed and free text stays
                            // allowed; with one, the string is finished and recorded as found.
                            if ((flags & ParseFlags.ALLOW_TOKEN_COMPLETE) == 0)
                            {
                                flags |= ParseFlags.ALLOW_TEXT;
                            }
                            else
                            {
                                result.setFoundFlags(FoundFlags.FOUND_STRING);
                            }
                            expr = result.consume(i, flags);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// A comma moves to the next argument and sets the flags from that argument's type; consume
        /// allows it only inside a function call that can take more arguments.
        /// </summary>
        internal class SolmetorCommaToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return (0);
            }
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowComma)
                {
                    string expr = result.RemainingExpression;
                    char ch = expr[0];
                    switch (ch)
                    {
                        case ',':
                            // The index is raised before consume so the argument rules in consume
                            // and getArgAllowed see the new argument.
                            result.nextArg();
                            expr = result.consume(1, result.getArgAllowed() | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// A '(' not after a function name opens a plain group with no function, in which consume
        /// removes commas, and then expects an operand.
        /// </summary>
        internal class SolmetorOpenParenToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return (0);
            }
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowOpenParen)
                {
                    string expr = result.RemainingExpression;
                    char ch = expr[0];
                    switch (ch)
                    {
                        case '(':
                            result.addLevel(null);
                            expr = result.consume(1, ParseFlags.ALLOW_OPEN_PAREN | ParseFlags.ALLOW_UNARYOP | ParseFlags.ALLOW_NUMBER | ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_FUNC
                                                 | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL 
                                                 | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE);
                            // Stored after consume so the position points just past the '('.
                            result.setArgPos(result.CurrentPosition);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// A ')' closes the innermost level; consume never allows it at the top level, so
        /// unbalanced closing parentheses stop the parse.
        /// </summary>
        internal class SolmetorCloseParenToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return (0);
            }
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowCloseParen)
                {
                    string expr = result.RemainingExpression;
                    char ch = expr[0];
                    switch (ch)
                    {
                        case ')':
                            // The level is closed before consume so the argument rules that follow
                            // use the enclosing call.
                            result.removeLevel();
                            expr = result.consume(1, ParseFlags.ALLOW_COMMA | ParseFlags.ALLOW_CLOSE_PAREN | ParseFlags.ALLOW_INFIXOP |
                                                 ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads an optional leading '-', a hex literal after 0x, or a decimal number with optional
        /// fraction and exponent, consuming each part separately so partial numbers such as "1." or
        /// "2e" still leave the right flags.
        /// </summary>
        internal class SolmetorNumberToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return (1);
            }
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowNumber)
                {
                    string expr = result.RemainingExpression;

                    // The minus is consumed with the current flags, which never hold
                    // ALLOW_TOKEN_MATCH at this point because _parse clears it; if no digits
                    // follow, the step counts only as a partial advance and the unary token can
                    // take the sign.
                    if (expr[0] == '-')
                    {
                        expr = result.consume(1, result.m_AllowFlags);
                        if (expr == null)   // No more chars to parse
                        {
                            return;
                        }
                    }

                    // A hex literal needs at least two characters, so a lone "0" at the end of the
                    // text is read as decimal.
                    if (expr.Length >= 2)
                    {
                        if ((expr[0] == '0') && ((expr[1] == 'x') || (expr[1] == 'X')))
                        {
                            expr = result.consume(2, ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_TOKEN_MATCH);
                            if (expr == null)
                            {
                                return;
                            }
                            result.setFoundFlags(FoundFlags.FOUND_NUMBER);
                            expr = result.consume(parseHexInt(expr), ParseFlags.ALLOW_COMMA | ParseFlags.ALLOW_CLOSE_PAREN | ParseFlags.ALLOW_INFIXOP |
                                                 ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE);
                            return;
                        }
                    }

                    bool validSoFar = true;
                    int intLen = parseInt(expr);
                    int fracLen = 0;
                    bool didPeriod = false;

                    // After the integer part, more digits, a period, an operator or a separator
                    // may follow; the number is recorded as found already here.
                    if (intLen > 0)
                    {
                        ParseFlags flags = ParseFlags.ALLOW_COMMA | ParseFlags.ALLOW_CLOSE_PAREN | ParseFlags.ALLOW_INFIXOP |
                                                 ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE;
                        // consume as an int (with or without more numbers)
                        result.setFoundFlags(FoundFlags.FOUND_NUMBER);
                        expr = result.consume(intLen, flags);
                        if (expr == null)
                        {
                            return;
                        }
                    }

                    // could have a float (or just a period if the only case we are interested in)
                    if (result.AllowPeriod && (expr[0] == '.'))
                    {
                        didPeriod = true;
                        ParseFlags flags;
                        // A period after digits ends a valid number; a leading period as in ".5"
                        // needs digits before the token is complete, so only digits are allowed.
                        if (intLen > 0)
                        {
                            flags = ParseFlags.ALLOW_COMMA | ParseFlags.ALLOW_CLOSE_PAREN | ParseFlags.ALLOW_INFIXOP |
                                                 ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE;
                        }
                        else
                        {
                            flags = ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_TOKEN_MATCH;
                        }
                        expr = result.consume(1, flags);
                        if (expr == null)
                        {
                            return;
                        }
                    }

                    // Digits after a period or continuing an integer are read as the fraction;
                    // each part is found through parseInt, which counts ASCII digits only.
                    if (result.AllowDigit)
                    {
                        fracLen = parseInt(expr);
                        if (fracLen > 0)
                        {
                            ParseFlags flags = ParseFlags.ALLOW_COMMA | ParseFlags.ALLOW_CLOSE_PAREN | ParseFlags.ALLOW_INFIXOP |
                                                 ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE;
                            result.setFoundFlags(FoundFlags.FOUND_NUMBER);
                            expr = result.consume(fracLen, flags);
                            if (expr == null)
                            {
                                return;
                            }
                        }
                    }
                    // With no integer or fraction digits, as for "-" or "." alone, no exponent is
                    // looked for.
                    if (intLen == 0 && fracLen == 0)
                    {
                        validSoFar = false;
                    }
                    if (validSoFar && result.hasAdvanced())
                    {
                        if ((expr[0] == 'E') || (expr[0] == 'e'))
                        {
                            expr = result.consume(1, ParseFlags.ALLOW_UNARYOP | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_TOKEN_MATCH);
                            if (expr == null)
                            {
                                return;
                            }
                            bool isMinus = false;
                            if ((expr[0] == '+') || (expr[0] == '-'))
                            {
                                isMinus = expr[0] == '-';
                                expr = result.consume(1, ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_TOKEN_MATCH);
                                if (expr == null)
                                {
                                    return;
                                }
                            }
                            int expLen = parseInt(expr);
                            // The exponent keeps at most 3 digits after a period with a positive
                            // exponent and 2 otherwise: "1.5e308" keeps all three digits, while in
                            // "1e308" only "30" is consumed and further digits are disallowed.
                            int maxLen = ((didPeriod && !isMinus) ? 3 : 2);
                            ParseFlags flags = ParseFlags.ALLOW_COMMA | ParseFlags.ALLOW_CLOSE_PAREN | ParseFlags.ALLOW_INFIXOP |
                                                 ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE;
                            // At the limit further digits are removed from the flags, so the next
                            // character must be an operator or separator.
                            if (expLen >= maxLen)
                            {
                                expLen = maxLen;
                                flags &= ~ParseFlags.ALLOW_DIGIT;
                            }
                            expr = result.consume(expLen, flags);
                        }
                    }
                }
            }

            /// <summary>
            /// Counts leading hex digits after upper-casing, so "1fZ" gives 2.
            /// </summary>
            internal int parseHexInt(string expr)
            {
                expr = expr.ToUpper(CultureInfo.InvariantCulture);
                int endPos = expr.Length;
                for (int i = 0; i < expr.Length; i++)
                {
                    char ch = expr[i];
                    if ((!(char.IsDigit(ch))) && (ch < 'A' || ch > 'F'))
                    {
                        endPos = i;
                        break;
                    }
                }
                return (endPos);
            }
        }

        /// <summary>
        /// Reads a binary operator and then expects an operand; two-character operators are checked
        /// first so "&lt;=" is not read as '&lt;' followed by '='.
        /// </summary>
        internal class SolmetorInFixToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return (1);
            }
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowInFix)
                {
                    string expr = result.RemainingExpression;
                    // Shorter text falls through to the single-character check, so "<" at the end
                    // is still read as an operator.
                    if (expr.Length >= 2)
                    {
                        if (expr.StartsWith("==") ||
                                expr.StartsWith("<>") ||
                                expr.StartsWith(">=") ||
                                expr.StartsWith("<=") ||
                                expr.StartsWith("!=") ||
                                expr.StartsWith("&&") ||
                                expr.StartsWith("||"))
                        {
                            result.setFoundFlags(FoundFlags.FOUND_OPERATOR);
                            expr = result.consume(2, ParseFlags.ALLOW_OPEN_PAREN | ParseFlags.ALLOW_UNARYOP | ParseFlags.ALLOW_NUMBER | ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_FUNC
                                                 | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL
                                                 | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE);
                            return;
                        }
                    }

                    // '!' alone is not an infix operator here; it is taken as a unary sign by the
                    // unary token.
                    char ch = expr[0];
                    switch (ch)
                    {
                        case '=':
                        case '+':
                        case '-':
                        case '*':
                        case '/':
                        case '%':
                        case '<':
                        case '>':
                            result.setFoundFlags(FoundFlags.FOUND_OPERATOR);
                            expr = result.consume(1, ParseFlags.ALLOW_OPEN_PAREN | ParseFlags.ALLOW_UNARYOP | ParseFlags.ALLOW_NUMBER | ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_FUNC
                                                 | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_PERIOD | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL
                                                 | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads an optional sheet prefix, a cell reference with optional '$' parts or a null-cell
        /// 0, and when ranges are allowed a ':' with a second cell; the start and end cells decide
        /// the token's weight.
        /// </summary>
        internal class SolmetorCellToken : SolmetorToken
        {
            private int m_StartRow;
            private int m_StartCol;
            private int m_EndRow;
            private int m_EndCol;

            /// <summary>
            /// Counts the cells the reference covers: "A1:C2" gives 3 columns by 2 rows, a weight
            /// of 6, and a single cell gives 1.
            /// </summary>
            internal override int getExprStack()
            {
                int cols = Math.Abs(m_EndCol - m_StartCol) + 1;
                int rows = Math.Abs(m_EndRow - m_StartRow) + 1;
                return (cols * rows);
            }

            /// <summary>
            /// The sheet prefix is read first so the returned sheet applies to both ends of a
            /// range.
            /// </summary>
            internal override void parse(SolmetorParse result)
            {
                SolmetorSheetDefinition sheet = parseSheetRef(result);
                parseCell(result, 0, sheet);
                // The second cell is parsed with ALLOW_TOKEN_MATCH as its match flag, so parseCell
                // widens the reference already added rather than adding a new one.
                if (result.AllowCellRange)
                {
                    string expr = result.RemainingExpression;
                    if (expr.Length > 0)
                    {
                        if (expr[0] == ':')
                        {
                            expr = result.consume(1, ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL | ParseFlags.ALLOW_TOKEN_MATCH);
                            if (expr == null)
                            {
                                return;
                            }
                            parseCell(result, ParseFlags.ALLOW_TOKEN_MATCH, sheet);
                        }
                    }
                }
            }

            /// <summary>
            /// When the context has sheet names, takes a matching name and a '!' from the start of
            /// the text; a name without '!', or no name, gives Undefined, which later resolves to
            /// the current sheet.
            /// </summary>
            internal SolmetorSheetDefinition parseSheetRef(SolmetorParse result)
            {
                SolmetorSheetContext context = result.m_SheetContext;
                SolmetorSheetDefinition sheet = context.CurrentSheet;
                // With no sheet names nothing is consumed and the current sheet is returned.
                if (context.SheetNames.Length > 0)
                {
                    ParseFlags rangeFlag = result.AllowCellRange ? ParseFlags.ALLOW_CELL_RANGE : 0;
                    string expr = result.RemainingExpression;
                    for (int i = 0; i < context.SheetNames.Length; i++)
                    {
                        // Names are compared case-insensitively as prefixes, and the first match
                        // in list order is used.
                        if (expr.StartsWith(context.SheetNames[i], StringComparison.InvariantCultureIgnoreCase))
                        {
                            sheet = context.GetSheetFor(i);
                            expr = result.consume(sheet.Name.Length, ParseFlags.ALLOW_BANG | rangeFlag | ParseFlags.ALLOW_TOKEN_MATCH);
                            break;
                        }
                    }
                    // The character after the name, or the first character when no name matched,
                    // decides whether a sheet prefix is present.
                    if (expr != null)
                    {
                        char ch = expr[0];
                        if (ch == '!')
                        {
                            expr = result.consume(1, ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_CELL_ABS | ParseFlags.ALLOW_CELL_COL | ParseFlags.ALLOW_TOKEN_MATCH | rangeFlag);
                        }
                        else
                        {
                            // Still possilbe named cell on sheet
                            sheet = SolmetorSheetDefinition.Undefined;
                        }
                    }
                }
                return (sheet);
            }

            /// <summary>
            /// Reads one cell at the current position; match is 0 for the first cell and
            /// ALLOW_TOKEN_MATCH for the end of a range, which picks between adding a reference and
            /// widening the last one.
            /// </summary>
            internal void parseCell(SolmetorParse result, ParseFlags match, SolmetorSheetDefinition sheet)
            {
                SolmetorSheetContext context = result.m_SheetContext;
                if (result.AllowCellRef)
                {
                    ParseFlags firstFlag = match;
                    ParseFlags rangeFlag = result.AllowCellRange ? ParseFlags.ALLOW_CELL_RANGE : 0;
                    string expr = result.RemainingExpression;
                    if (expr.Length > 0)
                    {
                        char ch = expr[0];
                        // A lone 0 in an argument that accepts a null cell is a complete reference
                        // to no cell, followed only by a separator or closing parenthesis.
                        if (result.AllowNullCell && (ch == '0'))
                        {
                            result.setFoundFlags(FoundFlags.FOUND_CELL);
                            expr = result.consume(1, ParseFlags.ALLOW_COMMA | ParseFlags.ALLOW_CLOSE_PAREN | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE);
                            return;
                        }
                        bool firstCellAbsCol = false;
                        bool firstCellAbsRow = false;
                        // A '$' before the column marks an absolute column; with match of 0 the
                        // consume lacks ALLOW_TOKEN_MATCH, so "$" alone is only a partial advance.
                        if (result.AllowCellAbs && ch == '$')
                        {
                            firstCellAbsCol = true;
                            expr = result.consume(1, ParseFlags.ALLOW_CELL_COL | firstFlag | rangeFlag);
                            if (expr == null)
                            {
                                return;
                            }
                            ch = expr[0];
                        }
                        if (isAlpha(ch))
                        {
                            // The whole run of letters, digits, '_' and '.' is kept in case it is
                            // a sheet name rather than a column.
                            string sheetName = parseSheetName(expr);
                            int j = result.TotalColumns;
                            int len;
                            // columns are like A .. Z, AA .. ZZ, AAA .. ZZZ
                            // so just divide the number of rows by 26 and we have the max len of a column reference.
                            len = (j * 2 - 1) / 26;
                            // With 26 columns len is (52 - 1) / 26 = 1, so one letter is read;
                            // with 52 columns it is (104 - 1) / 26 = 3.
                            string firstCol = expr.Substring(0, Math.Min(len, expr.Length));
                            bool colHasAbs;
                            int colLen;
                            // The column index and the number of characters it used come back
                            // through the out parameters; the parser consumes colLen characters.
                            int col = TelvarenTableLocation.ColumnFromString(firstCol, 0, out colHasAbs, out colLen);

                            expr = result.consume(colLen, ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_CELL_ABS | match);

                            // Stops when the column was the last character before the cursor, or
                            // its index is not in 0 to TotalColumns - 1, leaving only the partial
                            // advance made so far.
                            if (expr == null || col < 0 || col >= j)
                            {
                                return;
                            }

                            ch = expr[0];
                            // A '$' between column and row marks an absolute row.
                            if (ch == '$')
                            {
                                firstCellAbsRow = true;
                                expr = result.consume(1, ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_TOKEN_MATCH);
                                if (expr == null)
                                {
                                    return;
                                }
                            }
                            else if (context.SheetNames.Length != 0 && match == 0 && sheet == SolmetorSheetDefinition.Undefined 
                                     && isAlpha(ch) && !String.IsNullOrEmpty(sheetName) && sheetName.Length > colLen)
                            {
                                // Checking for sheet name possiblity AA + Sheet2
                                foreach (string name in context.SheetNames)
                                {
                                    if (name.StartsWith(sheetName, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // A run longer than the column that starts some sheet name
                                        // is consumed as a partial sheet name with text allowed,
                                        // and no cell is recorded.
                                        expr = result.consume(sheetName.Length - colLen, ParseFlags.ALLOW_CELL | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_TEXT | rangeFlag);
                                        return;
                                    }
                                }
                                return;
                            }
                            // At most three row digits are read, and the row must fall below
                            // TotalRows; with TotalRows of 400, "A450" is cut to row 45 with no
                            // more digits allowed.
                            int firstRowLen = parseInt(expr);
                            if (firstRowLen > 0)
                            {
                                ParseFlags flags = ParseFlags.ALLOW_COMMA | ParseFlags.ALLOW_CLOSE_PAREN | ParseFlags.ALLOW_INFIXOP
                                                 | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE | rangeFlag;
                                firstRowLen = Math.Min(firstRowLen, 3);
                                string firstRow = expr.Substring(0, firstRowLen);
                                int row = int.Parse(firstRow, CultureInfo.InvariantCulture);

                                if (row >= result.TotalRows)
                                {
                                    firstRowLen--;
                                    row /= 10;
                                    flags &= ~ParseFlags.ALLOW_DIGIT;
                                }
                                // Another digit is also refused when it would push the row to
                                // TotalRows or more; with 400 rows, row 45 allows no third digit,
                                // while row 12 still does.
                                if (row * 10 >= result.TotalRows)
                                {
                                    flags &= ~ParseFlags.ALLOW_DIGIT;
                                }

                                result.setFoundFlags(FoundFlags.FOUND_CELL);

                                // A reference without a sheet prefix belongs to the current sheet.
                                if (sheet == SolmetorSheetDefinition.Undefined)
                                {
                                    sheet = context.CurrentSheet;
                                }
                                // The end of a range updates the stored end cell and widens the
                                // last reference; the first cell resets both ends to itself and
                                // adds a new reference.
                                if (firstFlag != 0)
                                {
                                    m_EndCol = col;
                                    m_EndRow = row;
                                    result.UpdateCellReference(row, col, result.CurrentPosition + firstRowLen, firstCellAbsRow, firstCellAbsCol, sheet);
                                }
                                else
                                {
                                    m_StartCol = col;
                                    m_StartRow = row;
                                    m_EndCol = col;
                                    m_EndRow = row;
                                    // The reference text starts at the end of the last complete
                                    // token, so leading spaces or a sheet prefix can fall inside
                                    // its span.
                                    result.AddCellReference(row, col, (rangeFlag != 0), result.m_LastTokenPos, result.CurrentPosition + firstRowLen, firstCellAbsRow, firstCellAbsCol, sheet);
                                }
                                expr = result.consume(firstRowLen, flags);
                            }
                        }
                    }
                }
                return;
            }

            /// <summary>
            /// Returns up to three leading letters as a column string.
            /// </summary>
            private string parseColumn(string expr)
            {
                string column = string.Empty;
                int j = 0;
                for (int k = Math.Min(3, expr.Length); j < k && Char.IsLetter(expr[j]); j++)
                {
                }

                column = expr.Substring(0, j);
                return column;
            }
            /// <summary>
            /// Returns the leading run of letters, digits, '_' and '.', the characters a sheet name
            /// is matched on.
            /// </summary>
            private string parseSheetName(string expr)
            {
                string sheetName = string.Empty;
                int j = 0;
                for (int k = expr.Length; j < k && 
                                          (Char.IsLetterOrDigit(expr[j]) || expr[j] == '_' || expr[j] == '.'); j++)
                {
                }
                sheetName = expr.Substring(0, j);
                return sheetName;
            }
        }

        /// <summary>
        /// Reads a function name; a valid name with arguments requires a following '(', which opens
        /// a call level with the first argument's flags, while an unknown partial name is kept as a
        /// partial advance.
        /// </summary>
        internal class SolmetorFuncToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return (1);
            }
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowAnyFunction)
                {
                    string parsed = result.RemainingExpression;
                    int pos = result.CurrentPosition;

                    // Identifier characters include '!', so a name such as a sheet-qualified one
                    // is looked up as a whole.
                    int len = ParseIdentifier(parsed);
                    if (len > 0)
                    {
                        string fnName = parsed.Substring(0, len);
                        // Lookup uses the first table entry for the name; entries with other
                        // parameter counts are reached later through the argument rules.
                        SolmetorFunction fd = result.FindFunction(fnName);
                        if (fd != null)
                        {
                            bool isValid = SolmetorFunctionTable.IsValidFunction(fd, result);
                            if (isValid)
                            {
                                ParseFlags flags;
                                // A function with no arguments is complete by its name alone, so
                                // an operator or separator may follow without parentheses.
                                if (fd.NumberOfArgs == 0)
                                {
                                    flags = ParseFlags.ALLOW_COMMA | ParseFlags.ALLOW_OPEN_PAREN | ParseFlags.ALLOW_CLOSE_PAREN | ParseFlags.ALLOW_INFIXOP | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE;
                                }
                                else
                                {
                                    // A function with arguments keeps the current flags plus '('
                                    // but drops end-of-token, so the name alone is never a
                                    // finished expression.
                                    flags = (result.AllowedFlags | ParseFlags.ALLOW_OPEN_PAREN | ParseFlags.ALLOW_TOKEN_MATCH) & ~ParseFlags.ALLOW_TOKEN_COMPLETE;
                                }
                                parsed = result.consume(fnName.Length, flags);
                                if (parsed == null)
                                {
                                    return;
                                }
                                char ch = parsed[0];
                                // Only with a '(' right after the name does the call open; a space
                                // between them leaves the name consumed and the call not opened.
                                if (ch == '(')
                                {
                                    FoundFlags found = FoundFlags.FOUND_FUNCTION;
                                    if (!fd.StringFunction && fd.Structure && fd.PropertySheetEdit)
                                    {
                                        found |= FoundFlags.FOUND_STRUCTURE;
                                    }
                                    result.setFoundFlags(found);
                                    result.addLevel(fd);
                                    parsed = result.consume(1, result.getArgAllowed() | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE);
                                    // Both positions are stored on the new level: the function
                                    // position is where the name began and the argument position
                                    // is just past the '('.
                                    result.setFunctionPos(pos);
                                    result.setArgPos(result.CurrentPosition);
                                }
                            }
                        }
                        else
                        {
                            // An unknown name that is a prefix of some function is consumed
                            // without ALLOW_TOKEN_MATCH, so it stays a partial candidate that only
                            // allows more function name characters.
                            int matchLen = result.getFunctionMatch(parsed);
                            if (matchLen > 0)
                            {
                                parsed = result.consume(matchLen, ParseFlags.ALLOW_FUNC | ParseFlags.ALLOW_STRUCT | ParseFlags.ALLOW_STRFUNC);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads a symbolic tag name when a tag collection exists and a cell reference is allowed;
        /// an exact name adds a reference to the tag's cell, and a prefix of a name is kept as a
        /// partial advance.
        /// </summary>
        internal class SolmetorSymbolicTagToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return (1);
            }
            internal override void parse(SolmetorParse result)
            {
                // Without a tag collection the token does nothing, which is the case for parses
                // started by GetExprType.
                if ((result.m_TagCollection != null) && (result.AllowCellRef))
                {
                    string parsed = result.RemainingExpression;
                    int pos = result.CurrentPosition;
                    int len = parseTag(parsed);
                    if (len > 0)
                    {
                        bool matches = false;
                        string tagName = parsed.Substring(0, len);
                        foreach (SolmetorSymbolicTag tag in result.m_TagCollection)
                        {
                            // Names are compared case-sensitively; a match records an absolute
                            // reference to the tag's cell on the tag's own sheet, with no range
                            // allowed.
                            if (tag.Name.Equals(tagName))
                            {
                                matches = true;
                                result.AddCellReference(tag.Location.Row, tag.Location.Column, false,
                                                        result.m_LastTokenPos, result.CurrentPosition + len, 
                                                        true, true, tag.Location.Sheet);
                                ParseFlags flags = ParseFlags.ALLOW_COMMA | ParseFlags.ALLOW_CLOSE_PAREN | ParseFlags.ALLOW_INFIXOP
                                                 | ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_TEXT | ParseFlags.ALLOW_TOKEN_MATCH | ParseFlags.ALLOW_TOKEN_COMPLETE;
                                parsed = result.consume(len, flags);
                                if (parsed == null)
                                {
                                    return;
                                }
                            }
                        }
                        // Only when no tag matched exactly is a prefix checked, and consume then
                        // allows only digits and text, so the name can still be completed.
                        if (!matches)
                        {
                            foreach (SolmetorSymbolicTag tag in result.m_TagCollection)
                            {
                                if (tag.Name.StartsWith(tagName))
                                {
                                    ParseFlags flags = ParseFlags.ALLOW_DIGIT | ParseFlags.ALLOW_TEXT;
                                    parsed = result.consume(len, flags);
                                    if (parsed == null)
                                    {
                                        return;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Length of the leading run of letters, digits, '_' and '.', the characters a tag name
            /// may contain.
            /// </summary>
            private int parseTag(string expr)
            {
                int endPos = expr.Length;
                for (int i = 0; i < expr.Length; i++)
                {
                    char ch = expr[i];
                    if ((!char.IsLetterOrDigit(ch)) && (ch != '_' && ch != '.'))
                    {
                        endPos = i;
                        break;
                    }
                }
                return (endPos);
            }
        }
        #endregion
    }
}
