/*
 * Implements IMessageBoxService by passing each question straight to MessageBoxHelper and
 * returning the button chosen.
 */
using System.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    public class MessageBoxService : IMessageBoxService
    {
        public MessageBoxResult ShowQuestion(string messageBoxText, string caption, MessageBoxButton buttons)
        {
            return MessageBoxHelper.ShowQuestion(messageBoxText, caption, buttons);
        }
    }
}
