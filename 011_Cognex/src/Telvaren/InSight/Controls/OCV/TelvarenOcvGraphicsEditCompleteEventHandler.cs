using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// Occurs when the graphics editor is closed.
    /// </summary>
    /// <param name="result">The <see cref="TelvarenDialogResult"/> indicating whether the editing is complete and whether to save changes.</param>
    /// <param name="selectedIndices">An int[] representing which graphics were selected at the time the form was closed.</param>
    public delegate void TelvarenOcvGraphicsEditCompleteEventHandler(TelvarenDialogResult result, int[] selectedIndices);
}
