/*
 * Maps OCRMax autotune lockable parameters to help IDs of function arguments and reads argument
 * values out of an OCRMax cell expression. The expression is never stored: every read calls the
 * delegate given to the constructor, so each lookup sees the current cell text. Parameters are
 * resolved through the private help ID table, then by help ID against the argument lists that
 * InSight's function table holds for named functions. The external font and settings properties
 * feed the expression through ParseZeroOrCellReferenceArg, which yields a cell location or the
 * invalid location.
 */
using Cognex.InSight;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Base class for OCRMax expression editors; it holds the InSight connection, the OCRMax cell
    /// location and the expression source that derived editors read and rewrite.
    /// </summary>
    [Guid("0EADA81B-328D-430A-94F7-354B87D9A34C")]
    public class SolmetorOcrMaxExpressionEditorBase
    {
        /// <summary>
        /// Invoked on every read of OcrMaxExpression; nothing here caches its result.
        /// </summary>
        private readonly Func<string> mGetOcrMaxExpressionDelegate;

        /// <summary>
        /// Help ID of the argument that refers to a cell holding an external font;
        /// ParseExternalFontLocation looks it up.
        /// </summary>
        public const int ExternalFontID = 4847;
        /// <summary>
        /// Help ID of the argument that refers to a cell holding external OCRMax settings;
        /// ParseOCRMaxSettingsLocation looks it up.
        /// </summary>
        public const int ExternalSettingsID = 4848;

        /// <summary>
        /// Protected so derived editors can find and overwrite the spacing arguments by help ID;
        /// SpaceInsertID is also the first help ID of the EnableSpaceInsertMode entry in the table
        /// below.
        /// </summary>
        protected const int SpaceInsertID = 318247673;
        protected const int SpaceScoreModeID = 4858;
        protected const int SpaceMinWidthID = 4859;
        protected const int SpaceMaxWidthID = 4860;

        #region Help IDs associated with OCRMax Parameters

        /// <summary>
        /// Searched linearly by FindEntry, so only the first entry for a parameter counts. Only the
        /// three space entries pass true, which marks them as OCRMax arguments; every other entry
        /// is resolved against OCRMaxSettings. EnableSpaceInsertMode lists two help IDs, so
        /// FindArguments can return two arguments for it.
        /// </summary>
        private readonly HelpIdTableEntry[] HelpIdLookupTable = new HelpIdTableEntry[]
        {
            // Location/Orientation/Size
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnablePolarity, new int[]{318706432}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableAngleHalfRange, new int[]{4865}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableSkewHalfRange, new int[]{4866}),

            // Segmentation
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableNormalizationMode, new int[]{319951635}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableUseStrokeWidthFilter, new int[]{4884}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableForegroundThresholdFrac, new int[]{4886}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableIgnoreBorderFragments, new int[]{4885}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterFragmentMinNumPels, new int[]{4867}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterFragmentMinXOverlap, new int[]{4887}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterFragmentContrastThreshold, new int[]{4888}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterMinNumPels, new int[]{4868}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterMinWidth, new int[]{4869}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterMinHeight, new int[]{4870}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterFragmentMaxDistanceToMainLine, new int[]{4892}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterFragmentMergeMode, new int[]{4871}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableMaxIntracharacterGap, new int[]{4872}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableMinIntercharacterGap, new int[]{4880}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterUseMaxHeight, new int[]{4873}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterMaxHeight, new int[]{4874}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterUseMaxWidth, new int[]{4875}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterMaxWidth, new int[]{4876}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterUseMinAspect, new int[]{4877}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterMinAspect, new int[]{4878}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnablePitchMetric, new int[]{4890}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnablePitchType, new int[]{4891}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableWidthType, new int[]{4879}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableMinPitch, new int[]{4881}),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableAnalysisMode, new int[]{4889}),

            // Space Character Handling
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableSpaceInsertMode, new int[]{SpaceInsertID, 4858}, true),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableSpaceMinWidth, new int[]{4859}, true),
            new HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter.EnableSpaceMaxWidth, new int[]{4860}, true),
        };
        #endregion

        /// <summary>
        /// Leaves InSight, CellLocation and the readonly expression delegate unset, so
        /// OcrMaxExpression and every member that reads it need the three-argument constructor.
        /// </summary>
        protected SolmetorOcrMaxExpressionEditorBase() { }

        protected SolmetorOcrMaxExpressionEditorBase(SolmetorInSight inSight, SolmetorCellLocation ocrMaxLocation, Func<string> getOcrMaxExpressionDelegate)
        {
            this.InSight = inSight;
            this.CellLocation = ocrMaxLocation;
            this.mGetOcrMaxExpressionDelegate = getOcrMaxExpressionDelegate;
        }

        public SolmetorInSight InSight { get; protected set; }
        public SolmetorCellLocation CellLocation { get; protected set; }

        /// <summary>
        /// Two reads can return different text if the cell changes between them, so methods that
        /// need one consistent expression copy it into a local first.
        /// </summary>
        public string OcrMaxExpression
        {
            get
            {
                return mGetOcrMaxExpressionDelegate();
            }
        }

        public SolmetorCellLocation ExternalFontLocation
        {
            get
            {
                // Read once into a local so that the parse works on a single snapshot of the
                // expression.
                var expression = OcrMaxExpression;
                return this.ParseExternalFontLocation(expression);
            }
        }

        public SolmetorCellLocation OcrMaxSettingsLocation
        {
            get
            {
                // Recomputed on every access; the invalid location means there is no external
                // settings cell.
                var expression = OcrMaxExpression;
                return this.ParseOCRMaxSettingsLocation(expression);
            }
        }
        /// <summary>
        /// Scans arguments in index order and returns the first whose HelpID matches; a function
        /// without that ID, or a null function, yields null. Because help IDs need not be unique
        /// within a function, the earliest argument wins.
        /// </summary>
        internal static SolmetorFunctionArg FindArgument(SolmetorFunction function, int helpID)
        {
            if (function == null)
            {
                return null;
            }

            for (int i = 0; i < function.NumberOfArgs; i++)
            {
                var arg = function.GetArg(i);
                if (arg.HelpID == helpID)
                {
                    return arg;
                }
            }

            return null;
        }

        /// <summary>
        /// Find a function argument that has a specific help ID.
        /// </summary>
        /// <param name="functionName">The name of the function</param>
        /// <param name="helpID">The help ID of the argument that should be searched for.
        /// Note: Not all functions have arguments with unique help IDs.
        /// </param>
        /// <returns>The function argument that has the specified help ID if it exists.</returns>
        protected SolmetorFunctionArg FindArgument(string functionName, int helpID)
        {
            // A name that the function table cannot find reaches the static overload as null,
            // which returns null.
            return FindArgument(InSight.GetInternalIsp().FunctionTable.FindFunction(functionName), helpID);
        }

        /// <summary>
        /// Search for a function table entry with a specific SolmetorOcrMaxAutoTune.LockableParameter
        /// </summary>
        private HelpIdTableEntry FindEntry(SolmetorOcrMaxAutoTune.LockableParameter lockableParameter)
        {
            // A parameter with no table entry gives null, and every caller treats that as not
            // found.
            foreach (HelpIdTableEntry entry in HelpIdLookupTable)
            {
                if (entry.LockableParameter == lockableParameter)
                    return entry;
            }
            return null;
        }

        /// <summary>
        /// Determine if a SolmetorOcrMaxAutoTune.LockableParameter argument/parameter is found in OCRMax or the OCRMaxSettings session.
        /// </summary>
        /// <param name="lockableParameter"></param>
        /// <returns></returns>
        protected bool IsOCRMaxParameter(SolmetorOcrMaxAutoTune.LockableParameter lockableParameter)
        {
            // Returns false both for parameters missing from the table and for entries not flagged
            // as OCRMax arguments.
            HelpIdTableEntry entry = FindEntry(lockableParameter);
            if (entry == null)
                return false;

            return entry.IsOCRMaxArgument;
        }

        /// <summary>
        /// Returns one argument for each of the entry's help IDs that resolves, in the order of
        /// HelpIds; unresolved IDs are skipped, so the array can be shorter than HelpIds or empty,
        /// but it is never null.
        /// </summary>
        protected SolmetorFunctionArg[] FindArguments(string expression, SolmetorOcrMaxAutoTune.LockableParameter lockableParameter)
        {
            List<SolmetorFunctionArg> result = new List<SolmetorFunctionArg>();

            HelpIdTableEntry entry = FindEntry(lockableParameter);
            if (entry != null)
            {
                foreach(var id in entry.HelpIds)
                {
                    var arg = this.FindArgument(expression, id);
                    if (arg != null)
                        result.Add(arg);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Only the entry's first help ID is consulted. For example, EnableSpaceInsertMode is
        /// flagged, so SpaceInsertID is looked up in "OCRMax"; EnablePolarity is not flagged, so
        /// its ID is looked up in "OCRMaxSettings".
        /// </summary>
        protected bool GetLocalizedNameAndHelpText(SolmetorOcrMaxAutoTune.LockableParameter lockableParameter, out string name, out string help)
        {
            var entry = FindEntry(lockableParameter);
            if (entry == null || entry.HelpIds.Length == 0)
            {
                // Out parameters must be assigned on every path, so failures return empty strings
                // alongside false.
                name = string.Empty;
                help = string.Empty;
                return false;
            }

            var function = entry.IsOCRMaxArgument ? "OCRMax" : "OCRMaxSettings";
            SolmetorFunctionArg arg = this.FindArgument(function, entry.HelpIds[0]);
            if (arg == null)
            {
                name = string.Empty;
                help = string.Empty;
                return false;
            }

            name = arg.Name;
            help = arg.Help;
            return true;
        }

        /// <summary>
        /// Treats an argument as an external source only when its text parses as a cell reference
        /// to a cell that does not hold numeric zero. Example: text "0" does not parse as a
        /// location and gives Invalid; a reference to an integer cell holding 0 also gives Invalid;
        /// a reference to a string cell returns the location.
        /// </summary>
        protected SolmetorCellLocation ParseZeroOrCellReferenceArg(string expression, int helpId)
        {
            if (string.IsNullOrEmpty(expression))
                return SolmetorCellLocation.Invalid;

            var arg = FindArgument(expression, helpId);
            if (arg == null)
                return SolmetorCellLocation.Invalid;

            // Extracts the raw text of the argument at the resolved index from the expression.
            var argExpr = SolmetorParse.FindArg(expression, arg.Index);
            if (string.IsNullOrEmpty(argExpr))
                return SolmetorCellLocation.Invalid;

            // This catches the case of when the font arg is just set to the constant zero instead of an external font file.
            var location = SolmetorCellLocation.TryParse(argExpr);
            // Constant arguments and any other non-reference text stop here.
            if (!location.IsValid) 
                return SolmetorCellLocation.Invalid;

            try
            {
                // The cell lookup sits in the try so that any exception it raises ends in Invalid
                // rather than escaping.
                var cell = InSight.Results.Cells[location];
                // A missing cell object is still reported as the referenced location.
                if (cell == null) 
                    return location;
                // Only integer and floating-point cells are checked for zero; cells of other data
                // types fall through and return the location.
                if (cell.DataType == Cognex.InSight.Cell.SolmetorCellDataType.Integer)
                {
                    var celli = (Cognex.InSight.Cell.SolmetorCellInt)cell;
                    if (celli.Value == 0)
                        return SolmetorCellLocation.Invalid;
                }
                else if (cell.DataType == Cognex.InSight.Cell.SolmetorCellDataType.FloatingPoint)
                {
                    var cellf = (Cognex.InSight.Cell.SolmetorCellFloat)cell;
                    if (cellf.Value == 0)
                        return SolmetorCellLocation.Invalid;
                }
                return location;
            }
            catch (Exception)
            {
                // Any failure while inspecting the cell is reported as no external source.
                return SolmetorCellLocation.Invalid;
            }
        }

        /// <summary>
        /// Determine the cell that contains the external font file.
        /// </summary>
        /// <param name="expression">The expression to parse. This can be the <see cref="OcrMaxExpression"/> or the expression stored in another cell.</param>
        /// <returns>The location of the cell that contains the external font file, otherwise the invalid location.</returns>
        protected SolmetorCellLocation ParseExternalFontLocation(string expression)
        {
            // Returns the cell referenced by the ExternalFontID argument, or Invalid when that
            // argument is missing, constant or refers to a zero-valued cell.
            return this.ParseZeroOrCellReferenceArg(expression, ExternalFontID);
        }

        /// <summary>
        /// Determine the cell that contains the external OCRMax settings.
        /// </summary>
        /// <param name="expression">The expression to parse. This can be the <see cref="OcrMaxExpression"/> or the expression stored in another cell.</param>
        /// <returns>The location of the cell that external OCRMax settings, otherwise the invalid location.</returns>
        protected SolmetorCellLocation ParseOCRMaxSettingsLocation(string expression)
        {
            // Same rules as the font lookup, applied to the ExternalSettingsID argument.
            return this.ParseZeroOrCellReferenceArg(expression, ExternalSettingsID);
        }

        /// <summary>
        /// Tries float.Parse first and falls back to int.Parse, both with NumberStyles.Number and
        /// the invariant culture, so the result does not depend on the machine's locale. Example:
        /// "3.5" and " -2 " give true; "A5", a formula, null and "" give false.
        /// </summary>
        protected bool IsNumericConstant(string argumentExpression)
        {
            if (string.IsNullOrEmpty(argumentExpression)) return false;

            try
            {
                try
                {
                    float.Parse(argumentExpression, NumberStyles.Number, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception)
                {
                    int.Parse(argumentExpression, NumberStyles.Number, CultureInfo.InvariantCulture);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no argument carries the help ID, otherwise the argument's raw text
        /// taken from the expression.
        /// </summary>
        protected string ParseArgumentExpression(string expression, int argumentHelpID)
        {
            var arg = FindArgument(expression, argumentHelpID);
            if (arg == null) return null;

            return SolmetorParse.FindArg(expression, arg.Index);
        }
        #region nested functions and classes
        /// <summary>
        /// Immutable table row: the setters are private, and the two-argument constructor marks the
        /// entry as an OCRMaxSettings argument.
        /// </summary>
        private class HelpIdTableEntry
        {
            public HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter parameter, int[] helpIds, bool ocrMaxArgument)
            {
                LockableParameter = parameter;
                HelpIds = helpIds;
                IsOCRMaxArgument = ocrMaxArgument;
            }
            public HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter parameter, int[] helpIds)
                : this(parameter, helpIds, false)
            {
            }

            public SolmetorOcrMaxAutoTune.LockableParameter LockableParameter { get; private set; }
            public int[] HelpIds { get; private set; }
            public bool IsOCRMaxArgument { get; private set; }
        }
        #endregion 
    }
}
