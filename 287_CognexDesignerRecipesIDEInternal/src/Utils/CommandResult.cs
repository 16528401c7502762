/*
 * Holds a command's outcome (nullable success flag, error message, value); TrySet writes the flag
 * and message only when given a non-null instance.
 */
namespace Cognex.Designer.Recipes.IDE.Internal.Utils
{
    public class CommandResult
    {
        public bool? Success;
        public string ErrorMessage;
        public object Value;

        public static void TrySet(CommandResult commandResult, bool success, string error = null)
        {
            if (commandResult == null)
            {
                return;
            }

            commandResult.Success = success;
            commandResult.ErrorMessage = error;
        }
    }
}
