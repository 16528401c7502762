namespace Cognex.InSight.Internal
{

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This class implements the functionality behind the OCRMax expression editor dialog--a
    /// basic spreadsheet editor.
    /// 
    /// For now, this class extends SolmetorOcrMaxExpressionEditorBase to implement most of 
    /// functionality of the strongly-typed views that are bound to the OCRMax editor dialog.
    /// 
    /// However, there exist OCRMax expressions like "OCRMaxSettings" which are invalid
    /// or simply fail to parse out with this current implementation.
    /// </summary>
    [Guid("F6704779-E922-4E3A-BC92-787A3CC50852")]
    public class SolmetorOcrMaxSpreadsheetExpressionEditor : SolmetorOcrMaxExpressionEditorBase, ISolmetorOcrMaxExpressionEditor
    {
        public delegate void ArgUpdateHandler();

        public SolmetorOcrMaxSpreadsheetExpressionEditor(SolmetorInSight inSight, SolmetorCellLocation ocrMaxLocation, Func<string> getOcrMaxExpressionDelegate)
            : base(inSight, ocrMaxLocation, getOcrMaxExpressionDelegate)
        {
        }

        public ArgUpdateHandler ArgUpdateDelegate { get; set; }

        /////////////////////////////////////////////////////////////////////////////////////////
        // Internal utilities for functionality related to the hosting spreadsheet cell.
        /////////////////////////////////////////////////////////////////////////////////////////

        protected bool IsOcrMaxArgumentReadonly(string ocrMaxExpression, int helpId)
        {
            // Any argument that is not a plain number, such as a cell reference or a missing
            // argument that comes back as null, counts as read-only.
            string value = this.ParseArgumentExpression(ocrMaxExpression, helpId);
            return !this.IsNumericConstant(value);
        }

        protected bool IsOcrMaxArgumentReadonly(int helpId)
        {
            return this.IsOcrMaxArgumentReadonly(OcrMaxExpression, helpId);
        }

        protected string UpdateOcrMaxArgument(string currentExpression, int helpId, string newArgumentValue)
        {
            // The argument index is looked up in the current expression, not in currentExpression.
            // Replacing an argument keeps its position, so the index stays the same across the
            // chained updates.
            SolmetorFunctionArg argument = this.FindArgument(OcrMaxExpression, helpId);
            return null == argument ? currentExpression : SolmetorParse.ReplaceArg(currentExpression, argument.Index, newArgumentValue);
        }

        /////////////////////////////////////////////////////////////////////////////////////////
        // Implementation (ISolmetorOcrMaxExpressionEditor)
        /////////////////////////////////////////////////////////////////////////////////////////

        public bool IsParameterReadOnly(SolmetorOcrMaxAutoTune.LockableParameter lockableParameter)
        {
            //   - if the attribute locked explicit specified in output, then locked
            //   - If expected but missing (error recovery) then locked
            string expression = this.OcrMaxExpression;
            if (String.IsNullOrEmpty(expression))
            {
                return true;
            }

            // OCRMax arguments are locked one by one by their own text. Settings parameters are
            // all locked together whenever a settings cell is referenced.
            if (this.IsOCRMaxParameter(lockableParameter))
            {
                SolmetorFunctionArg[] arguments = this.FindArguments(expression, lockableParameter);

                // Protect against some error cases (e.g., bad lexicon, parse errors, invalid OCRMax cell, unrecognized setting, etc.)
                if (null == arguments || 0 == arguments.Length)
                {
                    // Protect us against this. If the argument does not exist, whatever the case it is locked.
                    return true;
                }
                // For space insert mode, if either of its two arguments is not a constant, the
                // whole parameter is locked.
                foreach (SolmetorFunctionArg arg in arguments)
                {
                    string argumentExpression = SolmetorParse.FindArg(expression, arg.Index);
                    if (!this.IsNumericConstant(argumentExpression))
                    {
                        return true;
                    }
                }
                return false;
            }
            else // OCRMaxSettings
            {
                // Settings parameters are read-only when the settings come from a referenced cell.
                return this.OcrMaxSettingsLocation.IsValid;
            }
        }

        private static Array LockedParameterValues
        {
            get
            {
                List<SolmetorOcrMaxAutoTune.LockableParameter> parameters = new List<SolmetorOcrMaxAutoTune.LockableParameter>();
                // Reads the enum's static fields to list every LockableParameter value.
                System.Reflection.FieldInfo[] fields = 
                    typeof(SolmetorOcrMaxAutoTune.LockableParameter).GetFields(
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
                foreach (System.Reflection.FieldInfo field in fields)
                {
                    parameters.Add((SolmetorOcrMaxAutoTune.LockableParameter)field.GetValue(null));
                }
                return parameters.ToArray();
            }
        }

        public SolmetorOcrMaxAutoTune.LockableParameter[] ReadOnlyParameters
        {
            get
            {
                List<SolmetorOcrMaxAutoTune.LockableParameter> result = new List<SolmetorOcrMaxAutoTune.LockableParameter>();
                foreach (SolmetorOcrMaxAutoTune.LockableParameter lockableParameter in SolmetorOcrMaxSpreadsheetExpressionEditor.LockedParameterValues)
                {
                    // PARAMETER_COUNT is a count marker rather than a parameter, so it is skipped.
                    if (SolmetorOcrMaxAutoTune.LockableParameter.PARAMETER_COUNT == lockableParameter)
                    {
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

        bool ISolmetorOcrMaxExpressionEditor.GetLocalizedNameAndHelpText(SolmetorOcrMaxAutoTune.LockableParameter lockableParam, out string name, out string help)
        {
            return this.GetLocalizedNameAndHelpText(lockableParam, out name, out help);
        }

        public void UpdateSettings(string ocrMaxSettings, SolmetorOcrMaxAutoTune.SpaceSettings spacingArguments)
        {
            try
            {
                string currentExpression = this.OcrMaxExpression;
                string newExpression = currentExpression;
                // Each spacing argument is rewritten only when it currently holds a number, so
                // arguments that hold references are left as they are.
                if (null != spacingArguments)
                {
                    if (!this.IsOcrMaxArgumentReadonly(newExpression, SpaceInsertID))
                    {
                        newExpression = this.UpdateOcrMaxArgument(
                            newExpression,
                            SpaceInsertID,
                            spacingArguments.InsertMode.ToString(CultureInfo.InvariantCulture));
                    }
                    if (!this.IsOcrMaxArgumentReadonly(newExpression, SpaceScoreModeID))
                    {
                        newExpression = this.UpdateOcrMaxArgument(
                            newExpression,
                            SpaceScoreModeID,
                            spacingArguments.ScoreMode.ToString(CultureInfo.InvariantCulture));
                    }

                    if (!this.IsOcrMaxArgumentReadonly(newExpression, SpaceMinWidthID))
                    {
                        newExpression = this.UpdateOcrMaxArgument(
                            newExpression,
                            SpaceMinWidthID,
                            spacingArguments.SpaceMinWidth.ToString(CultureInfo.InvariantCulture));
                    }
                    if (!this.IsOcrMaxArgumentReadonly(newExpression, SpaceMaxWidthID))
                    {
                        newExpression = this.UpdateOcrMaxArgument(
                            newExpression,
                            SpaceMaxWidthID,
                            spacingArguments.SpaceMaxWidth.ToString(CultureInfo.InvariantCulture));
                    }
                }

                // Nothing is sent to the camera when no argument changed.
                if (0 != String.Compare(newExpression, currentExpression, false, CultureInfo.InvariantCulture))
                {
                    var cellLocation = this.CellLocation;
                    // A location of (-1,-1) marks a pending expression with no host cell. It is
                    // run once instead, and the caller is notified through ArgUpdateDelegate.
                    if (cellLocation.Column == -1 && CellLocation.Row == -1)
                    {
                        this.InSight.GetInternalIsp().SendRunSingleRun(newExpression, false, true);
                        if (null != this.ArgUpdateDelegate)
                        {
                            this.ArgUpdateDelegate();
                        }
                    }
                    else
                    {
                        // Any failure in this method, including a failed send, is swallowed and
                        // leaves the expression as it was.
                        this.InSight.SetExpression(this.CellLocation, newExpression, true);
                    }
                }
            }
            catch (System.Exception)
            {
                // Ignored.  It is likely an error occurred which would have
                // be caused by something which if would otherwise cause the current
                // state to be in an invalid state, like the dialog editors being bound
                // to proper information.
            }
        }
    }
}
