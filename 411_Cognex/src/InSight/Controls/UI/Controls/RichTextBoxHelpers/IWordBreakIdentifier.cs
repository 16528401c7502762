/*
 * Declares per-character classification plus four word-boundary searches over text.
 */
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI.Controls.RichTextBoxHelpers
{
    public interface IWordBreakIdentifier
    {
        bool IsDelimiter(char c);

        /// <summary>
        /// Classification flags for one character are packed into a byte.
        /// </summary>
        byte GetCharacterClassFlags(char c);

        int FindBeginningOfWord(string text, int currentIndex);

        int FindBeginningOfNextWord(string text, int currentIndex);

        int FindBeginningWordBreak(string text, int currentIndex);

        int FindEndingWordBreak(string text, int currentIndex);
    }
}
