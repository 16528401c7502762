/*
 * Inputs setup control holding a reference to its paired outputs control.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    internal interface ISetUpInputsControl : IUndoIOChangesControl, IEasyBuilderStateControl
    {
        ISetUpOutputsControl SetupOutputsControlObject { get; set; }
    }
}
