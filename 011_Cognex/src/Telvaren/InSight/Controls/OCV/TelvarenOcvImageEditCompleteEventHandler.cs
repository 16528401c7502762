using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// Occurs when the image editor is closed.
    /// </summary>
    /// <param name="result">The <see cref="TelvarenDialogResult"/> indicating whether the editing is complete and whether to save changes.</param>
    /// <param name="e">A <see cref="TelvarenOcvImageEditCompleteEventArgs"/> which task the command parameters and the new current index if a command was done.</param>
    public delegate void TelvarenOcvImageEditCompleteEventHandler(TelvarenDialogResult result, TelvarenOcvImageEditCompleteEventArgs e);
}
