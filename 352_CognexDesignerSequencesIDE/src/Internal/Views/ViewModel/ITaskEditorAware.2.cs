/*
 * Lets a component be given, and read back, the owning task view model.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    internal interface ITaskEditorAware
    {
        Controls.ViewModel.ITaskViewModel SequenceEditorViewModel { get; set; }
    }
}
