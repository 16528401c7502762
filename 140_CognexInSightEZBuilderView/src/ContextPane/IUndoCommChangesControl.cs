/*
 * Single initialization entry point for a communication-changes undo control.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    internal interface IUndoCommChangesControl
    {
        void Init();
    }
}
