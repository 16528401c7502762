/*
 * Carries a command's outcome and result value; TrySet records success and error, and does nothing
 * when no result object is given.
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
                return;

            commandResult.Success = success;
            // Omitting the error argument clears any earlier message.
            commandResult.ErrorMessage = error;
        }
    }
}
