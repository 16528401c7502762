using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// The delegate that is passed to TextEdit and called when editing is done.
    /// </summary>
    /// <param name="result"></param>
    /// <param name="newValue"></param>
    internal delegate void TelvarenOcvEditCompletedHandler(TelvarenDialogResult result, string newValue);
}
