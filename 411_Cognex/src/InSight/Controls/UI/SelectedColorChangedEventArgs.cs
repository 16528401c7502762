/*
 * Declares the handler delegate taking a sender object and SelectedColorChangedEventArgs.
 */
namespace Cognex.InSight.Controls.UI
{
    public delegate void SelectedColorChangedEventHandler(object sender, SelectedColorChangedEventArgs e);
}
