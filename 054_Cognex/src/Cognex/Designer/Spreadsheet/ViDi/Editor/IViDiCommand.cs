using Cognex.Designer.Spreadsheet.ViDi.IDE.Editor;

using System.Windows.Input;
namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    /// <summary>
    /// Definition for a command which can be added to creation bar, etc.
    /// </summary>
    public interface IViDiCommand
    {
        /// <summary>
        /// Text to display to user in UI elements
        /// </summary>
        string DisplayText { get; }

        /// <summary>
        /// Keyboard shortcut (optional, use null if unused)
        /// </summary>
        KeyGesture KeyboardShortcut { get; }

        /// <summary>
        /// Indicates whether the command is valid in the current state.
        /// </summary>
        /// <param name="editor">The editor.</param>
        /// <param name="param">The parameter (can be null).</param>
        /// <returns>true if the command can be executed; otherwise, false.</returns>
        bool CanExecute(ViDiEditor editor, object param);

        /// <summary>
        /// Command implementation.
        /// </summary>
        /// <param name="editor">The editor.</param>
        /// <param name="param">The parameter - may be null - but the parameter value needs to be checked.</param>
        void Execute(ViDiEditor editor, object param);
    }
}
