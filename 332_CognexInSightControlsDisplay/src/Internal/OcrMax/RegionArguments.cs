/*
 * Reads, tests and rewrites the editable arguments of one graphic inside a function-call
 * expression. Each public method first resolves the function named in the expression and that
 * graphic's EditStart..EditEnd argument range, then works on those argument positions through
 * SolmetorParse.
 */
using System;
using Cognex.InSight.Internal;
using Cognex.InSight.Graphic;
using System.Globalization;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    public static class RegionArguments
    {
        /// <summary>
        /// Throws ArgumentNullException for a null input, and InvalidOperationException for a
        /// negative graphic Id, an unknown function or a graphic the function does not have.
        /// </summary>
        private static SolmetorFunctionGraphic GetFunctionGraphic(SolmetorFunctionTable functionTable, string expression, SolmetorGraphic graphic)
        {
            if (functionTable == null)
                throw new ArgumentNullException("functionTable");
            if (expression == null)
                throw new ArgumentNullException("expression");
            if (graphic == null)
                throw new ArgumentNullException("graphic");
            if (graphic.Id < 0)
                throw new InvalidOperationException();

            var function = functionTable.FindFunction(expression);
            if (function == null)
                throw new InvalidOperationException();

            var functionGraphic = function.GetGraphic(graphic.Id);
            if (functionGraphic == null)
                throw new InvalidOperationException();

            return functionGraphic;
        }

        /// <summary>
        /// Parses with invariant culture, allowing surrounding spaces, a sign, a decimal point,
        /// thousands commas and an exponent, so " -1,234.5e2 " counts as numeric while hex or
        /// currency text does not.
        /// </summary>
        private static bool IsNumericArgument(string argument)
        {
            double d = 0;

            return double.TryParse(
                argument,
                NumberStyles.AllowLeadingWhite |
                  NumberStyles.AllowTrailingWhite |
                  NumberStyles.AllowLeadingSign |
                  NumberStyles.AllowDecimalPoint |
                  NumberStyles.AllowThousands |
                  NumberStyles.AllowExponent,
                CultureInfo.InvariantCulture,
                out d);
        }

        public static bool IsInputRegionDefinedWithConstantNumbers(SolmetorFunctionTable functionTable, string expression, SolmetorGraphic graphic)
        {
            try
            {
                var functionGraphic = GetFunctionGraphic(functionTable, expression, graphic);

                // The range is inclusive at both ends, and the first argument that is not numeric
                // ends the check with false.
                for (int i = functionGraphic.EditStart; i <= functionGraphic.EditEnd; ++i)
                {
                    string arg = SolmetorParse.FindArg(expression, i);
                    if (!IsNumericArgument(arg))
                        return false;
                }

                return true;
            }
            catch(Exception)
            {
                throw;
            }
        }

        public static string[] GetInputRegionArguments(SolmetorFunctionTable functionTable, string expression, SolmetorGraphic graphic)
        {
            var functionGraphic = GetFunctionGraphic(functionTable, expression, graphic);

            // One entry per editable argument; with EditStart 2 and EditEnd 5 the array holds
            // arguments 2, 3, 4 and 5.
            var result = new string[functionGraphic.EditEnd - functionGraphic.EditStart + 1];

            for(int i = 0; i < result.Length; ++i)
            {
                int argIndex = functionGraphic.EditStart + i;
                result[i] = SolmetorParse.FindArg(expression, argIndex);
            }

            return result;
        }

        public static string SetInputRegionArguments(SolmetorFunctionTable functionTable, string expression, SolmetorGraphic graphic, string[] arguments)
        {
            var functionGraphic = GetFunctionGraphic(functionTable, expression, graphic);

            // Writes only as many arguments as both sides have: extra values are ignored, and
            // positions without a value keep their text.
            int edits = Math.Min(arguments.Length, functionGraphic.EditEnd - functionGraphic.EditStart + 1);

            for(int i = 0; i < edits; ++i)
            {
                int argIndex = functionGraphic.EditStart + i;
                // Each replacement is applied to the expression returned by the previous one, and
                // the final string is returned to the caller.
                expression = SolmetorParse.ReplaceArg(expression, argIndex, arguments[i]);
            }

            return expression;
        }
    }
}
