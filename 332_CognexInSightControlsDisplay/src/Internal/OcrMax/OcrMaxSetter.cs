/*
 * Keeps an editable set of arguments for one In-Sight function and the setter expression text
 * built from them. The constructor wraps each argument that FunctionArgument.Create accepts, keys
 * it by its settings key and listens for its value changes. Each change rewrites Expression from
 * its previous text, which starts as a default expression of type-based placeholders.
 * UpdateArgumentValues copies values from an InternalSettings into those wrappers.
 * IsArgumentEnabled decides which arguments are editable from the values of others.
 * ConvertToOcrMaxSettingsExpression renders another function's call text, using current values
 * where keys match.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Cognex.InSight.Internal;
using static Cognex.InSight.Internal.OcrMaxFont;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    public class OcrMaxSetter
    {
        /// <summary>
        /// Registers one wrapper for each argument index from 0 to NumberOfArgs-1; arguments for
        /// which Create returns null get no entry. Two arguments mapping to the same key make
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public OcrMaxSetter(SolmetorFunction function)
        {
            mFunction = function;
            Expression = BuildDefaultSetterExpression(function);
            mArguments = new Dictionary<InternalSettings.ArgumentKey, FunctionArgument>();

            for (var i = 0; i < mFunction.NumberOfArgs; i++)
            {
                var arg = mFunction.GetArg(i);
                var argument = FunctionArgument.Create(arg);
                if (argument != null)
                {
                    argument.ValueChanged += Argument_ValueChanged;
                    mArguments.Add(GetKey(argument), argument);
                }
            }
        }

        /// <summary>
        /// Current setter call text; it is replaced on every ValueChanged raised by a registered
        /// wrapper.
        /// </summary>
        public string Expression { get; private set; }

        /// <summary>
        /// Renders Name(a,b,...) over all NumberOfArgs arguments of ocrMaxSettings. An argument
        /// whose HelpID, cast to an ArgumentKey, has a wrapper here contributes that wrapper's
        /// ArgumentExpression; any other argument uses its DefaultValue in invariant culture. For
        /// three arguments where only the second key is registered, the result is
        /// Name(default0,expr1,default2). A null input gives an empty string.
        /// </summary>
        public string ConvertToOcrMaxSettingsExpression(SolmetorFunction ocrMaxSettings)
        {
            if (ocrMaxSettings == null)
                return string.Empty;

            var sb = new StringBuilder();
            sb.Append(ocrMaxSettings.Name);
            sb.Append("(");
            for (var i = 0; i < ocrMaxSettings.NumberOfArgs; i++)
            {
                var arg = ocrMaxSettings.GetArg(i);

                string expression;
                var arg2 = GetArgument((InternalSettings.ArgumentKey)arg.HelpID);
                if (arg2 != null)
                    expression = arg2.ArgumentExpression;
                else                
                    expression = arg.DefaultValue.ToString(System.Globalization.CultureInfo.InvariantCulture);

                // Commas go only between items, so a function with no arguments yields Name().
                if (i != 0)
                    sb.Append(",");
                sb.Append(expression);
            }
            sb.Append(")");
            return sb.ToString();
        }

        internal static InternalSettings.ArgumentKey GetKey(IFunctionArgument argument)
        {
            return InternalSettings.GetKey(argument.FunctionArg);
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an unregistered key; this turns
        /// that, and any other exception, into null so callers can test for absence.
        /// </summary>
        internal FunctionArgument GetArgument(InternalSettings.ArgumentKey key)
        {
            try
            {
                return mArguments[key];
            }
            catch
            {
                return null;
            }
        }
        
        /// <summary>
        /// Uses the indexer rather than GetArgument, so the Name key must be registered. If the
        /// wrapper is not a StringArgument, the getter returns an empty string and the setter does
        /// nothing.
        /// </summary>
        internal string FontName
        {
            get
            {
                var arg = mArguments[InternalSettings.ArgumentKey.Name] as StringArgument;
                if (arg == null)
                    return string.Empty;
                return arg.Value;
            }
            set
            {
                var arg = mArguments[InternalSettings.ArgumentKey.Name] as StringArgument;
                if (arg == null)
                    return;
                arg.Value = value;
            }
        }

        /// <summary>
        /// Maps the StringLengthMode enum to a flag: code 0 reads as true and any other code as
        /// false, and setting writes 0 for true and 1 for false. A missing or non-enum argument
        /// reads false and ignores writes.
        /// </summary>
        internal bool VariableLengthFielding
        {
            get
            {
                var arg = GetArgument(InternalSettings.ArgumentKey.StringLengthMode) as EnumArgument;
                if (arg == null)
                    return false;
                return arg.SelectedCode == 0; // Variable
            }
            set
            {
                var arg = GetArgument(InternalSettings.ArgumentKey.StringLengthMode) as EnumArgument;
                if (arg == null)
                    return;
                arg.SelectedCode = value ? 0 : 1;
            }
        }

        /// <summary>
        /// The listed keys depend on a controlling argument's current value and are disabled when
        /// that controller is absent or has another wrapper type. Every other key is enabled, and a
        /// null argument is disabled.
        /// </summary>
        internal bool IsArgumentEnabled(IFunctionArgument argument)
        {
            if (argument == null)
                return false;
            
            var key = GetKey(argument);
            switch (key)
            {
                // Size needs LogoCorrectionUsage code 4, while quality below accepts code 2 or 4,
                // so code 2 enables quality but not size.
                case InternalSettings.ArgumentKey.AdaptModelMinBLOBSize:
                    {
                        var arg = GetArgument(InternalSettings.ArgumentKey.LogoCorrectionUsage) as EnumArgument;
                        if (arg == null)
                            return false;
                        return arg.SelectedCode == 4; // enabled/on
                    };
                case InternalSettings.ArgumentKey.AdaptModelMinBLOBQuality:
                    {
                        var arg = GetArgument(InternalSettings.ArgumentKey.LogoCorrectionUsage) as EnumArgument;
                        if (arg == null)
                            return false;
                        return arg.SelectedCode == 2 || arg.SelectedCode == 4; // enabled/on
                    };
                case InternalSettings.ArgumentKey.TupleConstraintEnable:
                    {
                        var arg = GetArgument(InternalSettings.ArgumentKey.TuplePresent) as BooleanArgument;
                        if (arg == null)
                            return false;
                        return arg.Value;
                    };
                case InternalSettings.ArgumentKey.TupleSearchAreaHeightPercent:
                    {
                        var arg = GetArgument(InternalSettings.ArgumentKey.TupleSearchArea) as BooleanArgument;
                        if (arg == null)
                            return false;
                        return arg.Value;
                    };
                case InternalSettings.ArgumentKey.TupleSearchAreaWidthPercent:
                    {
                        var arg = GetArgument(InternalSettings.ArgumentKey.TupleSearchAreaWidth) as BooleanArgument;
                        if (arg == null)
                            return false;
                        return arg.Value;
                    };
                case InternalSettings.ArgumentKey.UnreadCharacterReplacement:
                case InternalSettings.ArgumentKey.ValidateStringSkipNotReadCharacter:
                case InternalSettings.ArgumentKey.ValidateStringReplacementCharacter:
                    {
                        var arg = GetArgument(InternalSettings.ArgumentKey.UnreadCharacterValidationMethod) as EnumArgument;
                        if (arg == null)
                            return false;
                        return arg.SelectedCode != 1; // SKIP
                    };
                // Character-measure fielding options are enabled only while StringLengthMode code
                // 0 is selected.
                case InternalSettings.ArgumentKey.FieldCharMethod_Spacing:
                case InternalSettings.ArgumentKey.FieldCharMethod_Width:
                case InternalSettings.ArgumentKey.FieldCharMethod_Height:
                case InternalSettings.ArgumentKey.FieldCharMethod_HeightWidthRatio:
                    return VariableLengthFielding;
            }
            return true;
        }

        /// <summary>
        /// Sets FontName first, so the name is applied even when ocrMaxSettings is null. Then, from
        /// argument index 2 upward, each non-null settings value is written into the wrapper with
        /// the same key; indexes 0 and 1 are never copied here.
        /// </summary>
        public void UpdateArgumentValues(string fontName, InternalSettings ocrMaxSettings)
        {
            FontName = fontName;
            if (ocrMaxSettings == null)
                return;

            for (int i = 2; i < mFunction.NumberOfArgs; i++)
            {
                var arg = mFunction.GetArg(i);
                var key = InternalSettings.GetKey(arg);
				object value = ocrMaxSettings.GetValue(key);

				if (value != null)
                {
                    // Indexer access, so a settings key with no registered wrapper throws
                    // KeyNotFoundException.
                    var argument = mArguments[key];
                    if (argument == null)
                        return;

                    // A value is assigned only when its runtime type fits the wrapper's value
                    // type: a double is narrowed to float, an EnumArgument takes the raw object,
                    // and any other pairing is skipped without error.
                    if (argument is IFunctionArgument<bool> && value is bool)
                    {
                        ((IFunctionArgument<bool>)argument).Value = (bool)value;
                    }
                    else if (argument is IFunctionArgument<int> && value is int)
                    {
                        ((IFunctionArgument<int>)argument).Value = (int)value;
                    }
                    else if (argument is IFunctionArgument<float> && value is float)
                    {
                        ((IFunctionArgument<float>)argument).Value = (float)value;
                    }
                    else if (argument is IFunctionArgument<float> && value is double)
                    {
                        ((IFunctionArgument<float>)argument).Value = (float)(double)value;
					}
                    else if (argument is IFunctionArgument<string> && value is string)
                    {
                        ((IFunctionArgument<string>)argument).Value = (string)value;
                    }
                    else if (argument is EnumArgument)
                    {
                        ((EnumArgument)argument).Value = value;
                    }
                }
            }
        }

        /// <summary>
        /// Walks NumberOfParams, not NumberOfArgs. Numeric and bool types write their DefaultValue,
        /// strings write an empty quoted string, and Enum and MAXPOINTS write 0; any other type
        /// leaves an empty slot between commas. An Int defaulting to 5, then a String, then an Enum
        /// gives Name(5,"",0).
        /// </summary>
        internal static string BuildDefaultSetterExpression(SolmetorFunction function)
        {
            var sb = new StringBuilder();
            sb.Append(function.Name);
            sb.Append("(");

            for (var i = 0; i < function.NumberOfParams; i++)
            {
                var arg = function.GetArg(i);

                if (i > 0)
                    sb.Append(",");

                switch (arg.Type)
                {
                    case SolmetorFunctionArgTypes.Bool:
                    case SolmetorFunctionArgTypes.UINT:
                    case SolmetorFunctionArgTypes.Int:
                    case SolmetorFunctionArgTypes.Float:
                        sb.Append(arg.DefaultValue);
                        break;
                    case SolmetorFunctionArgTypes.String:
                        sb.Append("\"\"");
                        break;
                    case SolmetorFunctionArgTypes.Enum:
                    case SolmetorFunctionArgTypes.MAXPOINTS:
                        sb.Append("0");
                        break;
                    default:
                        break;
                }
            }
            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// Passes the current Expression to the changed wrapper, which returns the rewritten text;
        /// a sender that is not a FunctionArgument is ignored.
        /// </summary>
        private void Argument_ValueChanged(object sender, EventArgs e)
        {
            var argument = sender as FunctionArgument;
            if (argument == null)
                return;

            Expression = argument.UpdateExpression(Expression);
        }

        private readonly SolmetorFunction mFunction;
        /// <summary>
        /// Holds only the non-null results of FunctionArgument.Create, keyed by settings key.
        /// </summary>
        private readonly Dictionary<InternalSettings.ArgumentKey, FunctionArgument> mArguments;
    }
}
