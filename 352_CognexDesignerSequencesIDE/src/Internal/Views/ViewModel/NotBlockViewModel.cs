/*
 * Shows a boolean NOT block with its name drawn inside the block rather than below it, and a
 * background color parsed from a fixed hex string.
 */
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(NotBlockViewModel), typeof(NotBlock))]
  [Shared]
  public class NotBlockViewModel : BlockViewModel<NotBlock>
  {
    public NotBlockViewModel()
      : this(null)
    {
    }
    public NotBlockViewModel(NotBlock model)
      : base(model)
    {
    }

    public override bool IsBlockNameBelowTheBlock
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Parsed again on each read, so every call returns a fresh Color value.
    /// </summary>
    public override Color BackgroundColor
    {
      get
      {
        return (Color)ColorConverter.ConvertFromString("#ffffffff");
      }
    }
  }
}
