using Cognex.InSight;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Spreadsheet-backed editor: reports which parameters can be changed and writes space settings
    /// back to the cell or runs them directly.
    /// </summary>
    [Guid("F6704779-E922-4E3A-BC92-787A3CC50852")]
    public class SolmetorOcrMaxSpreadsheetExpressionEditor : SolmetorOcrMaxExpressionEditorBase, ISolmetorOcrMaxExpressionEditor
    {
        public delegate void ArgUpdateHandler();

        public ArgUpdateHandler ArgUpdateDelegate { get; set; }

        public SolmetorOcrMaxSpreadsheetExpressionEditor(SolmetorInSight inSight, SolmetorCellLocation ocrMaxLocation, System.Func<string> getOcrMaxExpressionDelegate)
            : base(inSight, ocrMaxLocation, getOcrMaxExpressionDelegate)
        {
        }

        /// <summary>
        /// Determines if the argument value can be overwritten.
        /// Some dialogs are set up to overwrite certain OCRMax parameters, and this allows us to ensure that we don't do that.
        /// </summary>
        /// <param name="ocrMaxExpression"></param>
        /// <param name="helpId"></param>
        /// <returns>True if the argument is read only, false otherwise.</returns>
        protected bool IsOcrMaxArgumentReadonly(string ocrMaxExpression, int helpId)
        {
            string expr = ParseArgumentExpression(ocrMaxExpression, helpId);
            // Anything that is not a plain numeric constant, including a missing argument, is
            // read-only so a reference or formula is never overwritten.
            return !IsNumericConstant(expr);
        }

        /// <summary>
        /// Determines if the argument value can be overwritten.
        /// Some dialogs are set up to overwrite certain OCRMax parameters, and this allows us to ensure that we don't do that.
        /// </summary>
        /// <param name="helpId"></param>
        /// <returns>True if the argument is read only, false otherwise.</returns>
        protected bool IsOcrMaxArgumentReadonly(int helpId)
        {
            return IsOcrMaxArgumentReadonly(this.OcrMaxExpression, helpId);
        }

        protected string UpdateOcrMaxArgument(string currentExpression, int helpId, string newArgumentValue)
        {
            // The argument index is taken from the current cell expression while the replacement
            // is applied to currentExpression, so both must share the same argument layout.
            var arg = FindArgument(OcrMaxExpression, helpId);
            if (arg == null) return currentExpression;

            return SolmetorParse.ReplaceArg(currentExpression, arg.Index, newArgumentValue);
        }

        /// <summary>
        /// Determine if a SolmetorOcrMaxAutoTune.LockableParameter argument/parameter is read only in the spreadsheet.
        /// </summary>
        /// <param name="lockableParameter"></param>
        /// <returns></returns>
        public bool IsParameterReadOnly(SolmetorOcrMaxAutoTune.LockableParameter lockableParameter)
        {
            string expression = OcrMaxExpression;
            // With no expression nothing can be edited, so every parameter is read-only.
            if (string.IsNullOrEmpty(expression))
                return true;

            // Check for parameters that should be in OCRMax function
            if (IsOCRMaxParameter(lockableParameter))
            {
                SolmetorFunctionArg[] args = this.FindArguments(expression, lockableParameter);
                if (args == null || args.Length == 0)
                    return true; // If argument is not available, return true

                foreach (var arg in args)
                {
                    string argExpression = SolmetorParse.FindArg(expression, arg.Index);
                    if (!this.IsNumericConstant(argExpression))
                        return true;  // Read only if one of the argument is not constant
                }
                return false; // Otherwise, check passed and settable.
            }

            // Parameters stored in OCRMaxSettings are read-only whenever an external settings cell
            // is linked, since their values then come from that cell.
            return OcrMaxSettingsLocation.IsValid;
        }

        private static System.Array LockedParameterValues
        {
            get { return System.Enum.GetValues(typeof(SolmetorOcrMaxAutoTune.LockableParameter)); }
        }

        public SolmetorOcrMaxAutoTune.LockableParameter[] ReadOnlyParameters
        {
            get
            {
                List<SolmetorOcrMaxAutoTune.LockableParameter> result = new List<SolmetorOcrMaxAutoTune.LockableParameter>();
                foreach (SolmetorOcrMaxAutoTune.LockableParameter parameter in LockedParameterValues)
                {
                    // PARAMETER_COUNT is a count marker in the enum rather than a parameter, so it
                    // is skipped.
                    if (parameter == SolmetorOcrMaxAutoTune.LockableParameter.PARAMETER_COUNT)
                        continue;

                    if (IsParameterReadOnly(parameter))
                        result.Add(parameter);
                }
                return result.ToArray();
            }
        }

        #region ISolmetorOcrMaxExpressionEditor implementation

        bool ISolmetorOcrMaxExpressionEditor.GetLocalizedNameAndHelpText(SolmetorOcrMaxAutoTune.LockableParameter lockableParam, out string name, out string help)
        {
            return this.GetLocalizedNameAndHelpText(lockableParam, out name, out help);
        }

        /// <summary>
        /// Only writable spacing arguments are replaced; each check runs against the partly updated
        /// expression, so earlier replacements must keep argument positions unchanged. The settings
        /// string is not applied here.
        /// </summary>
        public void UpdateSettings(string ocrMaxSettings, SolmetorOcrMaxAutoTune.SpaceSettings spacingArguments)
        {
            try
            {
                string ocrMaxExpression = this.OcrMaxExpression;
                string expression = ocrMaxExpression;

                if (spacingArguments != null)
                {
                    if (!IsOcrMaxArgumentReadonly(expression, SpaceInsertID))
                        expression = UpdateOcrMaxArgument(expression, SpaceInsertID, spacingArguments.InsertMode.ToString(CultureInfo.InvariantCulture));
                    if (!IsOcrMaxArgumentReadonly(expression, SpaceScoreModeID))
                        expression = UpdateOcrMaxArgument(expression, SpaceScoreModeID, spacingArguments.ScoreMode.ToString(CultureInfo.InvariantCulture));
                    if (!IsOcrMaxArgumentReadonly(expression, SpaceMinWidthID))
                        expression = UpdateOcrMaxArgument(expression, SpaceMinWidthID, spacingArguments.SpaceMinWidth.ToString(CultureInfo.InvariantCulture));
                    if (!IsOcrMaxArgumentReadonly(expression, SpaceMaxWidthID))
                        expression = UpdateOcrMaxArgument(expression, SpaceMaxWidthID, spacingArguments.SpaceMaxWidth.ToString(CultureInfo.InvariantCulture));
                }

                // Ordinal, case-sensitive compare so that any textual change is sent and an
                // unchanged expression sends nothing.
                if (string.Compare(expression, ocrMaxExpression, false, CultureInfo.InvariantCulture) != 0)
                {
                    // A location of column -1 and row -1 means no sheet cell backs the editor, so
                    // the expression is run once on the device instead of stored, and listeners
                    // are told the arguments changed.
                    if (this.CellLocation.Column == -1 && this.CellLocation.Row == -1)
                    {
                        this.InSight.GetInternalIsp().SendRunSingleRun(expression, false, true);

                        if (ArgUpdateDelegate != null)
                            ArgUpdateDelegate();
                    }
                    else
                    {
                        this.InSight.SetExpression(CellLocation, expression, true);
                    }
                }
            }
            catch (Exception) { }
        }
        #endregion
    }
}
