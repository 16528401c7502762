using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.Internal;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    /// <summary>
    /// This is a base forpretty much any protocol that doesnt have special input and output buffer control - such as Modbus,
    /// TCP/IP, UDP/IP, Serial, Telnet, etc... This is for protocols which only output a formatted string.
    /// </summary>
    public abstract class NativeProtocolBase : EasyBuilderProtocol, IFormatOutputStringProtocol
    {
        private SolmetorCellLocation mFormatStringLocation = SolmetorCellLocation.Invalid;

        public NativeProtocolBase(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {
            // The location stays invalid if the snippet has no FormatString tag, and every method
            // below checks IsValid before touching the cell.
            mFormatStringLocation = FindTaggedLocation("FormatString");

            UpdateSymbolicTags(false);

            // These handlers rebuild the format string before its referenced cells disappear;
            // DisposeInternal must unsubscribe both, or the system keeps this protocol alive and
            // keeps calling it.
            mEasyBuilderSystem.PreSnippetDelete += new PreToolDeleteEventHandler(mEasyBuilderSystem_PreToolDelete);
            mEasyBuilderSystem.PreToolPropertyDelete += new PreToolPropertyDeleteEventHandler(mEasyBuilderSystem_PreToolPropertyDelete);
        }

        public override void UpdateSymbolicTags(bool forceUpdate)
        {
            base.UpdateSymbolicTags(forceUpdate);

            mEasyBuilderSystem.SetSymbolicTag
            (
                mFormatStringLocation, 
                "Job.FormatString", 
                EZBuilderView.Resources.EZBuilderView.JobFormatString, 
                forceUpdate
            );
        }

        protected override void DisposeInternal()
        {
            mEasyBuilderSystem.PreSnippetDelete -= new PreToolDeleteEventHandler(mEasyBuilderSystem_PreToolDelete);
            mEasyBuilderSystem.PreToolPropertyDelete -= new PreToolPropertyDeleteEventHandler(mEasyBuilderSystem_PreToolPropertyDelete);

            base.DisposeInternal();
        }

        private void mEasyBuilderSystem_PreToolDelete(object sender, PreSnippetDeleteEventArgs e)
        {
            if (mFormatStringLocation.IsValid)
                HandleFormatStringToolDeletion(mEasyBuilderSystem.InSight, e, mFormatStringLocation);
        }

        private void mEasyBuilderSystem_PreToolPropertyDelete(object sender, PreToolPropertyDeleteEventArgs e)
        {
            if (mFormatStringLocation.IsValid)
                HandleFormatStringToolDeletion(mEasyBuilderSystem.InSight, e, mFormatStringLocation);
        }

        /// <summary>
        /// Creates the controls used to edit the formatted output string of this protocol.
        /// </summary>
        /// <returns>The list of edit controls.</returns>
        public override List<Control> GetEditControls()
        {
            List<Control> controls = new List<Control>();

            FormatOutputStringControl formatControl = new FormatOutputStringControl();
            formatControl.EZSystem = mEasyBuilderSystem;
            formatControl.Protocol = this;
            formatControl.Text = EZBuilderView.Resources.EZBuilderView.FormatOutputStringControlText;

            controls.Add(formatControl);

            return controls;
        }

        /// <summary> Here we build our hash table so we can store out settings somewhere. </summary>
        public override void Save(Hashtable props)
        {
            base.Save(props);

            // The expression is stored in tag form, not cell form, so Restore can map it back onto
            // cells that may sit at other locations.
            if (mFormatStringLocation.IsValid)
            {
                SolmetorCell formatCell = mEasyBuilderSystem.InSight.Results.Cells[mFormatStringLocation];

                if (formatCell != null)
                {
                    string tagFormatExpr =  mEasyBuilderSystem.ConvertExpressionToTags(formatCell.GetExpression());                    

                    props["FormatStringExpression"] = tagFormatExpr;
                }
            }
        }

        /// <summary> Here we restore the data from the hash table that was stored when we saved. </summary>
        public override void Restore(Hashtable props)
        {
            base.Restore(props);

            if (mFormatStringLocation.IsValid)
            {
                // Nothing is written when the key is missing or not a string, so the cell keeps
                // its current expression.
                if ((props["FormatStringExpression"] as string)!= null)
                {
                    string cellsExpression = mEasyBuilderSystem.ConvertExpressionToCells(props["FormatStringExpression"] as string);
                    mEasyBuilderSystem.InSight.SetExpression(mFormatStringLocation, cellsExpression, true);
                }
            }
        }

        /// <summary> Opens up the PropertySheet for editing the FormaString. </summary>
        public void EditFormatString()
        {
            if (mFormatStringLocation.IsValid)
            {
                Hashtable hash = new Hashtable();

                hash.Add("EasyBuilderSystem", mEasyBuilderSystem);
                hash.Add("SelectFormatBufferDialogType", typeof(SelectFormatBufferDialog));

                mEasyBuilderSystem.OpenPropertySheet(mFormatStringLocation, hash);
            }
        }

        // IFormatStringInterfaceMethods:

        /// <value>Gets the Formatted String Expression.</value>
        public string FormattedString
        {
            // Returns "#ERR" when there is no valid location, no system or no cell.
            get 
            {
                string formatString = "#ERR";

                if (mFormatStringLocation.IsValid && mEasyBuilderSystem != null)
                {
                    SolmetorCell formatStringCell = mEasyBuilderSystem.InSight.Results.Cells[mFormatStringLocation];

                    if (formatStringCell != null)
                        formatString = formatStringCell.Text;
                }
                return formatString;
            }
        }

        /// <value> The cell location of the formatstring cell. </value>
        public SolmetorCellLocation FormatStringLocation
        {
            get { return mFormatStringLocation; }
        }

        #region Static Functions (Duh)

        /// <summary> Handles the regeneration of the FormatString in response to deletions. </summary>
        /// <param name="insight"> The current insight object </param>
        /// <param name="iDeleteArgs"> 
        /// This is an IEasyBuilderDeleteArgs object. It contains the locations that will be deleted from the sensor.
        /// </param>
        /// <param name="formatStringCellLocation"> The cell location of the FormatString cell. </param>
        public static void HandleFormatStringToolDeletion(SolmetorInSight insight, IEasyBuilderDeleteArgs iDeleteArgs, SolmetorCellLocation formatStringCellLocation)
        {
            string sensor = String.Empty;
            string name = String.Empty;           

            FormatStringTerminator terminator = FormatStringTerminator.None;
            int type = 0;
            string delimiter = String.Empty;            

            string stringFormat = String.Empty;
            string stringName = String.Empty;
            string suffix = String.Empty;
            string prefix = String.Empty;
            string stringValue = String.Empty;

            List<string> splitExpression = new List<string>();
            List<string> objectDeletions = new List<string>();
            List<string> newExpressionStringPortions = new List<string>();
            StringfFormat[] patternFormat = new StringfFormat[0];
            List<StringfFormat> newFormatices = new List<StringfFormat>();

            if (insight != null && insight.Results != null)
            {
                SolmetorCellCollection cells = insight.Results.Cells;
                string expr = String.Empty;

                SolmetorCell fmtStringCell = cells[formatStringCellLocation];

                if (fmtStringCell != null)
                {
                    expr = fmtStringCell.GetExpression();
                    splitExpression = ParseFormatStringExpression(expr);

                    if (splitExpression.Count > 2)
                    {
                        string tempExpression = StripOffQuotes(splitExpression[0].ToString());                        
                        stringFormat = StringfFormat.ParseFormats(tempExpression, out patternFormat);

                        stringValue = splitExpression[0].ToString();
                        stringName = StripOffQuotes(splitExpression[1].ToString());
                        suffix = StripOffQuotes(splitExpression[splitExpression.Count - 1].ToString());

                        terminator = FormatStringController.DetermineTerminator(stringFormat);

                        // The type value is passed to DetermineDelimiter alongside the format;
                        // carriage return and line feed alone both map to 2, and CRLF to 4.
                        switch (terminator)
                        {
                            case FormatStringTerminator.CarriageReturnAndLineFeed:
                                type = 4;
                                break;
                            case FormatStringTerminator.CarriageReturn:
                                type = 2;
                                break;
                            case FormatStringTerminator.LineFeed:
                                type = 2;
                                break;
                            case FormatStringTerminator.None:
                                type = 0;
                                break;
                        }

                        delimiter = FormatStringController.DetermineDelimiter(stringFormat, type);
                    }
                }

                // Collects cell references at odd indexes that fall inside the deletion; arguments
                // that will not parse as a cell location are skipped.
                for (int i = 3; i < splitExpression.Count - 1; ++i)
                {
                    if (i % 2 == 1)
                    {
                        try
                        {
                            SolmetorCellLocation loc = new SolmetorCellLocation(splitExpression[i].ToString());

                            if (iDeleteArgs.Contains(loc))
                                objectDeletions.Add(splitExpression[i].ToString());
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }
                }

                newExpressionStringPortions.Clear();
                newFormatices.Clear();

                for (int i = 3; i < splitExpression.Count - 1; ++i)
                {
                    if (i % 2 == 1 && !objectDeletions.Contains(splitExpression[i]))
                    {
                        newExpressionStringPortions.Add(splitExpression[i]);
                        // Pattern entry i-1 belongs to the cell at index i; the label is kept only
                        // when the preceding pattern entry has a nonzero MaxStringLength.
                        patternFormat[i - 1].IncludeLabel = (patternFormat[i - 2].MaxStringLength != 0);
                        patternFormat[i - 1].Label = StripOffQuotes(splitExpression[i - 1].ToString());
                        newFormatices.Add(patternFormat[i - 1]);
                    }
                }

                StringBuilder format = new StringBuilder("FormatString(\"");
                StringBuilder names = new StringBuilder();

                // The leading %s prints the string argument ahead of the cells; each kept cell
                // then adds %s or %.0s for its label, its own format, and the delimiter between
                // cells but not after the last.
                format.Append("%s");
                names.Append(String.Format(",\"{0}\"", stringName));

                //add cells
                for (int i = 0; i < newExpressionStringPortions.Count; ++i)
                {
                    StringfFormat thisFormat = newFormatices[i];

                    if (thisFormat.IncludeLabel)
                        format.Append("%s");
                    else
                        format.Append("%.0s");

                    names.Append(String.Format(",\"{0}\"", thisFormat.Label));

                    format.Append(thisFormat.Format);

                    names.Append(',');                    
                    names.Append(newExpressionStringPortions[i].ToString());

                    if (i < newExpressionStringPortions.Count - 1)
                    {
                        format.Append(delimiter);
                    }
                }

                // The suffix goes before the terminator, and the terminator is written as escape
                // text (\r, \n) inside the quoted pattern, not as control characters.
                format.Append("%s");
                names.Append(String.Format(",\"{0}\"", suffix));

                switch (terminator)
                {
                    case FormatStringTerminator.CarriageReturn:
                        format.Append("\\r");
                        break;
                    case FormatStringTerminator.LineFeed:
                        format.Append("\\n");
                        break;
                    case FormatStringTerminator.CarriageReturnAndLineFeed:
                        format.Append("\\r\\n");
                        break;
                    case FormatStringTerminator.None:
                        break;
                }

                format.Append('"');
                format.Append(names.ToString());
                format.Append(")");

                WriteExpression(insight, formatStringCellLocation, format.ToString());
            }
        }                

        /// <summary> Breaks up an expression along the commas. </summary>
        /// <param name="expr"> The expression to split. </param>
        /// <returns> The arguments of the expression. </returns>
        private static List<string> ParseFormatStringExpression(string expr)
        {
            List<string> args = new List<string>();
            int i = 0;
            string tempExpr;

            do
            {
                // FindArg returns null past the last argument, which ends the loop.
                tempExpr = SolmetorParse.FindArg(expr, i++);                

                if (tempExpr != null)
                    args.Add(tempExpr);
            } while (tempExpr != null);

            return args;
        }

        /// <summary> This strips off the begining and ending quotations off of a string if they exist. </summary>
        /// <param name="inputString"> The string to strip off the begining and ending quotes. </param>
        private static string StripOffQuotes(string inputString)
        {
            string resultString = inputString;

            // Assumes a non-empty string; an empty argument would index out of range here.
            if (resultString[resultString.Length - 1] == '"')
                resultString = resultString.Substring(0, resultString.Length - 1);

            if (resultString[0] == '"')
                resultString = resultString.Substring(1, resultString.Length - 1);

            return resultString;
        }

        /// <summary> Writes the expression into the cell if the cell's expression differs. </summary>
        /// <param name="insight"> The current insight object. </param>
        /// <param name="loc"> The location of the cell to write. </param>
        /// <param name="expr"> The expression to write into the cell. </param>
        private static void WriteExpression(SolmetorInSight insight, SolmetorCellLocation loc, string expr)
        {
            SolmetorCell thisCell = insight.Results.Cells[loc];

            // The stored expression is lowercased before the comparison, so any uppercase
            // character in the new expression makes the write happen.
            if (thisCell == null || !(thisCell.GetExpression().ToLower().Equals(expr)))
            {
                // After a flatten, all cells in an adorner have been removed, 
                // and may not be present in the list of cells at runtime start.

                // Expected: Multiple deleting and flattening an adorner, may cause the GetCell above
                // to return null because all the cells in the adorner are no longer present (flattened)

                // Unexpected: any other modification of Cells not in an adorner will result in an
                // exception, the exception should not be trapped.

                try
                {
                    // A protected cell is skipped without error; other exceptions propagate.
                    insight.SetExpression(loc, expr, true);
                }
                catch (SolmetorCellProtectionException)
                {
                }
            }
        }

        #endregion Static Functions (Duh)
   }
}
