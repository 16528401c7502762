using System.Composition;
using Cognex.Designer.Sequences.Internal.Regions;
using Cognex.Designer.Sequences.IDE.Language;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>
  /// ParallelRegionViewModel class
  /// </summary>
  [Shared]
  [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(ParallelRegionViewModel), typeof(ParallelRegion))]
  public class ParallelRegionViewModel : RegionViewModel<ParallelRegion>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ParallelRegionViewModel"/> class.
    /// </summary>
    public ParallelRegionViewModel()
      : this(null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ParallelRegionViewModel"/> class.
    /// </summary>
    /// <param name="model">Model of ParallelRegionViewModel class.</param>
    public ParallelRegionViewModel(ParallelRegion model)
      : base(model)
    {
    }

    /// <summary>
    /// Gets a color used in border of the block
    /// </summary>
    public override System.Windows.Media.Color BorderColor
    {
      // Only the border colour is overridden, so parallel regions differ from other regions by
      // their border alone. The background and other visuals come from RegionViewModel.
      get
      {
        return Cognex.Designer.Themes.DarkStyle.ColorConstants.ParallelBlockBorderColor;
      }
    }
  }
}
