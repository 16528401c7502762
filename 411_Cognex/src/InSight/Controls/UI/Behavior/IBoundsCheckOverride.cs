namespace Cognex.InSight.Controls.UI.Behavior
{
    /// <summary>
    /// Marks a control that lays out its own children, so the check of text against control
    /// bounds does not descend into it.
    /// </summary>
    public interface IBoundsCheckOverride
    {
    }
}
