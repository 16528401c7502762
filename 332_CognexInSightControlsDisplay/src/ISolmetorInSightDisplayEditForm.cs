/*
 * An edit form that reports whether it allows the grid to be shown.
 */
namespace Cognex.InSight.Controls.Display
{
    public interface ISolmetorInSightDisplayEditForm
    {
        bool AllowShowGrid { get; }
    }
}
