namespace Cognex.InSight.Internal
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Internal.Resources;
    using System;

    /// <summary>
    /// Abstract base class from which the implementation used for the OCRMax Expression Editor
    /// dialog is derived.  It encapsulates knowledge of the OCRMax function signature and of
    /// the input arguments having to do with the auto-tune settings.  It is not intended 
    /// for use outside the implementation of the OCRMax cell editor.  There is no guarantee
    /// that its signature will not change in future releases of In-Sight.  It is likely that the
    /// OCRMax cell could be deprecated in a future release of In-Sight.
    /// </summary>
    [Guid("0EADA81B-328D-430A-94F7-354B87D9A34C")]
    public class SolmetorOcrMaxExpressionEditorBase
    {
        /// <summary>
        /// For use by child classes to reference the OCRMax "ExternalFont" function argument.
        /// </summary>
        public const int ExternalFontID = 4847;

        /// <summary>
        /// For use by child classes to reference the OCRMax "ExternalSettings" function argument.
        /// </summary>
        public const int ExternalSettingsID = 4848;

        /// <summary>
        /// For use by child classes to reference the OCRMax "InsertSpaces" function argument.
        /// </summary>
        protected const int SpaceInsertID = 318247673;

        /// <summary>
        /// For use by child classes to reference the OCRMax "SpaceAutoTune" function argument.
        /// </summary>
        protected const int SpaceScoreModeID = 4858;

        /// <summary>
        /// For use by child classes to reference the OCRMax "SpaceMinWidth" function argument.
        /// </summary>
        protected const int SpaceMinWidthID = 4859;

        /// <summary>
        /// For use by child classes to reference the OCRMax "SpaceMaxWidth" function argument.
        /// </summary>
        protected const int SpaceMaxWidthID = 4860;

        /// <summary>
        /// For use by child classes to reference the OCRMax() function signature in the Lexicon.
        /// </summary>
        protected const int OCRMaxFunctionID = 5033;

        /// <summary>
        /// For use by child classes to reference the OCRMaxSettings() function signature in the Lexicon.
        /// </summary>
        protected const int OCRMaxSettingsFunctionID = 5034;

        /// <summary>
        /// This is the table mapping lockable parameters to their associated help IDs.
        /// One or more help IDs are assigned to each parameter. If there are more than
        /// one, then both shall cause the enabling of the feature.
        /// 
        /// This table is not intended for general use. 
        /// </summary>
        private readonly HelpIdTableEntry[] HelpIdLookupTable = 
        {  
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnablePolarity,
                new int[] { 318706432 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableAngleHalfRange, 
                new int[] { 4865 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableSkewHalfRange, 
                new int[] { 4866 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableNormalizationMode, 
                new int[] { 319951635 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableUseStrokeWidthFilter, 
                new int[] { 4884 }),
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableForegroundThresholdFrac, 
                new int[] { 4886 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableIgnoreBorderFragments, 
                new int[] { 4885 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterFragmentMinNumPels, 
                new int[] { 4867 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterFragmentMinXOverlap, 
                new int[] { 4887 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterFragmentContrastThreshold, 
                new int[] { 4888 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterMinNumPels, 
                new int[] { 4868 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterMinWidth, 
                new int[] { 4869 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterMinHeight, 
                new int[] { 4870 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterFragmentMaxDistanceToMainLine, 
                new int[] { 4892 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterFragmentMergeMode, 
                new int[] { 4871 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableMaxIntracharacterGap, 
                new int[] { 4872 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableMinIntercharacterGap, 
                new int[] { 4880 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterUseMaxHeight, 
                new int[] { 4873 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterMaxHeight, 
                new int[] { 4874 }),
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterUseMaxWidth, 
                new int[] { 4875 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterMaxWidth, 
                new int[] { 4876 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterUseMinAspect, 
                new int[] { 4877 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableCharacterMinAspect, 
                new int[] { 4878 }),
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnablePitchMetric, 
                new int[] { 4890 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnablePitchType, 
                new int[] { 4891 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableWidthType, 
                new int[] { 4879 }), 
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableMinPitch, 
                new int[] { 4881 }),
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableAnalysisMode, 
                new int[] { 4889 }), 
            // OCRMax spacing args are in the OCRMax function, not the settings function
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableSpaceInsertMode, 
                new int[] { SpaceInsertID,   SpaceScoreModeID}, true),
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableSpaceMinWidth, 
                new int[] { SpaceMinWidthID }, true),
            new HelpIdTableEntry(
                SolmetorOcrMaxAutoTune.LockableParameter.EnableSpaceMaxWidth, 
                new int[] { SpaceMaxWidthID }, true)
        };

        /// <summary>
        /// Main protected constructor used when creating an editor base.
        /// </summary>
        /// <param name="inSight">The InSight containing the OCRMax cell.</param>
        /// <param name="ocrMaxLocation">The location of the OCRMax cell.</param>
        /// <param name="getOcrMaxExpressionDelegate">
        /// Delegate used by the implementation to get the OCRMax expression.
        /// This indirect method is used rather than just exposing an interface to allow for
        /// two edit use cases:
        /// 
        /// - edit existing OCRMax cell (where the GetExpression delegate shall return the existing cell's expression)
        /// - edit a "pending" OCRMax expression (e.g., a new OCRMax expression as provided in a toolbar edit -- where the
        /// delegate shall return a constant).
        /// </param>
        protected SolmetorOcrMaxExpressionEditorBase(SolmetorInSight inSight, SolmetorCellLocation ocrMaxLocation, Func<string> getOcrMaxExpressionDelegate)
        {
            // Stores the delegate rather than the text, so each read of OcrMaxExpression sees the
            // current expression.
            this.InSight = inSight;
            this.CellLocation = ocrMaxLocation;
            this.mGetOcrMaxExpressionDelegate = getOcrMaxExpressionDelegate;
        }

        /// <summary>
        /// Protected constructor explicitly available to child classes which need to provide their own
        /// services (as opposed to the defined, OCRMax expression implementation).  This should not
        /// normally be used.
        /// </summary>
        protected SolmetorOcrMaxExpressionEditorBase()
        {
            // Nothing.
        }

        /// <summary>
        /// The InSight containing the OCRMax cell.
        /// </summary>

        public SolmetorInSight InSight { get; protected set; }

        /// <summary>
        /// The In-Sight cell location of the OCRMax cell.
        /// </summary>
        public SolmetorCellLocation CellLocation
        {
            get;
            protected set;
        }

        public string OcrMaxExpression
        {
            get
            {
                // Throws if the parameterless constructor was used, because the delegate is then
                // never set.
                return this.mGetOcrMaxExpressionDelegate();
            }
        }

        public SolmetorCellLocation ExternalFontLocation
        {
            get
            {
                string ocrMaxExpression = this.OcrMaxExpression;
                return this.ParseExternalFontLocation(ocrMaxExpression);
            }
        }

        public SolmetorCellLocation OcrMaxSettingsLocation
        {
            get
            {
                string ocrMaxExpression = this.OcrMaxExpression;
                return this.ParseOCRMaxSettingsLocation(ocrMaxExpression);
            }
        }

        /// <summary>
        /// Given a help ID and a function, find the input argument with that help ID.
        /// </summary>
        /// <param name="function">The function presumed to contain the specified input argument.</param>
        /// <param name="helpID">The helpID being searched for.</param>
        /// <returns></returns>
        internal static SolmetorFunctionArg FindArgument(SolmetorFunction function, int helpID)
        {
            // A missing function, for example a name absent from the camera's function table,
            // yields null instead of throwing.
            if (null == function)
            {
                return null;
            }

            //Find my parameters
            for (int argIndex = 0; argIndex < function.NumberOfArgs; ++argIndex)
            {
                SolmetorFunctionArg arg = function.GetArg(argIndex);
                if (arg.HelpID == helpID)
                {
                    return arg;
                }
            }
            return null;
        }

        /// <summary>
        /// Convenience method to lookup a function argument using the InSight's function table and then to search for
        /// the specified input argument using its help ID.
        /// </summary>
        /// <param name="functionName">The name of the function--i.e., one of the supported expressions (e.g., "OCRMax" or "OCRMaxSettings").</param>
        /// <param name="helpID">The help ID of the function argument being sought.</param>
        /// <returns>The function argument (including a parse-friendly argument index) or null if not found.</returns>
        protected SolmetorFunctionArg FindArgument(string functionName, int helpID)
        {
            SolmetorFunction function = this.InSight.GetInternalIsp().FunctionTable.FindFunction(functionName);
            return SolmetorOcrMaxExpressionEditorBase.FindArgument(function, helpID);
        }


        /// <summary>
        /// Search the lookup table for the OCRMax lockable parameter of interest.
        /// This is an O(N) search so it may show up on profiling.
        /// </summary>
        /// <param name="lockableParameter">The OCRMax parameter to look for.</param>
        /// <returns>The entry of interest or null if not found.</returns>
        private HelpIdTableEntry FindEntry(SolmetorOcrMaxAutoTune.LockableParameter lockableParameter)
        {
            // Linear scan that returns the first match, so a duplicate parameter in the table
            // would shadow any later entry.
            foreach (HelpIdTableEntry entry in this.HelpIdLookupTable)
            {
                if (entry.LockableParameter == lockableParameter)
                {
                    return entry;
                }
            }

            // Not found
            return null;
        }

        /// <summary>
        /// Determine whether a lockable OCRMax parameter is an argument to OCRMax or to OCRMaxSettings.
        /// (This function is actually trivial but it encapsulates the table logic using a meaningful method
        /// for readability.)
        /// </summary>
        /// <param name="lockableParameter">The lockable parameter of interest.</param>
        /// <returns>True of it belongs to OCRMax and false if it belongs to OCRMaxSettings.</returns>
        protected bool IsOCRMaxParameter(SolmetorOcrMaxAutoTune.LockableParameter lockableParameter)
        {
            // Parameters missing from the table are treated as OCRMaxSettings arguments.
            HelpIdTableEntry entry = this.FindEntry(lockableParameter);
            if (null == entry)
            {
                return false;
            }
            return entry.IsOCRMaxArgument;
        }


        /// <summary>
        /// For a given OCRMax locking parameter (e.g., "Threshold type"), find the help IDs associated with the parameter--
        /// the help IDs of the input arguments to OCRMax which correspond to this parameter.
        /// </summary>
        /// <param name="expression">The OCRMax expression to search.</param>
        /// <param name="lockableParameter">The OCRMax locking parameter (e.g., LockedArgument.Polarity).</param>
        /// <returns>
        /// All function arguments corresponding to this help ID  
        /// (an empty array if none are found).</returns>
        protected SolmetorFunctionArg[] FindArguments(string expression, SolmetorOcrMaxAutoTune.LockableParameter lockableParameter)
        {
            // Only help IDs present in the function are returned. For space insert mode that can
            // be zero, one or two arguments.
            List<SolmetorFunctionArg> result = new List<SolmetorFunctionArg>();
            HelpIdTableEntry entry = this.FindEntry(lockableParameter);
            if (null != entry)
            {
                foreach (int helpId in entry.HelpIds)
                {
                    SolmetorFunctionArg arg = this.FindArgument(expression, helpId);
                    if (null != arg)
                    {
                        result.Add(arg);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// For a given lockable OCRMax parameter (setting or explicit argument), find the In-Sight localized values 
        /// for its localized Name and help string.
        /// </summary>
        /// <param name="lockableParameter">The OCRMax lockable parameter of interest.</param>
        /// <param name="name">The localized name of that parameter (if found).</param>
        /// <param name="help">The localized help for that parameter (if found).</param>
        /// <returns>True if the lockable parameter was found.</returns>
        protected bool GetLocalizedNameAndHelpText(SolmetorOcrMaxAutoTune.LockableParameter lockableParameter, out string name, out string help)
        {
            HelpIdTableEntry entry = this.FindEntry(lockableParameter);
            // Only the first help ID supplies the name and help text, so for space insert mode
            // that comes from the score-mode argument.
            if (null == entry || 0 == entry.HelpIds.Length)
            {
                name = string.Empty;
                help = string.Empty;
                return false;
            }

            string functionName = entry.IsOCRMaxArgument ? Strings.NL("OCRMax") : Strings.NL("OCRMaxSettings");
            SolmetorFunctionArg arg = this.FindArgument(functionName, entry.HelpIds[0]);
            if (null == arg)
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
        /// Utility method to parse out an argument by help ID which represents a cell reference or else the value 0 (which
        /// has special meaning).
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="helpId"></param>
        /// <returns></returns>
        protected SolmetorCellLocation ParseZeroOrCellReferenceArg(string expression, int helpId)
        {
            // Returns Invalid when there is no text, no such argument, an empty argument or an
            // argument that is not a cell reference.
            if (String.IsNullOrEmpty(expression))
            {
                return SolmetorCellLocation.Invalid;
            }
            SolmetorFunctionArg functionArgument = this.FindArgument(expression, helpId);
            if (null == functionArgument)
            {
                return SolmetorCellLocation.Invalid;
            }
            string argument = SolmetorParse.FindArg(expression, functionArgument.Index);
            if (String.IsNullOrEmpty(argument))
            {
                return SolmetorCellLocation.Invalid;
            }

            SolmetorCellLocation locationInSight = SolmetorCellLocation.TryParse(argument);
            if (!locationInSight.IsValid)
            {
                return SolmetorCellLocation.Invalid;
            }

            try
            {
                // A reference to an empty or missing cell still counts as a location. Only a
                // referenced int or float cell holding zero means none.
                SolmetorCell cell = this.InSight.Results.Cells[locationInSight];
                if (null == cell || cell is SolmetorCellEmpty)
                {
                    return locationInSight;
                }
                if (cell.DataType == SolmetorCellDataType.Integer)
                {
                    SolmetorCellInt intCell = (SolmetorCellInt)cell;
                    if (0 == intCell.Value)
                    {
                        return SolmetorCellLocation.Invalid;
                    }
                }
                else if (cell.DataType == SolmetorCellDataType.FloatingPoint)
                {
                    SolmetorCellFloat floatCell = (SolmetorCellFloat)cell;
                    if (0.0 == floatCell.Value)
                    {
                        return SolmetorCellLocation.Invalid;
                    }
                }
                return locationInSight;
            }
            catch (Exception)
            {
                // Any failure while reading the cell, such as an out-of-range location, is
                // reported as no location.
                return SolmetorCellLocation.Invalid;
            }

        }

        /// <summary>
        /// Parse the external font cell location expression from the current OCRMax expression.  There shall always be an OCRMax
        /// expression available, and if the expression parses out, it will either be 0 (non-external font) or else a cell reference from the 
        /// OCRMax expression).
        /// </summary>
        /// <param name="expression">The OCRMax expression to parse.</param>
        /// <returns>The external font cell location, or an invalid location if there is none (either 0 or an invalid expression).</returns>
        protected SolmetorCellLocation ParseExternalFontLocation(string expression)
        {
            return this.ParseZeroOrCellReferenceArg(expression, SolmetorOcrMaxExpressionEditorBase.ExternalFontID);
        }

        /// <summary>
        /// Parse the OCRMax expression, searching for the OCRMaxSettings cell expression (or the value 0, which has meaning).
        /// It will be either a "0" or some other cell expression.  Presumably it will be a cell from an auto-tune cell, but we don't know
        /// that for sure.
        /// </summary>
        /// <param name="expression">The OCRMax expression to parse.</param>
        /// <returns>The OCRMaxSettings cell location, or an invalid location if there is none (either 0 or an invalid expression).</returns>
        protected SolmetorCellLocation ParseOCRMaxSettingsLocation(string expression)
        {
            return this.ParseZeroOrCellReferenceArg(expression, SolmetorOcrMaxExpressionEditorBase.ExternalSettingsID);
        }

        /// <summary>
        /// Check a newly parsed expression to determine that it is an expression representing a valid integer or floating
        /// point number, not a cell reference.
        /// </summary>
        /// <param name="argumentExpression">The expression to check.</param>
        /// <returns>True if it represents a number rather than a formula.</returns>
        protected bool IsNumericConstant(string argumentExpression)
        {
            // Null or empty text is treated as not a constant, which callers read as read-only.
            if (String.IsNullOrEmpty(argumentExpression))
            {
                return false;
            }
            try
            {
                // Try float first.
                CultureInfo cultureInfo = CultureInfo.InvariantCulture;
                try
                {
                    // Float is tried first because it also accepts integers. The int parse after
                    // it is only reached for text that float rejects, and with these styles it
                    // seldom succeeds where float failed.
                    float.Parse(argumentExpression, NumberStyles.Number, cultureInfo);
                    return true;
                }
                catch (Exception)
                {
                    // ignored
                }
                int.Parse(argumentExpression, NumberStyles.Number, cultureInfo);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// A utility function to parse the string for the argument value given the flattened expression
        /// along with a specific function argument help ID.  Note that this is purely a string operation.
        /// I.e., no type conversion is done to the argument.  This may be used for any argument of interest
        /// (via its associated help ID).
        /// </summary>
        /// <param name="expression">The OCRMax expression to parse.</param>
        /// <param name="argumentHelpID">The help ID of the OCRMax argument of interest.</param>
        /// <returns>The string representing the operand (string) or a null if it can't be found.</returns>
        protected string ParseArgumentExpression(string expression, int argumentHelpID)
        {
            SolmetorFunctionArg argument = this.FindArgument(expression, argumentHelpID);
            if (null == argument)
            {
                return null;
            }
            return SolmetorParse.FindArg(expression, argument.Index);
        }

        /// <summary>
        /// This is a small helper class which is used to search the table defined above.
        /// It maps a single lockable parameter to its corresponding help ID (or IDs--some
        /// locked arguments are controlled by one of a couple of inputs).  
        /// </summary>
        private class HelpIdTableEntry
        {
            public HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter parameter, int[] helpIds, bool ocrMaxArgument)
            {
                this.LockableParameter = parameter;
                this.HelpIds = helpIds;
                this.IsOCRMaxArgument = ocrMaxArgument;
            }

            public HelpIdTableEntry(SolmetorOcrMaxAutoTune.LockableParameter parameter, int[] helpIds)
                : this(parameter, helpIds, false)
            {
                // Default.
            }

            public SolmetorOcrMaxAutoTune.LockableParameter LockableParameter { get; private set; }

            public int[] HelpIds { get; private set; }

            public bool IsOCRMaxArgument { get; private set; }
        }

        /////////////////////////////////////////////////////////////////////////////////////////
        // Data members
        /////////////////////////////////////////////////////////////////////////////////////////
        private readonly Func<string> mGetOcrMaxExpressionDelegate;
    }
}
