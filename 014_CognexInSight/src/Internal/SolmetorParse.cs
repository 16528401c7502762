/*
 * Checks a formula typed up to a cursor and reports which kinds of token may come next. A fixed
 * list of token recognizers is tried at the current position. Each recognizer that matches calls
 * consume, which moves the position and replaces the allow-flag mask. A round keeps the first
 * complete match, or else falls back to the partial match that got furthest. A stack of
 * SolmetorFuncStack levels tracks nested functions and parentheses, so argument descriptors can
 * narrow the mask. Parse runs the scan once to the cursor and once to the end, then merges the two
 * into cursor hints, cell reference ranges, an OK verdict and an expression type.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Data;
using Cognex.InSight;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Class that parses a formula.
    /// </summary>
    [ComVisible(false)]
    public sealed class SolmetorParse
    {
        #region Private static members

        // flags for the tokens allowed next.
        //
        private const int ALLOW_SINGLE_QUOTE = 0x00000001;
        /// <summary>
        /// Each ALLOW_ value is one distinct bit, so m_AllowFlags works as a set. Recognizers test
        /// membership with &amp;, consume replaces the whole set, and callers remove entries with
        /// &amp; ~.
        /// </summary>
        private const int ALLOW_DOUBLE_QUOTE = 0x00000002;
        private const int ALLOW_COMMA = 0x00000004;
        private const int ALLOW_OPEN_PAREN = 0x00000008;
        private const int ALLOW_CLOSE_PAREN = 0x00000010;
        private const int ALLOW_UNARYOP = 0x00000020;
        private const int ALLOW_INFIXOP = 0x00000040;
        private const int ALLOW_NUMBER = 0x00000080;
        private const int ALLOW_CELL = 0x00000100;
        private const int ALLOW_FUNC = 0x00000200;
        private const int ALLOW_CELL_POS = 0x00010000;
        private const int ALLOW_NULL_CELL = 0x00020000;
        private const int ALLOW_STRUCT = 0x00040000;
        private const int ALLOW_STRFUNC = 0x00080000;
        private const int ALLOW_DIGIT = 0x00100000;
        private const int ALLOW_PERIOD = 0x00200000;
        private const int ALLOW_CELL_ABS = 0x00400000;
        private const int ALLOW_CELL_COL = 0x00800000;
        private const int ALLOW_CELL_RANGE = 0x01000000;
        private const int ALLOW_TEXT = 0x02000000;
        /// <summary>
        /// ALLOW_TOKEN_MATCH names no token kind. _parse reads it after a recognizer runs to decide
        /// whether that recognizer produced a usable match and can end the round.
        /// </summary>
        private const int ALLOW_TOKEN_MATCH = 0x04000000;
        /// <summary>
        /// ALLOW_TOKEN_COMPLETE marks the consumed text as a finished token. consume moves
        /// m_LastTokenPos only when it is set, and _parse starts another round only while it is
        /// present.
        /// </summary>
        private const int ALLOW_TOKEN_COMPLETE = 0x08000000;
        /// <summary>
        /// No recognizer passes ALLOW_OK to consume; Parse adds it afterwards when the whole
        /// expression is accepted.
        /// </summary>
        private const int ALLOW_OK = 0x10000000;
        private const int ALLOW_SHEET_FUNC = 0x20000000;
        private const int ALLOW_PROP_FUNC = 0x40000000;

        // flags for the kinds of tokens found.
        //
        private const int FOUND_LABEL = 0x01;
        private const int FOUND_NUMBER = 0x02;
        private const int FOUND_STRING = 0x04;
        private const int FOUND_CELL = 0x08;
        private const int FOUND_FUNCTION = 0x10;
        private const int FOUND_STRUCTURE = 0x20;
        /// <summary>
        /// Added by setFoundFlags whenever a token is recorded inside a bare parenthesis level, so
        /// a parenthesised number is no longer classed as a constant.
        /// </summary>
        private const int FOUND_PAREN = 0x40;
        private const int FOUND_OPERATOR = 0x80;

        /// <summary>
        /// Indexed by column number in findArg and searched in parseReference, so those two helpers
        /// handle single-letter columns only.
        /// </summary>
        private const string s_UpperCase = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        // static tokens used for parsing.
        //
        private static readonly int ALLOW_CELL_REF = (ALLOW_CELL | ALLOW_CELL_ABS | ALLOW_CELL_COL);
        private static readonly int ALLOW_INT_CONSTANT = (ALLOW_NUMBER | ALLOW_DIGIT | ALLOW_PERIOD);
        private static readonly int ALLOW_FLOAT_CONSTANT = (ALLOW_NUMBER | ALLOW_DIGIT | ALLOW_PERIOD);
        /// <summary>
        /// The set allowed wherever a value may begin: an opening parenthesis, a sign, a number, a
        /// cell reference or a function name.
        /// </summary>
        private static readonly int ALLOW_OPERAND = (ALLOW_OPEN_PAREN | ALLOW_UNARYOP | ALLOW_INT_CONSTANT | ALLOW_FLOAT_CONSTANT
            | ALLOW_CELL_REF | ALLOW_FUNC);
        /// <summary>
        /// Starting mask for an ordinary cell, adding labels, structures and string functions to
        /// ALLOW_OPERAND. ALLOW_DOUBLE_QUOTE is not included, so a string literal is accepted only
        /// where an argument descriptor adds it.
        /// </summary>
        private static readonly int ALLOW_ALL = (ALLOW_SINGLE_QUOTE | ALLOW_OPERAND | ALLOW_STRUCT | ALLOW_STRFUNC);

        /// <summary>
        /// getBest takes these bits from the state saved before the round and every other bit from
        /// the furthest partial match. A partial match therefore neither adds nor removes the
        /// option to start a cell, function or structure token.
        /// </summary>
        private static readonly int ALLOW_TOKEN_MASK = (ALLOW_CELL | ALLOW_FUNC | ALLOW_CELL_POS | ALLOW_NULL_CELL
            | ALLOW_STRUCT | ALLOW_STRFUNC);

        /// <summary>
        /// The constructor limits a formula at this location to structure and function tokens.
        /// </summary>
        private static readonly SolmetorCellLocation sA0 = new SolmetorCellLocation(0, 0);

        /// <summary>
        /// The recognizers held in static fields have no instance fields of their own. InitBlock
        /// creates each once, and every parse shares them.
        /// </summary>
        private static SolmetorLabelToken s_Label = null;
        private static SolmetorUnaryToken s_Unary = null;
        private static SolmetorNumberToken s_Number = null;
        private static SolmetorInFixToken s_InFix = null;
        /// <summary>
        /// The cell recognizer is per instance because it stores the corners of the last reference
        /// it read, and its getExprStack uses them.
        /// </summary>
        private SolmetorCellToken m_Cell = null;
        private static SolmetorOpenParenToken s_OpenParen = null;
        private static SolmetorCloseParenToken s_CloseParen = null;
        private static SolmetorCommaToken s_Comma = null;
        private static SolmetorFuncToken s_Func = null;
        private static SolmetorStringToken s_String = null;

        private static SolmetorSymbolicTagToken s_SymbolicTag = null;

        #endregion

        #region Common Operator/Value Base Classes

        /// <summary>
        /// Base of every recognizer. parse inspects the remaining text and calls consume on a
        /// match. getExprStack is the cost _parse adds to the expression stack when the recognizer
        /// wins a round.
        /// </summary>
        internal abstract class SolmetorToken
        {
            protected SolmetorToken()
            {
            }

            internal abstract int getExprStack();
            internal abstract void parse(SolmetorParse result);
        }

        internal class SolmetorUnaryToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return 1;
            }

            /// <summary>
            /// Consumes only a leading '+', '-' or '!'. The next mask allows an operand but drops
            /// ALLOW_UNARYOP, so this recognizer cannot match again straight after itself. No
            /// FOUND_ flag is recorded for the sign.
            /// </summary>
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowUnary)
                {
                    string expr = result.RemainingExpression;
                    switch (expr[0])
                    {
                        case '+':
                        case '-':
                        case '!':
                            expr = result.consume(1, (ALLOW_OPERAND | ALLOW_TOKEN_MATCH | ALLOW_TOKEN_COMPLETE) & ~ALLOW_UNARYOP);
                            break;
                    }
                }
            }
        }

        internal class SolmetorLabelToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return 1;
            }

            /// <summary>
            /// A label begins with a single quote and swallows all remaining text up to the cursor,
            /// so nothing after it is tokenized. ALLOW_TEXT in the new mask records that free text
            /// follows. Single quotes are allowed only through ALLOW_ALL, that is, at the start of
            /// an ordinary cell.
            /// </summary>
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowSingleQuote)
                {
                    string expr = result.RemainingExpression;
                    char ch = expr[0];
                    if (ch == '\'')
                    {
                        result.setFoundFlags(FOUND_LABEL);
                        expr = result.consume(expr.Length, ALLOW_TEXT | ALLOW_TOKEN_MATCH | ALLOW_TOKEN_COMPLETE);
                    }
                }
            }
        }

        internal class SolmetorStringToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return 1;
            }

            /// <summary>
            /// Reads from the opening double quote to the next double quote. There is no escape
            /// syntax here, so the first following '"' always closes the string.
            /// </summary>
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowDoubleQuote)
                {
                    string expr = result.RemainingExpression;
                    char ch = expr[0];

                    if (ch == '\"')
                    {
                        // record the start of the string.
                        result.setStringPos(result.CurrentPosition);
                        // Consuming the opening quote alone leaves out ALLOW_TOKEN_COMPLETE. If
                        // the quote is the last character before the cursor, consume returns null
                        // and the string stays open.
                        expr = result.consume(1, ALLOW_TEXT | ALLOW_TOKEN_MATCH);
                        if (expr == null)
                        {
                            return;
                        }
                        int len = expr.Length;
                        int i = 0;
                        int newAllow = (ALLOW_COMMA | ALLOW_CLOSE_PAREN | ALLOW_INFIXOP | ALLOW_TOKEN_MATCH);

                        // i counts the characters after the opening quote, including the closing
                        // one. For '"ab",1', the remaining text is 'ab",1', the loop stops with i
                        // = 3, and three characters are consumed.
                        while (true)
                        {
                            ch = expr[i];
                            if (ch == '\"')
                            {
                                // closing quote found.
                                result.setStringPos(-1);
                                newAllow |= ALLOW_TOKEN_COMPLETE;
                                i += 1;
                                break;
                            }
                            i += 1;
                            if (i >= len)
                            {
                                break;
                            }
                        }

                        // An unclosed string consumes everything up to the cursor and keeps
                        // ALLOW_TEXT without ALLOW_TOKEN_COMPLETE, which ends the _parse rounds
                        // with the string still open. FOUND_STRING is recorded only for a closed
                        // string.
                        if (0 == (newAllow & ALLOW_TOKEN_COMPLETE))
                        {
                            newAllow |= ALLOW_TEXT;
                        }
                        else
                        {
                            result.setFoundFlags(FOUND_STRING);
                        }
                        expr = result.consume(i, newAllow);
                    }
                }
            }
        }

        internal class SolmetorCommaToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return 0;
            }

            /// <summary>
            /// The argument index moves forward before consume, so the next mask comes from
            /// getArgAllowed for the new argument. Commas only get through inside a real function,
            /// because consume strips ALLOW_COMMA at the top level and in bare parentheses.
            /// </summary>
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowComma)
                {
                    string expr = result.RemainingExpression;
                    char ch = expr[0];

                    if (ch == ',')
                    {
                        result.nextArg();
                        expr = result.consume(1, result.getArgAllowed() | ALLOW_TOKEN_MATCH | ALLOW_TOKEN_COMPLETE);
                    }
                }
            }
        }

        internal class SolmetorOpenParenToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return 0;
            }

            /// <summary>
            /// Pushes a level whose descriptor is null, which consume treats as plain grouping: ','
            /// is stripped and ')' is kept. The argument position is recorded after consume, so it
            /// points just past '('.
            /// </summary>
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowOpenParen)
                {
                    string expr = result.RemainingExpression;
                    char ch = expr[0];

                    if (ch == '(')
                    {
                        result.addLevel(null);
                        expr = result.consume(1, ALLOW_OPERAND | ALLOW_TOKEN_MATCH | ALLOW_TOKEN_COMPLETE);
                        result.setArgPos(result.CurrentPosition);
                    }
                }
            }
        }

        internal class SolmetorCloseParenToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return 0;
            }

            /// <summary>
            /// removeLevel pops before consume, so the next mask is filtered against the enclosing
            /// level's function and argument rather than the one just closed. Closing a structure
            /// function also sets m_DisallowFlags for the rest of the parse.
            /// </summary>
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowCloseParen)
                {
                    string expr = result.RemainingExpression;
                    char ch = expr[0];

                    if (ch == ')')
                    {
                        result.removeLevel();
                        expr = result.consume(1, ALLOW_INFIXOP | ALLOW_CLOSE_PAREN | ALLOW_COMMA
                            | ALLOW_TOKEN_COMPLETE | ALLOW_TOKEN_MATCH);
                    }
                }
            }
        }

        internal class SolmetorNumberToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return 1;
            }

            /// <summary>
            /// Reads decimal, hex and exponent forms in stages that each call consume, so a partly
            /// typed number still moves the position. Each stage sets its own next mask, and the
            /// last consume decides whether the number counts as matched and complete.
            /// </summary>
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowNumber)
                {
                    string expr = result.RemainingExpression;
                    if (expr[0] == '-')
                    {
                        // The sign is consumed with the mask left unchanged, so only the digits
                        // that follow decide the next mask.
                        expr = result.consume(1, result.m_AllowFlags);
                        if (expr == null)
                        {
                            return;
                        }
                    }
                    // A '0x' or '0X' prefix switches to hex. The prefix alone allows only digits,
                    // and parseHexInt measures the run of hex characters that follows.
                    if ((expr.Length >= 2) && (expr[0] == '0'))
                    {
                        if ((expr[1] == 'x') || (expr[1] == 'X'))
                        {
                            expr = result.consume(2, (ALLOW_DIGIT | ALLOW_TOKEN_MATCH));
                            if (expr == null)
                            {
                                return;
                            }
                            result.setFoundFlags(FOUND_NUMBER);
                            // For '0x1F,2', the text after the prefix is '1F,2'; parseHexInt
                            // returns 2, and those two characters are consumed with a completing
                            // mask. A prefix with no hex digits gives 0, and consume then leaves
                            // the prefix-only mask in place.
                            int count = parseHexInt(expr);
                            expr = result.consume(count, ALLOW_COMMA | ALLOW_CLOSE_PAREN | ALLOW_INFIXOP | ALLOW_DIGIT
                                | ALLOW_TOKEN_MATCH | ALLOW_TOKEN_COMPLETE);
                            return;
                        }
                    }

                    // doubleValExp stays true only while the integer and fraction parts stay under
                    // their caps. Once a cap is reached, or no digits were read, the exponent is
                    // not examined.
                    bool doubleValExp = true;
                    int intDigits = parseInt(expr);
                    int decDigits = 0;
                    bool decimalFound = false;
                    if (intDigits > 0)
                    {
                        int allow = ALLOW_COMMA | ALLOW_CLOSE_PAREN | ALLOW_INFIXOP | ALLOW_DIGIT | ALLOW_PERIOD
                            | ALLOW_TOKEN_MATCH | ALLOW_TOKEN_COMPLETE;

                        // At most 7 integer digits are consumed. Reaching the cap also drops
                        // ALLOW_DIGIT and ALLOW_PERIOD, so for '123456789' seven digits are taken
                        // and the trailing '89' cannot continue the number.
                        if (intDigits >= 7)
                        {
                            intDigits = 7;
                            allow &= ~(ALLOW_DIGIT | ALLOW_PERIOD);
                            doubleValExp = false;
                        }
                        result.setFoundFlags(FOUND_NUMBER);
                        expr = result.consume(intDigits, allow);
                        if (expr == null)
                        {
                            return;
                        }
                    }

                    // A period is accepted only if the mask allows one. With no integer part, as
                    // in '.5', the period allows only digits and does not complete a token. After
                    // '12', the period completes one, so '12.' is a finished number.
                    if (result.AllowPeriod && expr[0] == '.')
                    {
                        decimalFound = true;
                        int allow;
                        if (0 != intDigits) allow = ALLOW_COMMA | ALLOW_CLOSE_PAREN | ALLOW_INFIXOP | ALLOW_DIGIT
                            | ALLOW_TOKEN_MATCH | ALLOW_TOKEN_COMPLETE;
                        else allow = (ALLOW_DIGIT | ALLOW_TOKEN_MATCH);
                        expr = result.consume(1, allow);
                        if (expr == null)
                        {
                            return;
                        }
                    }
                    // Fraction digits are read only while ALLOW_DIGIT is still set; it is clear
                    // after a capped integer part or a hex number.
                    if (result.AllowDigit)
                    {
                        decDigits = parseInt(expr);
                        if (decDigits > 0)
                        {
                            int allow = ALLOW_COMMA | ALLOW_CLOSE_PAREN | ALLOW_INFIXOP | ALLOW_DIGIT
                                | ALLOW_TOKEN_MATCH | ALLOW_TOKEN_COMPLETE;
                            // Fraction digits are capped at 6, and integer plus fraction digits
                            // together at 8. For '12345.6789', intDigits is 5 and decDigits 4.
                            // Since 5 + 4 is 9, decDigits becomes 3 and only '678' is consumed.
                            if (decDigits >= 6)
                            {
                                decDigits = 6;
                                allow &= ~ALLOW_DIGIT;
                                doubleValExp = false;
                            }
                            if (intDigits + decDigits >= 8)
                            {
                                decDigits = 8 - intDigits;
                                allow &= ~ALLOW_DIGIT;
                                doubleValExp = false;
                            }
                            result.setFoundFlags(FOUND_NUMBER);
                            expr = result.consume(decDigits, allow);
                            if (expr == null)
                            {
                                return;
                            }
                        }
                    }

                    if (0 == intDigits && 0 == decDigits)
                    {
                        doubleValExp = false;
                    }

                    // An 'e' or 'E' is tried only when digits were consumed and no cap was
                    // reached. Every earlier consume was checked for null, so expr[0] exists here.
                    if (doubleValExp && result.hasAdvanced())
                    {
                        if (expr[0] == 'E' || expr[0] == 'e')
                        {
                            // The 'e' alone allows a sign or digits but does not complete the
                            // token, so '1e' at the cursor leaves the number unfinished.
                            expr = result.consume(1, ALLOW_UNARYOP | ALLOW_DIGIT | ALLOW_TOKEN_MATCH);
                            if (expr == null)
                            {
                                return;
                            }
                            bool negative = false;
                            if (expr[0] == '+' || expr[0] == '-')
                            {
                                negative = (expr[0] == '-');
                                expr = result.consume(1, ALLOW_DIGIT | ALLOW_TOKEN_MATCH);
                                if (expr == null)
                                {
                                    return;
                                }
                            }
                            int digits = parseInt(expr);
                            // Exponent digits are capped at 3 when the number had a decimal point
                            // and the exponent is not negative, otherwise at 2. '1.5e1234' takes
                            // '123', and '15e-123' takes '12'. If no digit follows, consume(0)
                            // keeps the mask from the 'e' or sign step.
                            int maxDigits = (decimalFound && !negative) ? 3 : 2;
                            int allow = ALLOW_COMMA | ALLOW_CLOSE_PAREN | ALLOW_INFIXOP | ALLOW_DIGIT
                                | ALLOW_TOKEN_MATCH | ALLOW_TOKEN_COMPLETE;
                            if (digits >= maxDigits)
                            {
                                digits = maxDigits;
                                allow &= ~ALLOW_DIGIT;
                            }
                            expr = result.consume(digits, allow);
                        }
                    }

                }
            }

            /// <summary>
            /// Returns the length of the leading run of decimal digits or letters A to F, ignoring
            /// case. An empty string gives 0, and a string made only of such characters gives its
            /// full length.
            /// </summary>
            internal int parseHexInt(string expr)
            {
                expr = expr.ToUpper(CultureInfo.InvariantCulture);
                int len = expr.Length;
                for (int i = 0; i < expr.Length; i++)
                {
                    char ch = expr[i];
                    if (char.IsDigit(ch))
                    {
                        continue;
                    }
                    if ((ch < 'A') || (ch > 'F'))
                    {
                        len = i;
                        break;
                    }
                }
                return len;
            }
        }

        internal class SolmetorInFixToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return 1;
            }

            /// <summary>
            /// Two-character operators are checked before single ones, so '&lt;=' is not read as
            /// '&lt;' then '='. A lone '!' is not an infix operator here. Both paths leave a mask
            /// that expects an operand.
            /// </summary>
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowInFix)
                {
                    string expr = result.RemainingExpression;

                    if (expr.Length >= 2)
                    {
                        if (expr.StartsWith("==") || expr.StartsWith("<>") || expr.StartsWith(">=")
                            || expr.StartsWith("<=") || expr.StartsWith("!=") || expr.StartsWith("&&")
                            || expr.StartsWith("||"))
                        {
                            result.setFoundFlags(FOUND_OPERATOR);
                            expr = result.consume(2, ALLOW_OPERAND | ALLOW_TOKEN_MATCH | ALLOW_TOKEN_COMPLETE);
                            return;
                        }
                    }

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
                            result.setFoundFlags(FOUND_OPERATOR);
                            expr = result.consume(1, ALLOW_OPERAND | ALLOW_TOKEN_MATCH | ALLOW_TOKEN_COMPLETE);
                            break;
                    }
                }
            }
        }

        internal class SolmetorCellToken : SolmetorToken
        {
            /// <summary>
            /// Corners of the most recent reference or range this instance read; only getExprStack
            /// reads them.
            /// </summary>
            private int m_StartRow;
            private int m_StartCol;
            private int m_EndRow;
            private int m_EndCol;

            /// <summary>
            /// The cost is the number of cells covered. 'A1:C2' spans 3 columns and 2 rows, so it
            /// costs 6.
            /// </summary>
            internal override int getExprStack()
            {
                int columns = Math.Abs(m_EndCol - m_StartCol) + 1;
                int rows = Math.Abs(m_EndRow - m_StartRow) + 1;
                return (columns * rows);
            }

            /// <summary>
            /// Reads one reference. If the resulting mask allows a range and ':' follows, it reads
            /// a second reference with a nonzero match, which makes parseCell widen the entry just
            /// added instead of adding a new one.
            /// </summary>
            internal override void parse(SolmetorParse result)
            {
                this.parseCell(result, 0);
                if (result.AllowCellRange)
                {
                    string expr = result.RemainingExpression;
                    if (expr.Length > 0)
                    {
                        char ch = expr[0];
                        if (ch == ':')
                        {
                            // After ':', only another reference may follow and the token is not
                            // complete, so 'A1:' at the cursor leaves the range open.
                            expr = result.consume(1, ALLOW_CELL_REF | ALLOW_TOKEN_MATCH);
                            if (expr == null)
                            {
                                return;
                            }
                            this.parseCell(result, ALLOW_TOKEN_MATCH);
                        }
                    }
                }
            }

            /// <summary>
            /// Accepts '0' as a null cell where allowed. Otherwise it reads an optional '$', column
            /// letters, an optional '$', then up to three row digits. match is passed to the
            /// intermediate consume calls, so the second reference of a range keeps
            /// ALLOW_TOKEN_MATCH while it is incomplete.
            /// </summary>
            internal void parseCell(SolmetorParse result, int match)
            {
                if (result.AllowCellRef)
                {
                    // startingCell keeps the caller's value. A later '$' overwrites match but not
                    // startingCell, so the choice between adding and updating a reference depends
                    // only on the caller.
                    int startingCell = match;
                    int cellCol;
                    int cellRow;
                    bool lastRowAbs = false;
                    bool lastColAbs = false;
                    bool allowRange = result.AllowCellRange;

                    // check for format type.
                    //
                    string expr = result.RemainingExpression;
                    char ch = expr[0];
                    // A lone '0' completes the token and records FOUND_CELL but adds no entry to
                    // the cell reference list.
                    if (result.AllowNullCell && ch == '0')
                    {
                        result.setFoundFlags(FOUND_CELL);
                        expr = result.consume(1, ALLOW_COMMA | ALLOW_CLOSE_PAREN | ALLOW_TOKEN_MATCH | ALLOW_TOKEN_COMPLETE);
                        return;
                    }

                    // A leading '$' marks the column absolute and sets match. From here on, even a
                    // first reference keeps ALLOW_TOKEN_MATCH on its partial consumes.
                    if ((result.AllowCellAbs) && (ch == '$'))
                    {
                        lastColAbs = true;
                        match = ALLOW_TOKEN_MATCH;
                        expr = result.consume(1, ALLOW_CELL_COL | match);
                        if (expr == null)
                        {
                            return;
                        }
                        ch = expr[0];
                    }

                    if (isAlpha(ch))
                    {
                        bool colAbs;
                        int spaces;
                        int totalCols = result.TotalColumns;
                        // maxChars limits how many letters are offered to ColumnFromString. With
                        // 26 columns it is (52 - 1) / 26 = 1, so one letter is read; with 100
                        // columns it is 199 / 26 = 7.
                        int maxChars = (((totalCols * 2) - 1) / 26);
                        string eatexpr = expr.Substring(0, Math.Min(maxChars, expr.Length));
                        cellCol = TelvarenTableLocation.ColumnFromString(eatexpr, 0, out colAbs, out spaces);
                        // spaces is the number of characters consumed for the column, with a mask
                        // allowing only '$' or row digits next. A column at or past TotalColumns,
                        // or a negative one, stops the reference after that consume.
                        expr = result.consume(spaces, ALLOW_CELL_ABS | ALLOW_DIGIT | match);
                        if (null == expr || cellCol >= totalCols || cellCol < 0)
                        {
                            return;
                        }
                        ch = expr[0];

                        if (ch == '$')
                        {
                            lastRowAbs = true;
                            // The '$' between column and row marks the row absolute and allows
                            // only digits next.
                            expr = result.consume(1, ALLOW_DIGIT | ALLOW_TOKEN_MATCH);
                            if (expr == null)
                            {
                                return;
                            }
                        }

                        int numDigits = parseInt(expr);

                        if (numDigits > 0)
                        {
                            int allow = ALLOW_COMMA | ALLOW_CLOSE_PAREN | ALLOW_INFIXOP | ALLOW_DIGIT
                                | ALLOW_TOKEN_MATCH | ALLOW_TOKEN_COMPLETE;
                            if (allowRange)
                            {
                                allow |= ALLOW_CELL_RANGE;
                            }

                            // proper cell reference, but check if out of bounds
                            numDigits = Math.Min(numDigits, 3);
                            // Up to three row digits are parsed. If the value is not below
                            // TotalRows, one digit is dropped, once: with 400 rows, 'A4567' reads
                            // 456, which is too large, so the row becomes 45 over two digits.
                            string eatrow = expr.Substring(0, numDigits);
                            cellRow = int.Parse(eatrow, CultureInfo.InvariantCulture);
                            if (cellRow >= result.TotalRows)
                            {
                                numDigits--;
                                cellRow /= 10;
                                allow &= ~ALLOW_DIGIT;
                            }
                            // If one more digit would make the row reach TotalRows, ALLOW_DIGIT is
                            // removed. With 400 rows, row 45 gives 450, which is not below 400, so
                            // no further digit is offered.
                            if (cellRow * 10 >= result.TotalRows)
                            {
                                allow &= ~ALLOW_DIGIT;
                            }

                            result.setFoundFlags(FOUND_CELL);

                            // The purpose of this code is to add a Cell Reference that corresponds
                            // to the argument that was passed in.  In the case that this CellReference
                            // is the second item in a range, we are finding the previous CellReference index
                            // and updating the range.  Otherwise, we are just adding the new CellReference.
                            //
                            if (startingCell != 0)
                            {
                                // Second reference of a range: the end corner is stored here, and
                                // UpdateCellReference widens the last list entry with its text
                                // ending after the row digits.
                                m_EndCol = cellCol;
                                m_EndRow = cellRow;
                                result.UpdateCellReference(cellRow, cellCol, result.CurrentPosition + numDigits, lastRowAbs, lastColAbs);
                            }
                            else
                            {
                                // First reference: start and end are the same cell. The list
                                // entry's text starts at m_LastTokenPos, the end of the last
                                // completed token, and ends after the row digits.
                                m_StartCol = cellCol;
                                m_StartRow = cellRow;
                                m_EndCol = cellCol;
                                m_EndRow = cellRow;

                                result.AddCellReference(cellRow, cellCol,
                                                        allowRange, result.m_LastTokenPos,
                                                        (result.CurrentPosition + numDigits), lastRowAbs, lastColAbs);
                            }
                            // The row digits are consumed last because the recorded text end is
                            // computed from CurrentPosition before it moves.
                            expr = result.consume(numDigits, allow);
                        }
                    }
                }
            }
        }

        internal class SolmetorFuncToken : SolmetorToken
        {

            internal override int getExprStack()
            {
                return 1;
            }

            /// <summary>
            /// Reads an identifier and looks up its first overload. A function that IsValidFunction
            /// accepts has its name consumed, and a following '(' opens a new level for it. An
            /// unknown identifier consumes the count getFunctionMatch reports, without completing,
            /// so a partly typed name still moves the position.
            /// </summary>
            internal override void parse(SolmetorParse result)
            {
                if (result.AllowAnyFunction)
                {
                    string expr2 = result.RemainingExpression;
                    // pos is captured before consume so that setFunctionPos can record where the
                    // name began.
                    int pos = result.CurrentPosition;

                    int endId = ParseIdentifier(expr2);
                    if (endId > 0)
                    {
                        string funcname = expr2.Substring(0, endId);
                        SolmetorFunction fd = result.FindFunction(funcname);
                        if (fd != null)
                        {
                            bool isValid = SolmetorFunctionTable.IsValidFunction(fd, result);
                            if (isValid)
                            {
                                int allow;
                                // For a function with no arguments, the bare name already
                                // completes a token, though '(' may still follow. Otherwise the
                                // name keeps the current mask plus '(' and does not complete.
                                if (fd.NumberOfArgs == 0)
                                {
                                    allow = (ALLOW_CLOSE_PAREN | ALLOW_INFIXOP | ALLOW_OPEN_PAREN
                                            | ALLOW_TOKEN_COMPLETE | ALLOW_COMMA | ALLOW_TOKEN_MATCH);
                                }
                                else
                                {
                                    allow = (result.AllowedFlags | ALLOW_TOKEN_MATCH | ALLOW_OPEN_PAREN)
                                            & ~ALLOW_TOKEN_COMPLETE;
                                }

                                expr2 = result.consume(funcname.Length, allow);
                                if (expr2 == null)
                                {
                                    return;
                                }

                                if (expr2[0] == '(')
                                {
                                    int funcFlags = FOUND_FUNCTION;
                                    // FOUND_STRUCTURE is added only for a non-string structure
                                    // function that is editable in the property sheet.
                                    // ExpressionType needs both bits to report a spreadsheet
                                    // function.
                                    if (!fd.StringFunction && fd.Structure && fd.PropertySheetEdit)
                                    {
                                        funcFlags |= FOUND_STRUCTURE;
                                    }
                                    result.setFoundFlags(funcFlags);
                                    // addLevel runs before consume, so the mask after '(' comes
                                    // from getArgAllowed for argument 0 of this function. The
                                    // function and argument positions are then stored on the new
                                    // level.
                                    result.addLevel(fd);
                                    expr2 = result.consume(1, result.getArgAllowed() | ALLOW_TOKEN_MATCH | ALLOW_TOKEN_COMPLETE);
                                    result.setFunctionPos(pos);
                                    result.setArgPos(result.CurrentPosition);

                                    if (expr2 == null)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The returned count goes straight to consume. A count of 0 leaves
                            // both position and mask unchanged, so the identifier is not accepted.
                            int funcMatch = result.getFunctionMatch(expr2);
                            int allow = result.AllowedFlags & ~ALLOW_TOKEN_COMPLETE;
                            expr2 = result.consume(funcMatch, allow);
                        }
                    }
                }
            }
        }

        internal class SolmetorSymbolicTagToken : SolmetorToken
        {
            internal override int getExprStack()
            {
                return 1;
            }

            /// <summary>
            /// Active only when a tag collection was supplied and a cell reference may appear. An
            /// exact, case-sensitive name match records a reference marked absolute in row and
            /// column and completes the token. Otherwise, a tag that starts with the typed text
            /// lets it be consumed as a prefix, with only text or digits allowed next.
            /// </summary>
            internal override void parse(SolmetorParse result)
            {
                if ((result.m_TagCollection != null) && result.AllowCellRef)
                {
                    string expr = result.RemainingExpression;

                    int tagLen = parseTag(expr);
                    if (tagLen > 0)
                    {
                        bool hitFlag = false;
                        string tagName = expr.Substring(0, tagLen);
                        foreach (SolmetorSymbolicTag tag in result.m_TagCollection)
                        {
                            if (tag.Name.Equals(tagName))
                            {
                                hitFlag = true;
                                result.AddCellReference(tag.Location.Row, tag.Location.Column, false, result.m_LastTokenPos,
                                    result.CurrentPosition + tagLen, true, true);
                                int allow = (ALLOW_TEXT | ALLOW_DIGIT | ALLOW_INFIXOP | ALLOW_COMMA | ALLOW_CLOSE_PAREN
                                    | ALLOW_TOKEN_MATCH | ALLOW_TOKEN_COMPLETE);
                                expr = result.consume(tagLen, allow);
                                if (expr == null)
                                {
                                    return;
                                }
                            }
                        }

                        if (!hitFlag)
                        {
                            foreach (SolmetorSymbolicTag tag in result.m_TagCollection)
                            {
                                if (tag.Name.StartsWith(tagName))
                                {
                                    int allow = ALLOW_TEXT | ALLOW_DIGIT;
                                    expr = result.consume(tagLen, allow);
                                    if (expr == null)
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
            /// Returns the length of the leading run of letters, digits, '_' and '.'. Tag names may
            /// contain periods, which ParseIdentifier does not accept.
            /// </summary>
            private int parseTag(string expr)
            {
                int len = expr.Length;
                for (int i = 0; i < expr.Length; i++)
                {
                    char ch = expr[i];
                    if (char.IsLetterOrDigit(ch) || ch == '_' || ch == '.')
                    {
                        continue;
                    }
                    len = i;
                    break;
                }
                return len;
            }
        }

        #endregion

        /// <summary>
        /// Holds the cursor clamped to the text length until Parse overwrites it with the caller's
        /// value.
        /// </summary>
        private int m_Cursor = -1;
        private int m_StringPos = -1;
        private readonly SolmetorCellLocation m_Location = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Filled in order by AddCellReference and UpdateCellReference. Parse copies the list from
        /// the full-length pass into m_CellReferenceRanges.
        /// </summary>
        private readonly System.Collections.ArrayList m_CellReferences = new System.Collections.ArrayList();

        /// <summary>
        /// Creates the shared recognizers on first use, plus a new cell recognizer and nesting
        /// stack for this instance. The order of m_Tokens is the order _parse tries them. Number
        /// comes before unary, so '-5' is read as one number, and symbolic tags come before cells,
        /// so a matching tag name is tried before a column-and-row reading.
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

            m_Tokens = new SolmetorToken[] {
                s_Label,
                s_Number,
                s_Unary,
                s_OpenParen,
                s_Comma,
                s_SymbolicTag,
                m_Cell,
                s_InFix,
                s_CloseParen,
                s_Func,
                s_String
            };

            m_Stack = new System.Collections.Stack();
        }

        #region Cell reference calls public API

        public SolmetorCellLocation CellLocation
        {
            get
            {
                return m_Location;
            }
        }

        /// <summary>
        /// Null until Parse fills it; an instance produced by _parse alone leaves it null.
        /// </summary>
        public CellRefRange[] CellReferences
        {
            get
            {
                return m_CellReferenceRanges;
            }
        }

        /// <summary>
        /// Adds a one-cell range whose index is its position in the list. The absolute flags are
        /// used for both the first and the last corner; UpdateCellReference later replaces the
        /// last-corner ones for a range.
        /// </summary>
        internal void AddCellReference(int startRow, int startCol, bool rangeAllowed, int textStart, int textEnd,
            bool absoluteRow, bool absoluteColumn)
        {
            CellRefRange crr = new CellRefRange(new SolmetorCellRange(startRow, startCol, 1, 1),
                m_CellReferences.Count, rangeAllowed, textStart, textEnd, absoluteRow, absoluteColumn, absoluteRow, absoluteColumn);
            m_CellReferences.Add(crr);
        }

        /// <summary>
        /// Widens the most recent entry into a range ending at the given cell and moves its text
        /// end. It does nothing when the list is empty.
        /// </summary>
        internal void UpdateCellReference(int endRow, int endCol, int textEnd, bool absoluteLastRow, bool absoluteLastColumn)
        {
            if (m_CellReferences.Count > 0)
            {
                int lastCellRefIndex = (int)m_CellReferences.Count - 1;
                CellRefRange crr = (CellRefRange)m_CellReferences[lastCellRefIndex];
                SolmetorCellRange newRange = crr.Range;

                // Keep the original starting point, but take the new point
                // into account when generating the new range.
                SolmetorCellLocation[] corners = new SolmetorCellLocation[] { newRange.Location, new SolmetorCellLocation(endRow, endCol) };

                // corners[0] is upper-left corner.
                // corners[1] is lower-right corner.
                // If we need to swap values, do so.
                if (corners[1].GetHashCode() < corners[0].GetHashCode())
                {
                    SolmetorCellLocation temp = corners[0];
                    corners[0] = corners[1];
                    corners[1] = temp;
                }

                newRange = new SolmetorCellRange(corners[0], corners[1]);

                crr.Range = newRange;
                crr.TextEnd = textEnd;
                crr.AbsoluteLastRow = absoluteLastRow;
                crr.AbsoluteLastColumn = absoluteLastColumn;
            }
        }
        #endregion

        public SolmetorSymbolicTagCollection SymbolicTags
        {
            get
            {
                return m_TagCollection;
            }
        }

        /// <summary>
        /// Text from the current position up to the cursor, not to the end of the full expression.
        /// _parse checks the position before each recognizer, which is why recognizers read expr[0]
        /// without a length check.
        /// </summary>
        private string RemainingExpression
        {
            get
            {
                return m_Expr.Substring(m_CurrentPosition);
            }
        }

        public int CursorPos
        {
            get
            {
                return m_Cursor;
            }
        }

        public int CursorLength
        {
            get
            {
                return m_CursorLen;
            }
        }

        private int CurrentPosition
        {
            get
            {
                return m_CurrentPosition;
            }
        }

        public bool IsValidFunction(SolmetorFunction func)
        {
            return SolmetorFunctionTable.IsValidFunction(func, this);
        }

        /// <summary>
        /// The mask left by the last consume: what may follow the text read so far.
        /// </summary>
        public int AllowedFlags
        {
            get
            {
                return m_AllowFlags;
            }
        }

        internal SolmetorParse.SolmetorToken[] Tokens
        {
            get
            {
                return m_Tokens;
            }
        }

        /// <summary>
        /// Row bounds use SpreadsheetTotalRows, while the constructor compares the location's row
        /// with SpreadsheetRows to set m_InDialog.
        /// </summary>
        internal int TotalRows
        {
            get
            {
                return m_ProcConst.SpreadsheetTotalRows;
            }
        }

        internal int TotalColumns
        {
            get
            {
                return m_ProcConst.SpreadsheetColumns;
            }
        }

        /// <summary>
        /// _parse reads this after each recognizer to decide whether to stop trying the rest of the
        /// list.
        /// </summary>
        internal bool TokenMatch
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_TOKEN_MATCH));
            }
        }

        /// <summary>
        /// Appends ')' when Parse accepted the text only by closing a function that was still open.
        /// </summary>
        public string FinishedExpression
        {
            get
            {
                string final = m_CompleteExpr;
                if (m_AddClosingParen)
                {
                    final += ")";
                }
                return final;
            }
        }

        public string Expression
        {
            get
            {
                return m_CompleteExpr;
            }
        }

        public string CursorExpression
        {
            get
            {
                return m_Expr;
            }
        }

        /// <summary>
        /// The unfinished tail after the last completed token, trimmed. For 'F(A1,ab' the comma
        /// completes a token and 'ab' does not, so this gives 'ab'.
        /// </summary>
        public string CompareString
        {
            get
            {
                return (m_Expr.Substring(m_LastTokenPos)).Trim();
            }
        }

        /// <summary>
        /// Null both at the top level and inside a bare parenthesis level.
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
                return fd;
            }
        }

        /// <summary>
        /// -1 at the top level. Inside a level it counts from 0 and rises by one at each comma.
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
                return argIndex;
            }
        }

        /// <summary>
        /// Compares the accumulated stack cost with the processor limit. Parse copies the cost from
        /// the full-length pass before reading this.
        /// </summary>
        public bool TooComplex
        {
            get
            {
                return getExprStack() >= m_ProcConst.MaxExpressionStack;
            }
        }

        public bool AllowSheetFunction
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_SHEET_FUNC));
            }
        }

        public bool AllowPropertyFunction
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_PROP_FUNC));
            }
        }

        public bool AllowOK
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_OK));
            }
        }

        public bool AllowNumber
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_NUMBER));
            }
        }

        public bool AllowText
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_TEXT));
            }
        }

        public bool AllowDigit
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_DIGIT));
            }
        }

        public bool AllowPeriod
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_PERIOD));
            }
        }

        public bool AllowUnary
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_UNARYOP));
            }
        }

        public bool AllowSingleQuote
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_SINGLE_QUOTE));
            }
        }

        public bool AllowDoubleQuote
        {
            get
            {
                return 0 != (m_AllowFlags & ALLOW_DOUBLE_QUOTE);
            }
        }

        public bool AllowInFix
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_INFIXOP));
            }
        }

        /// <summary>
        /// True when the last consumed text ended a complete token; _parse continues only while
        /// this holds.
        /// </summary>
        public bool AllowNextToken
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_TOKEN_COMPLETE));
            }
        }

        /// <summary>
        /// True when any of the three cell-reference bits is set, so a mask that allows only '$' or
        /// only a column still counts.
        /// </summary>
        public bool AllowCellRef
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_CELL_REF));
            }
        }

        public bool AllowCellPos
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_CELL_POS));
            }
        }

        public bool AllowNullCell
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_NULL_CELL));
            }
        }

        public bool AllowCellRange
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_CELL_RANGE));
            }
        }

        public bool AllowCellAbs
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_CELL_ABS));
            }
        }

        public bool AllowComma
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_COMMA));
            }
        }

        public bool AllowOpenParen
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_OPEN_PAREN));
            }
        }

        public bool AllowCloseParen
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_CLOSE_PAREN));
            }
        }

        public bool AllowAnyFunction
        {
            get
            {
                return (0 != (m_AllowFlags & (ALLOW_STRFUNC | ALLOW_FUNC)));
            }
        }

        public bool AllowFunction
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_FUNC));
            }

        }

        public bool AllowStructure
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_STRUCT));
            }
        }

        public bool AllowStringFunction
        {
            get
            {
                return (0 != (m_AllowFlags & ALLOW_STRFUNC));
            }
        }

        #region Private classes

        /// <summary>
        /// One nesting level: its function descriptor (null for a bare parenthesis), the 0-based
        /// argument index, and the text positions of the function name and argument. ArgPos is set
        /// only when the level opens, so it marks the first argument; both positions are -1 until
        /// set.
        /// </summary>
        internal class SolmetorFuncStack
        {
            internal SolmetorFunction m_FuncDesc = null;
            internal int m_ArgIndex = 0;
            internal int ArgIndex
            {
                get
                {
                    return m_ArgIndex;
                }
            }

            internal SolmetorFunction FD
            {
                get
                {
                    return m_FuncDesc;
                }
            }

            internal int m_ArgPos = -1;
            internal int ArgPos
            {
                get
                {
                    return m_ArgPos;
                }
                set
                {
                    m_ArgPos = value;
                }
            }

            internal int m_FunctionPos = -1;
            internal int FunctionPos
            {
                get
                {
                    return m_FunctionPos;
                }
                set
                {
                    m_FunctionPos = value;
                }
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

        #endregion

        private SolmetorToken[] m_Tokens;
        private readonly SolmetorFunctionTable m_FuncTable;
        private readonly SolmetorProcessorConstants m_ProcConst;
        private int m_FoundFlags = 0;

        /// <summary>
        /// Replaced as a whole by every consume with a positive count.
        /// </summary>
        private int m_AllowFlags = 0;
        /// <summary>
        /// Bits removed from every later consume. removeLevel sets it when a non-string structure
        /// function closes.
        /// </summary>
        private int m_DisallowFlags = 0;
        private readonly string m_CompleteExpr = null;
        private readonly string m_Expr = null;
        private int m_CurrentPosition = 0;
        private int m_LastTokenPos = 0;           // position after last completed token.
        /// <summary>
        /// Set by Parse to how far the full-length pass got, so it can lie past the cursor.
        /// </summary>
        private int m_LastValidPos = 0;
        private int m_CursorLen = 0;
        private int m_ExprStack = 0;
        private Stack m_Stack = null;
        private SolmetorFuncStack m_CurrentFunc = null;
        /// <summary>
        /// Snapshot taken by saveState before each round. keepLooking rewinds to it after a partial
        /// match.
        /// </summary>
        private int m_SavedPosition = 0;
        private int m_SavedAllowFlags = 0;

        // Keep track of best results for number and operator substitution.
        private int m_BestPosition = 0;
        /// <summary>
        /// m_BestPosition is reset to -1 each round; getBest reads that value as meaning no partial
        /// match was found.
        /// </summary>
        private int m_BestAllowFlags = 0;
        /// <summary>
        /// True for a valid location whose row is at or past SpreadsheetRows. Such parses never get
        /// ALLOW_SHEET_FUNC.
        /// </summary>
        private readonly bool m_InDialog = false;
        /// <summary>
        /// True when parsing starts inside a given function's argument. It withholds
        /// ALLOW_PROP_FUNC and strips commas at the outer level.
        /// </summary>
        private readonly bool m_InPropertySheet = false;
        private bool m_AddClosingParen = false;
        private readonly SolmetorSymbolicTagCollection m_TagCollection = null;

        // Cell references found in the complete expression.
        private CellRefRange[] m_CellReferenceRanges = null;

        /// <summary>
        /// Constructor required for parsing.
        /// </summary>
        internal SolmetorParse(SolmetorFunctionTable funcTable, SolmetorProcessorConstants procConst,
            string expr, int cursor, SolmetorCellLocation location, SolmetorFunction fd, int argIndex, SolmetorSymbolicTagCollection tagMap)
        {
            // InitBlock must run first because getArgAllowed below reads m_Stack, and m_FuncTable
            // is assigned before that call for the same reason.
            InitBlock();

            m_FuncTable = funcTable;
            m_ProcConst = procConst;
            m_CompleteExpr = expr;
            // The text is cut at the cursor, clamped to the expression length. A negative cursor
            // makes the Substring call throw.
            m_Cursor = Math.Min(expr.Length, cursor);
            m_Expr = expr.Substring(0, m_Cursor);
            m_Location = location;
            m_InDialog = location.IsValid && !(location.Row < procConst.SpreadsheetRows);
            m_InPropertySheet = (fd != null);
            m_TagCollection = tagMap;

            // With a function descriptor, the parse starts inside that function at argIndex, with
            // the mask from its argument descriptor. Otherwise, location (0,0) allows only
            // structures and functions, and any other location starts from ALLOW_ALL.
            if (fd != null)
            {
                m_CurrentFunc = new SolmetorFuncStack(fd, argIndex);
                m_AllowFlags = getArgAllowed();
            }
            else if (m_Location.Equals(sA0) == true)
            {
                m_AllowFlags = ALLOW_STRUCT | ALLOW_FUNC;
            }
            else
            {
                m_AllowFlags = ALLOW_ALL;
            }

            // Added after the start mask so that they apply from the first token.
            if (!m_InDialog)
            {
                m_AllowFlags |= ALLOW_SHEET_FUNC;
            }
            if (!m_InPropertySheet)
            {
                m_AllowFlags |= ALLOW_PROP_FUNC;
            }
        }

        public static SolmetorParse Parse(SolmetorFunctionTable funcTable, Sensor.SolmetorProcessorConstants procConst, string expr, int cursor)
        {
            return Parse(funcTable, procConst, expr, cursor, null);
        }

        public static SolmetorParse Parse(SolmetorFunctionTable funcTable, Sensor.SolmetorProcessorConstants procConst,
            string expr, int cursor, SolmetorSymbolicTagCollection tags)
        {
            return Parse(funcTable, procConst, expr, cursor, 0, SolmetorCellLocation.Invalid, null, -1, tags);
        }

        public static SolmetorParse Parse(SolmetorFunctionTable funcTable, Sensor.SolmetorProcessorConstants procConst, string expr, int cursor,
            int cursorLen, SolmetorCellLocation location)
        {
            return Parse(funcTable, procConst, expr, cursor, cursorLen, location, null, -1, null);
        }

        /// <summary>
        /// Runs _parse up to the cursor for the hint state, and runs it again over the whole text
        /// when the cursor is not at the end. Position reached, stack cost, cell references and
        /// found flags come from the full pass. The allow mask, cursor fields and CompareString
        /// stay from the cursor pass.
        /// </summary>
        public static SolmetorParse Parse(SolmetorFunctionTable funcTable, SolmetorProcessorConstants procConst, string expr, int cursor,
            int cursorLen, SolmetorCellLocation location, SolmetorFunction fd, int argIndex, SolmetorSymbolicTagCollection tagMap)
        {
            SolmetorParse result = _parse(funcTable, procConst, expr, cursor, location, fd, argIndex, tagMap);
            result.m_Cursor = cursor;
            result.m_CursorLen = cursorLen;
            SolmetorParse final;
            if (cursor != expr.Length)
            {
                final = _parse(funcTable, procConst, expr, expr.Length, location, fd, argIndex, tagMap);
            }
            else
            {
                final = result;
            }
            result.setLastValidPos(final.CurrentPosition);
            result.setExprStack(final.getExprStack());
            result.m_CellReferenceRanges = (CellRefRange[])(final.m_CellReferences.ToArray(typeof(CellRefRange)));
            result.m_FoundFlags = final.m_FoundFlags;

            // determine if OK is allowed
            if ((result.LastValidPosition == expr.Length) &&
                ((fd == null && final.m_CurrentFunc == null)
                || (fd != null && (ReferenceEquals(final.CurrentFunction, fd)))) &&
                (final.m_Stack.Count == 0 && final.AllowNextToken && !final.AllowNumber && !final.AllowCellRef))
            {
                // OK requires all of the following: the full pass reached the end; it is back at
                // its starting level (top level, or inside fd with no outer levels); it ended on a
                // completed token; and no number or cell reference may follow. '1+' is refused
                // because an operand is still allowed.
                result.m_AllowFlags |= ALLOW_OK;
            }
            else if ((result.LastValidPosition == expr.Length) &&
                (final.m_CurrentFunc != null) && (final.m_Stack.Count == 0)
                && final.AllowNextToken && final.AllowCloseParen)
            {
                // Second route to OK: the text ends inside exactly one open function level, and
                // ')' may follow. For 'F(1' with F a one-argument function, the pass ends in F
                // with ')' allowed, and FinishedExpression gives 'F(1)'.
                result.m_AllowFlags |= ALLOW_OK;
                result.m_AddClosingParen = true;
            }

            // Too high a stack cost withdraws OK, whichever route granted it.
            if (result.TooComplex)
            {
                result.m_AllowFlags &= ~ALLOW_OK;
            }

            return result;
        }

        /// <summary>
        /// Internal function for parsing an expression.
        /// </summary>
        /// <param name="expr">The expression to parse.</param>
        /// <param name="cursor">The end of the expression to parse.</param>
        /// <param name="location">The spreadsheet location, or Invalid if not in a spreadsheet.</param>
        /// <param name="fd">The function description of the function containing the current cursor, or null.</param>
        /// <param name="argIndex">The index into the function containing the current cursor, or -1.</param>
        /// <param name="tagMap">The symbolic tag collection.</param>
        private static SolmetorParse _parse(SolmetorFunctionTable funcTable, Sensor.SolmetorProcessorConstants procConst, string expr, int cursor,
            SolmetorCellLocation location, SolmetorFunction fd, int argIndex, SolmetorSymbolicTagCollection tagMap)
        {
            // Each round skips spaces, saves state, then tries recognizers in order. One that
            // advances and sets ALLOW_TOKEN_MATCH wins, and its stack cost is added. One that
            // advances without it is remembered if it got furthest, then rewound. Rounds repeat
            // while the last one advanced and left ALLOW_TOKEN_COMPLETE.
            SolmetorParse result = new SolmetorParse(funcTable, procConst, expr, cursor, location, fd, argIndex, tagMap);

            int len = result.CursorExpression.Length;
            SolmetorToken[] tokens = result.Tokens;

            bool done = false;
            bool advanced;
            do
            {
                result.trim();
                result.saveState();
                advanced = false;

                int i;
                for (i = 0; (i < tokens.Length) && (result.CurrentPosition < len) && !done; i++)
                {
                    SolmetorToken t = tokens[i];
                    t.parse(result);
                    if (result.hasAdvanced())
                    {
                        advanced = true;
                        if (result.TokenMatch)
                        {
                            result.addExprStack(t.getExprStack());
                            result.clearTokenMatch();
                            break;
                        }
                        else
                        {
                            result.keepLooking();
                        }
                    }
                }

                // If no token matched completely, use the last best result.
                if (i == tokens.Length)
                {
                    // Reached when every recognizer ran without a full match. getBest restores the
                    // furthest partial match, or leaves the rewound state when none advanced.
                    result.getBest();
                }
            }
            while (!done && (advanced && result.AllowNextToken));

            return result;
        }


        /// <summary>
        /// Skips only space characters, not tabs or other whitespace.
        /// </summary>
        internal void trim()
        {
            string expr = this.RemainingExpression;
            int i;
            for (i = 0; (i < expr.Length) && (expr[i] == ' '); i++)
            {
            }
            m_CurrentPosition += i;
        }

        internal void saveState()
        {
            m_BestPosition = -1;
            m_SavedAllowFlags = m_AllowFlags;
            m_SavedPosition = m_CurrentPosition;
        }

        /// <summary>
        /// Only a strictly further position replaces the best, so among partial matches of equal
        /// length the earliest recognizer in m_Tokens wins.
        /// </summary>
        internal void keepLooking()
        {
            if (m_CurrentPosition > m_BestPosition)
            {
                m_BestPosition = m_CurrentPosition;
                m_BestAllowFlags = m_AllowFlags;
            }
            m_CurrentPosition = m_SavedPosition;
            m_AllowFlags = m_SavedAllowFlags;
        }

        /// <summary>
        /// Bits outside ALLOW_TOKEN_MASK come from the partial match. The sheet and property
        /// function bits are re-added when a function may start, as consume does.
        /// </summary>
        internal void getBest()
        {
            if (m_BestPosition > -1)
            {
                m_CurrentPosition = m_BestPosition;
                m_AllowFlags = (m_SavedAllowFlags & ALLOW_TOKEN_MASK) | (m_BestAllowFlags & ~ALLOW_TOKEN_MASK);
                if (this.AllowAnyFunction)
                {
                    if (!m_InDialog)
                    {
                        m_AllowFlags |= ALLOW_SHEET_FUNC;
                    }
                    if (!m_InPropertySheet)
                    {
                        m_AllowFlags |= ALLOW_PROP_FUNC;
                    }
                }
            }
        }

        /// <summary>
        /// Compares with the position saved at the start of the round. Once anything has been
        /// consumed, it stays true for the rest of a recognizer's parse.
        /// </summary>
        internal bool hasAdvanced()
        {
            return (m_CurrentPosition > m_SavedPosition);
        }

        internal int getArgPos()
        {
            int pos = -1;
            if (m_CurrentFunc != null)
            {
                pos = m_CurrentFunc.ArgPos;
            }
            return pos;
        }

        private void setArgPos(int pos)
        {
            if (m_CurrentFunc != null)
            {
                m_CurrentFunc.ArgPos = pos;
            }
        }

        public int FunctionPos
        {
            get
            {
                int pos = -1;
                if (m_CurrentFunc != null)
                {
                    pos = m_CurrentFunc.FunctionPos;
                }
                return pos;
            }
        }

        private void setFunctionPos(int pos)
        {
            if (m_CurrentFunc != null)
            {
                m_CurrentFunc.FunctionPos = pos;
            }
        }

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
            get
            {
                return m_LastValidPos;
            }
        }

        private void setLastValidPos(int pos)
        {
            m_LastValidPos = pos;
        }

        /// <summary>
        /// Classifies by the exact set of found flags. '12' is a constant number, and '12+3' still
        /// is. '(12)' adds FOUND_PAREN and becomes an expression. 'A1' is a cell reference, while
        /// 'A1+1' is an expression. A zero set matches no branch and also gives Expression.
        /// </summary>
        public ExpressionTypes ExpressionType
        {
            get
            {
                ExpressionTypes expType = ExpressionTypes.Empty;
                int flags = getFoundFlags();

                if (flags == FOUND_LABEL || flags == FOUND_STRING)
                {
                    expType = ExpressionTypes.ConstantString;
                }
                else if (flags == FOUND_NUMBER || flags == (FOUND_NUMBER | FOUND_OPERATOR))
                {
                    expType = ExpressionTypes.ConstantNumber;
                }
                else if (flags == FOUND_CELL)
                {
                    expType = ExpressionTypes.CellReference;
                }
                else if ((flags & (FOUND_FUNCTION | FOUND_STRUCTURE)) == (FOUND_FUNCTION | FOUND_STRUCTURE))
                {
                    expType = ExpressionTypes.SpreadsheetFunction;
                }
                else
                {
                    expType = ExpressionTypes.Expression;
                }
                return expType;
            }
        }

        internal int getFoundFlags()
        {
            return m_FoundFlags;
        }

        private void setFoundFlags(int found)
        {
            // Found flags are only recorded outside of function arguments,
            // or at the top level of the property sheet function.
            if (m_CurrentFunc == null || m_CurrentFunc.FD == null || (m_InPropertySheet && m_Stack.Count == 0))
            {
                m_FoundFlags |= found;
            }
            // if we have a current level without a function, then we are
            // inside of parentheses.
            //
            if (m_CurrentFunc != null && m_CurrentFunc.FD == null)
            {
                m_FoundFlags |= FOUND_PAREN;
            }
        }

        /// <summary>
        /// Moves forward by chars, clamped to the cursor, and replaces the mask with allowed after
        /// filtering it for the current level. It returns the text left before the cursor, or null
        /// when none is left. A count of zero or less changes neither position nor mask.
        /// </summary>
        internal string consume(int chars, int allowed)
        {
            string final = null;
            if (chars > 0)
            {
                m_CurrentPosition = Math.Min(m_CurrentPosition + chars, m_Expr.Length);
                if (0 != (allowed & ALLOW_TOKEN_COMPLETE))
                {
                    m_LastTokenPos = m_CurrentPosition;
                }

                // Inside a real function, the argument descriptor narrows the mask. Cell-position
                // and string arguments refuse infix operators, and the outer level of a
                // property-sheet parse refuses commas.
                SolmetorFunction func = this.CurrentFunction;
                if (func != null)
                {
                    int argAllowFlags = getArgAllowed();
                    if (0 != (argAllowFlags & ALLOW_CELL_POS))
                    {
                        allowed &= ~ALLOW_INFIXOP;
                    }
                    SolmetorFunctionArg arg = func.GetArg(ArgIndex);
                    if (arg != null && arg.Type == SolmetorFunctionArgTypes.String)
                    {
                        allowed &= ~ALLOW_INFIXOP;
                    }
                    if (m_InPropertySheet && (m_Stack.Count == 0))
                    {
                        allowed &= ~ALLOW_COMMA;
                    }
                    // With a negative NumberOfParams, ')' is refused while ArgIndex is below |n| -
                    // 1, so for -3 it is refused at arguments 0 and 1. A positive MaxNumberOfArgs
                    // refuses ',' once ArgIndex + 1 reaches it.
                    int num = func.NumberOfParams;
                    if (num < 0)
                    {
                        if (ArgIndex < Math.Abs(num) - 1)
                        {
                            allowed &= ~ALLOW_CLOSE_PAREN;
                        }
                        if (func.MaxNumberOfArgs > 0 && func.MaxNumberOfArgs <= ArgIndex + 1)
                        {
                            allowed &= ~ALLOW_COMMA;
                        }
                    }
                    else
                    {
                        // With a fixed count, every overload of the name is checked through
                        // FindFunction(name, i). ',' stays if any overload has parameters after
                        // this one, and ')' stays if any can end here. With overloads of 2 and 3
                        // parameters at ArgIndex 1, both stay.
                        string funcName = func.Name;
                        int i = 0;

                        bool allowComma = false;
                        bool allowCloseParen = false;

                        while (func != null)
                        {
                            int numArgs = func.NumberOfParams;
                            if (ArgIndex >= numArgs - 1)
                            {
                                allowCloseParen = true;
                            }
                            else
                            {
                                allowComma = true;
                            }
                            func = m_FuncTable.FindFunction(funcName, ++i);
                        }

                        if (!allowComma)
                        {
                            allowed &= ~ALLOW_COMMA;
                        }
                        if (!allowCloseParen)
                        {
                            allowed &= ~ALLOW_CLOSE_PAREN;
                        }
                    }
                }
                else if (m_CurrentFunc != null)
                {
                    // A bare parenthesis level allows ')' but never ','; the top level allows
                    // neither.
                    allowed &= ~ALLOW_COMMA;
                }
                else
                {
                    allowed &= ~(ALLOW_CLOSE_PAREN | ALLOW_COMMA);
                }

                if (0 != (allowed & (ALLOW_STRFUNC | ALLOW_FUNC)))
                {
                    if (!m_InDialog)
                    {
                        allowed = allowed | ALLOW_SHEET_FUNC;
                    }
                    if (!m_InPropertySheet)
                    {
                        allowed = allowed | ALLOW_PROP_FUNC;
                    }
                }
                // Applied last, so after a non-string structure function closes, only ALLOW_OK and
                // ALLOW_TOKEN_COMPLETE can survive.
                allowed = allowed & ~m_DisallowFlags;
                m_AllowFlags = allowed;
            }

            // The remaining text is returned even when chars was zero and nothing moved.
            if (m_CurrentPosition < m_Expr.Length)
            {
                final = m_Expr.Substring(m_CurrentPosition);
            }

            return final;
        }

        internal int getArgAllowed()
        {
            return getArgAllowed(this.CurrentFunction, this.ArgIndex);
        }

        /// <summary>
        /// Get the flags allowed for a specific function and argument.  The function
        /// argument is hoisted to be the allowed flags for the structure.
        /// </summary>
        /// <param name="fd">The function description of the currently executing function.</param>
        /// <param name="argIndex">The index into the currently executing function.</param>
        /// <returns>The allowed flags for the argument in the spreadsheet, or the structure.</returns>
        internal int getArgAllowed(SolmetorFunction fd, int argIndex)
        {
            // A null descriptor gets only ')' with token completion.
            int allow = (ALLOW_CLOSE_PAREN | ALLOW_TOKEN_COMPLETE);
            if (fd != null)
            {
                int numArgs = fd.NumberOfParams;
                // When argIndex is past a fixed-count function's parameters, overloads 1, 2 and so
                // on are searched for the first with enough parameters, and its descriptor is
                // used. If none has enough, the mask stays at ')' only.
                if (numArgs >= 0 && argIndex >= numArgs)
                {
                    string funcName = fd.Name;
                    int i = 1;
                    SolmetorFunction tempFd = null;
                    do
                    {
                        tempFd = m_FuncTable.FindFunction(funcName, i++);
                        if (tempFd != null && argIndex < tempFd.NumberOfParams)
                        {
                            fd = tempFd;
                            numArgs = fd.NumberOfParams;
                            break;
                        }
                    } while (tempFd != null);
                }

                if (numArgs < 0 || argIndex < numArgs)
                {
                    SolmetorFunctionArg desc = fd.GetArg(argIndex);

                    // An argument index that has no descriptor accepts any operand.
                    if (desc == null)
                    {
                        allow = ALLOW_OPERAND;
                    }
                    else switch (desc.Type)
                        {
                            case SolmetorFunctionArgTypes.String:
                                // A string argument accepts a quoted string or a cell reference.
                                // String functions are allowed unless the function is a non-string
                                // structure, though the descriptor's AllowStringFunction adds them
                                // back.
                                allow = ((fd.Structure && !fd.StringFunction) ? 0 : ALLOW_STRFUNC);
                                allow |= (ALLOW_DOUBLE_QUOTE | ALLOW_CELL_REF);
                                if (desc.AllowStringFunction)
                                {
                                    allow |= ALLOW_STRFUNC;
                                }
                                if (desc.AllowCellRange)
                                {
                                    allow |= ALLOW_CELL_RANGE;
                                }
                                break;

                            case SolmetorFunctionArgTypes.StrFloat:
                                allow = (ALLOW_OPERAND | ALLOW_DOUBLE_QUOTE | ALLOW_STRFUNC);
                                break;

                            case SolmetorFunctionArgTypes.Cell:
                            case SolmetorFunctionArgTypes.Image:
                                // Cell and image arguments take a reference, a position or the
                                // null cell '0'. For an ErrFree function, a range is allowed only
                                // when the enclosing level's function allows ranges in its current
                                // argument.
                                allow = (ALLOW_CELL_REF | ALLOW_CELL_POS | ALLOW_NULL_CELL);
                                if (desc.AllowCellRange)
                                {
                                    if (!fd.ErrFree)
                                    {
                                        allow |= ALLOW_CELL_RANGE;
                                    }
                                    else if (m_Stack.Count > 0)
                                    {
                                        SolmetorFuncStack parent = (SolmetorFuncStack)m_Stack.Peek();
                                        if (parent.FD != null)
                                        {
                                            SolmetorFunctionArg parentDesc = parent.FD.GetArg(parent.ArgIndex);
                                            if (parentDesc.AllowCellRange)
                                            {
                                                allow |= ALLOW_CELL_RANGE;
                                            }
                                        }
                                    }
                                }
                                break;

                            case SolmetorFunctionArgTypes.CellPos:
                            case SolmetorFunctionArgTypes.PosRef:
                                // As for cell arguments, except that the null cell '0' also needs
                                // the descriptor's AllowZero.
                                allow = ALLOW_CELL_REF | ALLOW_CELL_POS;
                                if (desc.AllowZero)
                                {
                                    allow |= ALLOW_NULL_CELL;
                                }
                                if (desc.AllowCellRange)
                                {
                                    if (!fd.ErrFree)
                                    {
                                        allow |= ALLOW_CELL_RANGE;
                                    }
                                    else if (m_Stack.Count > 0)
                                    {
                                        SolmetorFuncStack parent = (SolmetorFuncStack)m_Stack.Peek();
                                        if (parent.FD != null)
                                        {
                                            SolmetorFunctionArg parentDesc = parent.FD.GetArg(parent.ArgIndex);
                                            if (parentDesc.AllowCellRange)
                                            {
                                                allow |= ALLOW_CELL_RANGE;
                                            }
                                        }
                                    }
                                }
                                break;

                            case SolmetorFunctionArgTypes.Enum:
                            case SolmetorFunctionArgTypes.Bool:
                            case SolmetorFunctionArgTypes.Int:
                            case SolmetorFunctionArgTypes.Light:
                                // A constant argument accepts only a literal number; otherwise any
                                // operand is allowed, and a range too if the descriptor permits
                                // it.
                                if (desc.Constant)
                                {
                                    allow = ALLOW_INT_CONSTANT;
                                }
                                else
                                {
                                    allow = ALLOW_OPERAND;
                                    if (desc.AllowCellRange)
                                    {
                                        allow |= ALLOW_CELL_RANGE;
                                    }
                                }
                                break;

                            case SolmetorFunctionArgTypes.Variant:
                                // Variant arguments also accept quoted strings.
                                allow = (ALLOW_OPERAND | ALLOW_DOUBLE_QUOTE);
                                if (desc.AllowCellRange)
                                {
                                    allow |= ALLOW_CELL_RANGE;
                                }
                                break;

                            case SolmetorFunctionArgTypes.Float:
                            case SolmetorFunctionArgTypes.Slider:
                                allow = ALLOW_OPERAND;
                                if (desc.AllowCellRange)
                                {
                                    allow = allow | ALLOW_CELL_RANGE;
                                }
                                break;

                            default:
                                allow = ALLOW_OPERAND;
                                break;

                        } // end Switch
                }
            }
            return allow;
        }

        internal void nextArg()
        {
            if (m_CurrentFunc != null)
            {
                m_CurrentFunc.nextArg();
            }
        }

        /// <summary>
        /// The current level, if any, is pushed, and the new one starts at argument 0. The stack
        /// holds only enclosing levels, so m_Stack.Count is 0 while exactly one level is open.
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
        /// Restores the enclosing level, or the top level when the stack is empty. Returns the
        /// descriptor now current, which is null at the top level or in a bare parenthesis.
        /// </summary>
        internal SolmetorFunction removeLevel()
        {
            SolmetorFunction fdold = this.CurrentFunction;

            if (fdold != null && fdold.Structure && !fdold.StringFunction)
            {
                m_DisallowFlags = ~(ALLOW_OK | ALLOW_TOKEN_COMPLETE);
            }

            int size = m_Stack.Count;
            if (size > 0)
            {
                m_CurrentFunc = (SolmetorFuncStack)m_Stack.Pop();
            }
            else
            {
                m_CurrentFunc = null;
            }
            return this.CurrentFunction;
        }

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
            return m_ExprStack;
        }

        internal int getFunctionMatch(string str)
        {
            return m_FuncTable.GetFunctionMatch(str);
        }

        /// <summary>
        /// Looks up index 0, the first overload; consume and getArgAllowed reach the others through
        /// higher indices.
        /// </summary>
        internal SolmetorFunction FindFunction(string identifier)
        {
            return m_FuncTable.FindFunction(identifier, 0);
        }

        private void clearTokenMatch()
        {
            m_AllowFlags &= ~ALLOW_TOKEN_MATCH;
        }

        /// <summary>
        /// Length of the leading run of ASCII digits; the ch &lt;= 127 test excludes other Unicode
        /// digits that char.IsDigit accepts. Returns 0 for an empty string or a non-digit start.
        /// </summary>
        internal static int parseInt(string expr)
        {
            int len = expr.Length;
            for (int i = 0; i < expr.Length; i++)
            {
                char ch = expr[i];
                if (char.IsDigit(ch) && ch <= 127)
                {
                    continue;
                }
                len = i;
                break;
            }
            return len;
        }

        public static string FindIdentifier(string expr)
        {
            int len = ParseIdentifier(expr);
            return expr.Substring(0, len);
        }

        /// <summary>
        /// Letters count only as A to Z in either case, through isAlpha, while digits use
        /// char.IsDigit. An identifier may start with a digit here.
        /// </summary>
        public static int ParseIdentifier(string expr)
        {
            int len = expr.Length;
            for (int i = 0; i < expr.Length; i++)
            {
                char ch = expr[i];
                if (isAlpha(ch) || char.IsDigit(ch) || ch == '_')
                {
                    continue;
                }
                len = i;
                break;
            }
            return len;
        }

        internal static bool isAlpha(char ch)
        {
            bool is_alpha = false;
            ch = char.ToUpper(ch, CultureInfo.InvariantCulture);
            if (ch >= 'A' && ch <= 'Z')
            {
                is_alpha = true;
            }
            return is_alpha;
        }

        // Finds the closing parenthesis of the first function call in the expression.
        internal static int findFunction(string expr)
        {
            // Scanning starts at the first '(' and counts nesting, ignoring parentheses inside
            // double-quoted strings. Returns -1 if there is no '(' or it is never closed. For
            // 'F(G(1),")")' the result is the index of the last character.
            int pos = -1;
            int start = expr.IndexOf('(');
            if (start != -1)
            {
                bool instring = false;
                int nest = 0;
                for (int i = start; i < expr.Length; i++)
                {
                    char ch = expr[i];
                    if (instring)
                    {
                        if (ch == '\"')
                        {
                            instring = false;
                        }
                    }
                    else
                    {
                        if (ch == '(')
                        {
                            nest++;
                        }
                        else if (ch == ')')
                        {
                            nest--;
                            if (nest == 0)
                            {
                                pos = i;
                                break;
                            }
                        }
                        else if (ch == '\"')
                        {
                            instring = true;
                        }
                    }
                }
            }
            return pos;
        }

        /// <summary>
        /// Find the start and end position of an argument of the first function call in the expression.
        /// </summary>
        /// <param name="expr">The expression containing the function call.</param>
        /// <param name="argIndex">The index of the argument.</param>
        /// <returns>The start and end position of the argument, or null if not found.</returns>
        internal static int[] findArgPos(string expr, int argIndex)
        {
            // Argument bounds are taken at nesting depth 1, so commas inside nested calls or
            // strings are skipped. For 'F(1,G(2,3),4)' with argIndex 1, the result is [4, 10],
            // covering 'G(2,3)'. 'F()' with argIndex 0 gives [2, 2], an empty argument.
            int[] ret = null;
            int start = expr.IndexOf('(');
            if (start != -1)
            {
                bool instring = false;
                int nest = 0;
                int currentArg = 0;
                int argBegin = -1;
                int argEnd = -1;

                for (int i = start; i < expr.Length; i++)
                {
                    char ch = expr[i];
                    if (instring)
                    {
                        if (ch == '\"')
                        {
                            instring = false;
                        }
                    }
                    else
                    {
                        if (ch == '(')
                        {
                            nest++; //inner function
                            if (nest == 1 && currentArg == argIndex)
                            {
                                // Only argument 0 begins at the opening parenthesis; later ones
                                // begin after a depth-1 comma.
                                argBegin = i + 1;
                            }
                        }
                        else if (ch == ')')
                        {
                            nest--;
                            if (nest == 0 && currentArg == argIndex)
                            {
                                argEnd = i;
                                break;
                            }
                        }
                        else if (ch == ',')
                        {
                            if (nest == 1)
                            {
                                if (currentArg == argIndex)
                                {
                                    argEnd = i;
                                    break;
                                }
                                else
                                {
                                    currentArg++;
                                    if (currentArg == argIndex)
                                    {
                                        argBegin = i + 1;
                                    }
                                }
                            }
                        }
                        else if (ch == '\"')
                        {
                            instring = true;
                        }
                    }
                }

                // If the closing parenthesis is passed before the wanted argument, argEnd stays -1
                // and null is returned. For example, argIndex 2 of 'F(1,2)' gives null.
                if (argBegin != -1 && argEnd != -1)
                {
                    ret = new int[2];
                    ret[0] = argBegin;
                    ret[1] = argEnd;
                }
            }
            return ret;
        }

        public static string FindArg(string expr, int argIndex)
        {
            return findArg(expr, argIndex, null);
        }

        /// <summary>
        /// When the argument is missing, a default is built from the descriptor: an empty quoted
        /// string for strings, an absolute reference for cell-like types, or the number itself
        /// otherwise.
        /// </summary>
        internal static string findArg(string expr, int argidx, SolmetorFunctionArg argDesc)
        {
            string ret = null;
            int[] pos = findArgPos(expr, argidx);
            if (pos != null)
            {
                ret = expr.Substring(pos[0], pos[1] - pos[0]);
            }
            else if (argDesc != null)
            {
                switch (argDesc.Type)
                {
                    case SolmetorFunctionArgTypes.String:
                        ret = "\"\"";
                        break;

                    case SolmetorFunctionArgTypes.Cell:
                    case SolmetorFunctionArgTypes.CellPos:
                    case SolmetorFunctionArgTypes.Image:
                    case SolmetorFunctionArgTypes.Model:
                        {
                            // The low 16 bits give the column index into s_UpperCase and bits 16
                            // to 27 the row, so a DefaultValue of 0x00050002 gives '$C$5'.
                            int x = argDesc.DefaultValue & 0xFFFF;
                            int y = (argDesc.DefaultValue >> 16) & 0xFFF;
                            string col = s_UpperCase.Substring(x, x + 1 - x);
                            ret = "$" + col + "$" + y.ToString(CultureInfo.InvariantCulture);
                        }
                        break;

                    default:
                        // The number is formatted with the current culture, unlike the invariant
                        // culture used elsewhere in this class.
                        ret = argDesc.DefaultValue.ToString(CultureInfo.CurrentCulture);
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Splices newarg between the argument's bounds and returns null when the argument is
        /// absent. Replacing argument 1 of 'F(1,2)' with '7' gives 'F(1,7)'.
        /// </summary>
        public static string ReplaceArg(string expr, int argidx, string newarg)
        {
            int[] pos = findArgPos(expr, argidx);

            if (pos == null)
            {
                return null;
            }
            string before = expr.Substring(0, pos[0]);
            string after = expr.Substring(pos[1]);
            return before + newarg + after;
        }

        /// <summary>
        /// Reads an optional '$', one column letter, an optional '$' and up to three row digits,
        /// returning (column, row). If a part is missing, it returns (-1, -1). '$B$12' gives (1,
        /// 12), while 'AB3' gives (-1, -1) because only one letter is read and 'B' is not a digit.
        /// </summary>
        internal static Point parseReference(string cellref)
        {
            Point refPt = new Point(-1, -1);
            int x, y;
            string expr = cellref;

            char ch = expr[0];
            if (ch == '$')
            {
                expr = expr.Substring(1);
                if (expr.Length == 0)
                {
                    return refPt;
                }
                ch = expr[0];
            }

            if (isAlpha(ch))
            {
                x = s_UpperCase.IndexOf(char.ToUpper(ch, CultureInfo.InvariantCulture));
                expr = expr.Substring(1);
                if (expr.Length == 0)
                {
                    return refPt;
                }
                ch = expr[0];
                if (ch == '$')
                {
                    expr = expr.Substring(1);
                    if (expr.Length == 0)
                    {
                        return refPt;
                    }
                }
                int nlen = parseInt(expr);
                if (nlen > 0)
                {
                    nlen = Math.Min(nlen, 3);
                    string digits = expr.Substring(0, nlen);
                    y = int.Parse(digits, CultureInfo.InvariantCulture);
                    refPt = new Point(x, y);
                }
            }
            return refPt;
        }

        /// <summary>
        /// Returns Empty for null or empty text without parsing. Otherwise it parses the whole text
        /// inside fd at argIndex and classifies the found flags.
        /// </summary>
        public static ExpressionTypes GetExprType(SolmetorFunctionTable funcTable, Sensor.SolmetorProcessorConstants procConst,
            string expr, SolmetorFunction fd, int argIndex)
        {
            ExpressionTypes ret = ExpressionTypes.Empty;
            if (expr != null && expr.Length > 0)
            {
                SolmetorParse tmp = SolmetorParse.Parse(funcTable, procConst, expr, expr.Length, 0,
                    SolmetorCellLocation.Invalid, fd, argIndex, null);

                ret = tmp.ExpressionType;
            }
            return ret;
        }
    }
}
