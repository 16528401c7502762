/*
 * Internal service that asks a question in a message box and returns the button the user chose.
 */
using System.Runtime.Versioning;
using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Playback;

internal interface IMessageBoxService
{
	MessageBoxResult ShowQuestion(string messageBoxText, string caption, MessageBoxButton buttons);
}
