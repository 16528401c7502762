/*
 * Shows a question with a caption and buttons, returning the chosen result.
 */
using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    internal interface IMessageBoxService
    {
        MessageBoxResult ShowQuestion(string messageBoxText, string caption, MessageBoxButton buttons);
    }
}
