/*
 * Outputs setup control holding a reference back to its paired inputs control.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    internal interface ISetUpOutputsControl : IUndoIOChangesControl, IEasyBuilderStateControl
    {
        ISetUpInputsControl SetupInputsControlObject { get; set; }
    }
}
