using System.Composition;
using System.Windows;
using System.Windows.Media;
// using Cognex.Designer.Sequences.IDE.Language; -- no part holds this namespace and nothing here uses it
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>
  /// Note ViewModel class
  /// </summary>
  [Shared]
  [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(NoteBlockViewModel), typeof(Cognex.Designer.Sequences.Internal.Blocks.Note))]
  public class NoteBlockViewModel : BlockViewModel<Cognex.Designer.Sequences.Internal.Blocks.Note>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="NoteBlockViewModel"/> class.
    /// </summary>
    public NoteBlockViewModel()
      : this(null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="NoteBlockViewModel"/> class.
    /// </summary>
    /// <param name="model">Model of NoteBlockViewModel class.</param>
    public NoteBlockViewModel(Cognex.Designer.Sequences.Internal.Blocks.Note model)
      : base(model)
    {
    }

    /// <summary>
    /// Gets a color used in block background
    /// </summary>
    public override System.Windows.Media.Color BackgroundColor
    {
      get
      {
        // The colour constant name is used exactly as declared in the theme. Spelling it
        // differently would not compile.
        return Cognex.Designer.Themes.DarkStyle.ColorConstants.NoteblockColoredBakcgroundColor;
      }
    }
  }
}
