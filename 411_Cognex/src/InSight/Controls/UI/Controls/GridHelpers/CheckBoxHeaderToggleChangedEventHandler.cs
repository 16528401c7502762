/*
 * Handler delegate type taking a sender object and CheckBoxHeaderToggleChangedEventArgs.
 */
namespace Cognex.InSight.Controls.UI.Controls.GridHelpers
{
    public delegate void CheckBoxHeaderToggleChangedEventHandler(object sender, CheckBoxHeaderToggleChangedEventArgs e);
}
