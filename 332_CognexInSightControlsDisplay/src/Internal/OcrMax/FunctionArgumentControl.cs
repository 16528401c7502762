/*
 * Picks an editor control for a FunctionArgument by its runtime type: booleans get the checkbox
 * control, integers and floats share the numeric control, strings get the text box and enums the
 * drop-down list. The control is then named after the argument, and any other argument type yields
 * null.
 */
using Cognex.InSight.Controls.Display.Internal.OcrMax;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    internal sealed class FunctionArgumentControl
    {
        /// <summary>
        /// Create a control used to edit a FunctionArgument.
        /// </summary>
        /// <param name="argument">The FunctionArgument to edit.</param>
        /// <returns>A control to edit the specified FunctionArgument.</returns>
        public static IFunctionArgumentControl Create(FunctionArgument argument)
        {
            IFunctionArgumentControl result = null;

            if (argument is BooleanArgument)
            {
                result = new BooleanArgumentControl(argument as BooleanArgument);
            }
            else if (argument is IntegerArgument)
            {
                result = new NumericArgumentControl(argument as IntegerArgument);
            }
            else if (argument is FloatArgument)
            {
                result = new NumericArgumentControl(argument as FloatArgument);
            }
            else if (argument is StringArgument)
            {
                result = new StringArgumentControl(argument as StringArgument);
            }
            else if (argument is EnumArgument)
            {
                result = new EnumArgumentControl(argument as EnumArgument);
            }

            // A null argument fails every type test, so it returns null here without reading
            // argument.Name.
            if (result != null)
            {
                // Only spaces are replaced, so an argument named "Min Score" yields the control
                // name "Min_Score".
                string name = argument.Name.Replace(' ', '_');
                result.FormsControl.Name = name;
            }

            return result;
        }
    }
}
