/*
 * Edits the arguments of an OCRMax function and its OCRMaxSettings function by writing new values
 * into the spreadsheet control cells those arguments reference. Arguments are located by help ID
 * and then followed to an editable control: an integer or float edit box, a list box, a check box,
 * or a Switch cell whose first argument refers to a list box. Numeric constants and references to
 * anything else count as read-only and are left unchanged. UpdateSettings first writes the spacing
 * values into the OCRMax arguments and then copies matching arguments from a new OCRMaxSettings
 * expression. The read-only queries walk the same resolution path, so the editor reports as locked
 * exactly what the update path would skip.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using static Cognex.InSight.Internal.SolmetorOcrMaxAutoTune;
using Cognex.InSight.Net;
using System.Globalization;

using SolmetorIS = Cognex.InSight;
#endregion Using Directives

namespace Cognex.Telvaren.InSight.Controls.OCRMax
{
    /// <summary>
    /// InSight, OcrMaxExpression, OcrMaxSettingsLocation, FindArgument, FindArguments,
    /// IsOCRMaxParameter, IsNumericConstant and ParseArgumentExpression are not declared in this
    /// class and are used as given.
    /// </summary>
    internal sealed class TelvarenOCRMaxExpressionEditor : SolmetorOcrMaxExpressionEditorBase, ISolmetorOcrMaxExpressionEditor
    {
        /// <summary>
        /// These help IDs select the four space-insertion arguments of OCRMax. FindArgument matches
        /// them against each argument's HelpID, so they must equal the function table's values
        /// exactly.
        /// </summary>
        private const int ReplayInsertSpacesIfScoreIsLowerHelpId = 318247673;
        private const int ReplayInsertSpacesUsingScoringModeHelpId = 4858;
        private const int ReplaySpaceMinWidthHelpId = 4859;
        private const int ReplaySpaceMaxWidthHelpId = 4860;

        /// <summary>
        /// Returns an empty string instead of null when the results hold no cell at the location,
        /// so callers can test the result with IsNullOrEmpty.
        /// </summary>
        private static string GetOcrMaxExpression(SolmetorInSight inSight, SolmetorCellLocation ocrMaxLocation)
        {
            var cell = inSight.Results.Cells[ocrMaxLocation];
            if (cell == null) return string.Empty;

            return cell.GetExpression();
        }

        public static readonly Int16[] FunctionsNeededForOCRMax = 
        { 
            5033, 
            5034 
        };

        /// <summary>
        /// Returns the settings cell's expression only if that cell really holds OCRMaxSettings,
        /// and an empty string in every other case. Callers therefore treat "no settings" and
        /// "wrong function" the same way.
        /// </summary>
        private string OcrMaxSettingsExpression
        {
            get
            {
                SolmetorCell cell = null;
                if (OcrMaxSettingsLocation.IsValid)
                {
                    cell = InSight.GetInternalIsp().Results.Cells[OcrMaxSettingsLocation];
                }

                if (cell == null || String.IsNullOrEmpty(cell.Expression))
                {
                    // The cached cell is missing or has no expression text, so the expression of
                    // this single cell is requested from the sensor. The cell is then looked up
                    // again, because the earlier lookup may have returned null.
                    InSight.GetInternalIsp().SendGetExpressions(new SolmetorCellRange(OcrMaxSettingsLocation), true);

                    cell = InSight.GetInternalIsp().Results.Cells[OcrMaxSettingsLocation];
                }

                if (cell != null)
                {
                    // verify it's the right function
                    var currentFunction = InSight.GetInternalIsp().FunctionTable.FindFunction(cell.Expression);
                    // FindFunction resolves the function named by the expression. Comparing the
                    // two table entries by reference rejects a cell that holds any other function,
                    // so its arguments are never edited as settings.
                    var expectedFunction = InSight.GetInternalIsp().FunctionTable.FindFunction("OCRMaxSettings");
                    if (!object.ReferenceEquals(currentFunction, expectedFunction))
                    {
                        cell = null;
                    }
                }

                if (cell == null) return string.Empty;
                                
                return cell.Expression;
            }
        }


        /// <summary>
        /// Maps an argument's text to the location of the control a user can change, or to Invalid.
        /// Plain constants, empty cells, formulas and exceptions all give Invalid. For example, if
        /// the argument is B5 and B5 holds Switch(A5, ...) where A5 is a list box, the result is
        /// A5, not B5.
        /// </summary>
        private SolmetorCellLocation DereferenceEditControl(string argumentExpression)
        {
            // Cell may be a constant or a reference to a control cell
            try
            {
                SolmetorCellLocation argumentCellLoc = SolmetorCellLocation.TryParse(argumentExpression);
                if (!argumentCellLoc.IsValid)
                {
                    return SolmetorCellLocation.Invalid;
                }

                SolmetorCell argumentCell = InSight.Results.Cells[argumentCellLoc];
                if (argumentCell == null)
                {
                    return SolmetorCellLocation.Invalid;
                }

                // These four control types are the ones UpdateArgument knows how to write, so only
                // they count as directly editable.
                if (argumentCell is SolmetorCellEditInt || argumentCell is SolmetorCellEditFloat
                    || argumentCell is SolmetorCellListBox || argumentCell is SolmetorCellCheckBox)
                {
                    return argumentCellLoc;
                }

                if (!string.IsNullOrEmpty(argumentCell.Expression))
                {
                    string funcName = SolmetorParse.FindIdentifier(argumentCell.Expression);
                    // The comparison ignores case and uses the invariant culture, so Switch,
                    // SWITCH and switch all match.
                    if (string.Compare(funcName, "switch", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        string switchInput = SolmetorParse.FindArg(argumentCell.Expression, 0);
                        var switchInputLoc = SolmetorCellLocation.TryParse(switchInput);

                        if (switchInputLoc.IsValid)
                        {
                            argumentCell = InSight.Results.Cells[switchInputLoc];
                            if (argumentCell is SolmetorCellListBox)
                            {
                                return switchInputLoc;
                            }
                        }
                    }
                }

                return SolmetorCellLocation.Invalid;
            }
            catch (Exception)
            {
                return SolmetorCellLocation.Invalid;
            }
        }

        /// <summary>
        /// General implementation for parameters
        /// </summary>
        public SolmetorCellLocation[] GetParameterReferences(LockableParameter parameter)
        {
            // OCRMax parameters are read from the OCRMax expression, and all others from the
            // OCRMaxSettings expression.
            var ocrMaxExpr = IsOCRMaxParameter(parameter) ? OcrMaxExpression : OcrMaxSettingsExpression;

            if (string.IsNullOrEmpty(ocrMaxExpr)) return new SolmetorCellLocation[0];

            var args = FindArguments(ocrMaxExpr, parameter);

            if (args == null || args.Length == 0) return new SolmetorCellLocation[0];

            var locations = new SolmetorCellLocation[args.Length];

            // now we need to check if the argument is a control cell, a switch, or a constant
            for (int i = 0; i < args.Length; i++)
            {
                string argumentExpression = ParseArgumentExpression(ocrMaxExpr, args[i].HelpID);

                // Cell may be a constant or a reference to a control cell
                locations[i] = DereferenceEditControl(argumentExpression);
            }

            return locations;
        }

        /// <summary>
        /// An argument is read-only when it is a numeric constant or when no editable control can
        /// be reached from it, for example a reference to a cell holding an ordinary formula.
        /// </summary>
        private bool IsArgumentReadOnly(string argumentExpression)
        {
            if (IsNumericConstant(argumentExpression))
            {
                return true;
            }

            return !DereferenceEditControl(argumentExpression).IsValid;
        }

        /// <summary>
        /// A help ID the function lacks counts as read-only, so update callers skip arguments that
        /// this function variant does not have.
        /// </summary>
        private bool IsArgumentReadOnly(string expression, int argumentHelpId)
        {
            var argument = FindArgument(expression, argumentHelpId);

            if (argument == null)
            {
                return true;
            }

            var argumentExpression = SolmetorParse.FindArg(expression, argument.Index);
            return IsArgumentReadOnly(argumentExpression);
        }

        /// <summary>
        /// Parses newValue according to the type of the referenced control, using the invariant
        /// culture, and sends a set command only when the value differs from the current one.
        /// Constants and text that is not a cell reference return silently.
        /// </summary>
        private void UpdateArgument(string expression, SolmetorFunctionArg argument, string newValue)
        {
            var argumentExpression = SolmetorParse.FindArg(expression, argument.Index);

            if (IsNumericConstant(argumentExpression)) return;

            SolmetorCellLocation argumentCellLoc = SolmetorCellLocation.TryParse(argumentExpression);
            if (!argumentCellLoc.IsValid) return;

            SolmetorCell argumentCell = InSight.Results.Cells[argumentCellLoc];
            try
            {
                if (argumentCell is SolmetorCellEditInt)
                {
                    var val = int.Parse(newValue, CultureInfo.InvariantCulture);
                    if (val != (argumentCell as SolmetorCellEditInt).Value) InSight.SetInteger(argumentCellLoc, val);
                }
                else if (argumentCell is SolmetorCellEditFloat)
                {
                    var val = float.Parse(newValue, CultureInfo.InvariantCulture);
                    if (val != (argumentCell as SolmetorCellEditFloat).Value) InSight.SetFloat(argumentCellLoc, val);
                }
                else if (argumentCell is SolmetorCellListBox)
                {
                    var val = int.Parse(newValue, CultureInfo.InvariantCulture);
                    if (val != (argumentCell as SolmetorCellListBox).Value) InSight.SetListBoxIndex(argumentCellLoc, val);
                }
                else if (argumentCell is SolmetorCellCheckBox)
                {
                    var val = int.Parse(newValue, CultureInfo.InvariantCulture);
                    // Any nonzero integer checks the box; for example "2" becomes true and "0"
                    // becomes false.
                    var chk = val != 0;
                    if (chk != (argumentCell as SolmetorCellCheckBox).Checked) InSight.SetCheckBox(argumentCellLoc, chk);
                }
                else if (argumentCell != null && !string.IsNullOrEmpty(argumentCell.Expression))
                {
                    // Not a standard edit cell, check to see if it's an indirect reference loading a list box
                    string funcName = SolmetorParse.FindIdentifier(argumentCell.Expression);
                    if (string.Compare(funcName, "switch", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        // Try resolve indirect reference to list box
                        var switchExpression = argumentCell.Expression;
                        var switchInput = SolmetorParse.FindArg(argumentCell.Expression, 0);
                        var switchInputLoc = SolmetorCellLocation.TryParse(switchInput);

                        if (switchInputLoc.IsValid)
                        {
                            argumentCell = InSight.Results.Cells[switchInputLoc];
                            if (argumentCell is SolmetorCellListBox)
                            {
                                var val = int.Parse(newValue, CultureInfo.InvariantCulture);
                                // From argument index 2 onward, the Switch arguments are read as
                                // (choice, link) pairs, and the first pair whose link equals
                                // newValue gives the list box index. For example, with arguments 2
                                // to 5 being 0, 10, 1, 20 and newValue 20, the pair (0, 10) is
                                // skipped, i becomes 4, the pair (1, 20) matches, and the list box
                                // is set to 1.
                                int i = 2;
                                while (true)
                                {
                                    var choice = int.Parse(SolmetorParse.FindArg(switchExpression, i));
                                    var link = int.Parse(SolmetorParse.FindArg(switchExpression, i + 1));

                                    if (link == val)
                                    {
                                        if (choice != (argumentCell as SolmetorCellListBox).Value) InSight.SetListBoxIndex(switchInputLoc, choice);
                                        break;
                                    }

                                    i += 2;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so one bad argument does not stop the remaining
                // updates made by the callers.
                TelvarenApplication.LogCriticalException("UpdateArgument", ex);   
            }
        }

        /// <summary>
        /// Does nothing when the expression has no argument with this help ID.
        /// </summary>
        private void UpdateArgument(string expression, int helpId, string newValue)
        {
            var argument = FindArgument(expression, helpId);

            if (argument == null)
            {
                return;
            }

            UpdateArgument(expression, argument, newValue);
        }

        /// <summary>
        /// Writes the four spacing values into the controls behind the OCRMax arguments. The values
        /// are formatted with the invariant culture so that UpdateArgument's invariant parse reads
        /// them back unchanged. The expression is read once, and all four updates resolve against
        /// that same text.
        /// </summary>
        private void UpdateOcrMax(SpaceSettings spacingArguments)
        {
            try
            {
                var ocrMaxExpr = OcrMaxExpression;

                if (spacingArguments == null) return;

                // Each value is checked for read-only before it is written, so constants and
                // formula references keep their current values.
                if (!IsArgumentReadOnly(ocrMaxExpr, ReplayInsertSpacesIfScoreIsLowerHelpId))
                {
                    UpdateArgument(
                        ocrMaxExpr, 
                        ReplayInsertSpacesIfScoreIsLowerHelpId,
                        spacingArguments.InsertMode.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                if (!IsArgumentReadOnly(ocrMaxExpr, ReplayInsertSpacesUsingScoringModeHelpId))
                {
                    UpdateArgument(
                        ocrMaxExpr,
                        ReplayInsertSpacesUsingScoringModeHelpId,
                        spacingArguments.ScoreMode.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                if (!IsArgumentReadOnly(ocrMaxExpr, ReplaySpaceMinWidthHelpId))
                {
                    UpdateArgument(
                        ocrMaxExpr,
                        ReplaySpaceMinWidthHelpId,
                        spacingArguments.SpaceMinWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                if (!IsArgumentReadOnly(ocrMaxExpr, ReplaySpaceMaxWidthHelpId))
                {
                    UpdateArgument(
                        ocrMaxExpr,
                        ReplaySpaceMaxWidthHelpId,
                        spacingArguments.SpaceMaxWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("UpdateOcrMax", ex);   
            }
        }

        /// <summary>
        /// Copies argument values from a new OCRMaxSettings expression into the controls referenced
        /// by the existing one. Arguments are paired by HelpID, not by position. For example, if
        /// existing argument 3 has help ID H and the new function has H at index 5, the text of
        /// argument 5 of newExpression is written into the control behind existing argument 3.
        /// </summary>
        private void UpdateOcrMaxSettings(string newExpression)
        {
            try
            {
                if (string.IsNullOrEmpty(newExpression)) return;

                var existingExpression = OcrMaxSettingsExpression;
                // Without an existing settings cell there are no controls to write into, so the
                // new values are dropped.
                if (string.IsNullOrEmpty(existingExpression))
                {
                    return;
                }

                // Get existing expression's argument help ids and index
                var existingFunc = InSight.GetInternalIsp().FunctionTable.FindFunction(existingExpression);

                var newFunc = InSight.GetInternalIsp().FunctionTable.FindFunction(newExpression);

                // The loop walks the existing function's arguments, so arguments that only the new
                // function has are ignored.
                for (var newFuncArgIndex = 0; newFuncArgIndex < existingFunc.NumberOfArgs; newFuncArgIndex++)
                {
                    var existingFuncArg = existingFunc.GetArg(newFuncArgIndex);
                    var newFuncArg = FindArgument(newFunc, existingFuncArg.HelpID);

                    if (newFuncArg != null)
                    {
                        var newFuncArgExpr = SolmetorParse.FindArg(newExpression, newFuncArg.Index);
                        UpdateArgument(existingExpression, existingFuncArg, newFuncArgExpr);
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("UpdateOcrMaxSettings", ex);   
            }
        }

        /// <summary>
        /// Specific handler for individual parameters
        /// </summary>
        public bool IsParameterReadOnly(LockableParameter lockableParameter)
        {
            var ocrMaxExpr = IsOCRMaxParameter(lockableParameter) ? OcrMaxExpression : OcrMaxSettingsExpression;


            if (string.IsNullOrEmpty(ocrMaxExpr)) return true;

            var args = FindArguments(ocrMaxExpr, lockableParameter);

            if (args == null || args.Length == 0) return true;

            foreach (var arg in args)
            {
                var argExpression = SolmetorParse.FindArg(ocrMaxExpr, arg.Index);
                if (IsArgumentReadOnly(argExpression))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rebuilt on every read: reflection lists each public static field of LockableParameter
        /// and casts its value, so every such field must hold a LockableParameter or the cast
        /// throws. Each check can also send an expression request through OcrMaxSettingsExpression.
        /// </summary>
        public LockableParameter[] ReadOnlyParameters
        {
            get
            {
                var result = new List<LockableParameter>();
                var fields = typeof(LockableParameter).GetFields(BindingFlags.Public | BindingFlags.Static);
                var lockableParameters = fields.Select(@field => (LockableParameter)@field.GetValue(null)).ToList();
                foreach (var lockableParameter in lockableParameters)
                {
                    if (lockableParameter == LockableParameter.EnableSpaceInsertMode)
                    {
                        // Don't care about the OCRMaxSettings.SpaceMode
                        continue;
                    }

                    if (IsParameterReadOnly(lockableParameter))
                    {
                        result.Add(lockableParameter);
                    }
                }

                return result.ToArray();
            }
        }

        /// <summary>
        /// Publicly exposes the base class's implementation unchanged.
        /// </summary>
        public bool GetLocalizedNameAndHelpText(LockableParameter lockableParam, out string name, out string help)
        {
            return base.GetLocalizedNameAndHelpText(lockableParam, out name, out help);
        }

        /// <summary>
        /// The OCRMax spacing arguments are written before the settings arguments. Each step
        /// catches and logs its own errors, so a failure in the first does not prevent the second.
        /// </summary>
        public void UpdateSettings(string ocrMaxSettings, SpaceSettings spacingArguments)
        {
            UpdateOcrMax(spacingArguments);
            UpdateOcrMaxSettings(ocrMaxSettings);
        }
    }
}
