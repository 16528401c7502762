/*
 * Registers the view model for note blocks and relies entirely on BlockViewModel for appearance
 * and behavior; the parameterless constructor chains to the model constructor with a null model.
 */
using System.Composition;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Sequences.IDE.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(NoteBlockViewModel), typeof(Cognex.Designer.Sequences.Internal.Blocks.Note))]
  [Shared]
  public class NoteBlockViewModel : BlockViewModel<Cognex.Designer.Sequences.Internal.Blocks.Note>
  {
    public NoteBlockViewModel()
      : this(null)
    {
    }
    public NoteBlockViewModel(Cognex.Designer.Sequences.Internal.Blocks.Note model)
      : base(model)
    {
    }
  }
}
