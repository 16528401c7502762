using System;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// This interface is implemented by processors that can handle the processing of asian
    /// input methods.
    /// </summary>
    public interface ITelvarenAsianCharacterProcessor
    {
        /// <summary>
        /// Gets the start of the selected text.
        /// </summary>
        /// <value>The start of the selected text.</value>
        int SelectedTextStart { get; }
        
        /// <summary>
        /// The suggestions having been narrowed down as the result of processing input
        /// characters through the composition text.
        /// </summary>
        /// <value>The suggestions.</value>
        string[] Suggestions { get; }
        
        /// <summary>
        /// Gets or sets the allowed suggestions.
        /// </summary>
        /// <value>The allowed suggestions.</value>
        int AllowedSuggestions { get; set; }
        
        /// <summary>
        /// Gets the current text.
        /// </summary>
        /// <value>The current text.</value>
        string CurrentText { get; }
        
        /// <summary>
        /// Gets the selected text.
        /// </summary>
        /// <value>The selected text.</value>
        string SelectedText { get; }
        
        /// <summary>
        /// Processes the next char.  If it returns false, then the text and current edit position
        /// were unchanged.
        /// </summary>
        /// <returns>`true`, if next char was processed, `false` otherwise.</returns>
        /// <param name="newChar">New char.</param>
        /// <param name="currentString">Current string.</param>
        /// <param name="charPosition">Char position.</param>
        /// <param name="selectionLength">Selection length.</param>
        bool ProcessNextChar(char newChar, String currentString, int charPosition, int selectionLength);

        /// <summary>
        /// Checks the current text.
        /// </summary>
        /// <returns>`true`, if the current text should be displayed, `false` otherwise.</returns>
        /// <param name="currentString">Current string.</param>
        /// <param name="selectionStart">Selection start.</param>
        /// <param name="selectionLength">Selection length.</param>
        bool CheckText(String currentString, int selectionStart, int selectionLength);
        
        /// <summary>
        /// Clear this instance.
        /// </summary>
        void Clear();
    }
}
