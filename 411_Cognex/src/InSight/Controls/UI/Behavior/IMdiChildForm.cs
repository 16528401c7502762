namespace Cognex.InSight.Controls.UI.Behavior
{
    /// <summary>
    /// Marks a form that is shown as a document (MDI child) of the main window: the dock lets a window
    /// that holds one drop only into the main document container.
    /// </summary>
    public interface IMdiChildForm
    {
    }
}
