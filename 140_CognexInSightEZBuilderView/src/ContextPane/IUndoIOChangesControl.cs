/*
 * Single initialization entry point for an IO-changes undo control.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    internal interface IUndoIOChangesControl
    {
        void Init();
    }
}
