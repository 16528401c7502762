// The prompts that the designer's services show to the user: errors, yes/no questions and the open/save file choice.
namespace Cognex.Designer.IDE.Controls.Common
{
    public interface IUserPromptService
    {
        void ShowError(string message, string title);

        /// <summary>True when the user answers yes.</summary>
        bool ShowQuestion(string message, string title);

        /// <summary>The file the user chose to open.</summary>
        UserPromptResult<string> PromptOpenFile();

        /// <summary>The file the user chose to save to.</summary>
        UserPromptResult<string> PromptSaveFile();
    }

    /// <summary>What a prompt gave: whether the user accepted, and the value chosen.</summary>
    public sealed class UserPromptResult<T>
    {
        public UserPromptResult(bool isAccepted, T result)
        {
            IsAccepted = isAccepted;
            Result = result;
        }

        public bool IsAccepted { get; }

        public T Result { get; }
    }
}
