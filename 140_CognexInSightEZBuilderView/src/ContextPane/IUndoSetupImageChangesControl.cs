/*
 * Single initialization entry point for an image-setup-changes undo control.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    internal interface IUndoSetupImageChangesControl
    {
        void Init();
    }
}
