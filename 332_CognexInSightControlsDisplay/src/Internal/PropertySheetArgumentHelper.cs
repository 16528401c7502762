using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    // Utilities
    internal static class PropertySheetArgumentHelper
    {
        public static string ToEditInt(this SolmetorFunctionArg arg)
        {
            return string.Format("EditInt({0},{1})", arg.MinVal, arg.MaxVal);
        }

        public static string ToEditFloat(this SolmetorFunctionArg arg)
        {
            return string.Format("EditFloat({0},{1})", arg.MinVal, arg.MaxVal);
        }

        public static bool IsInRange(this SolmetorFunctionArg arg)
        {
            if (arg.Type == SolmetorFunctionArgTypes.Int || arg.Type == SolmetorFunctionArgTypes.Float)
            {
                // Double arguments are not checked and always count as in range.
                return arg.MinVal <= arg.MaxVal && arg.MinVal <= arg.DefaultValue && arg.DefaultValue <= arg.MaxVal;
            }
            return true;
        }
    }
}
