/*
 * View model for parallel regions, exported like the block view models. It changes only the
 * border, replacing the light gray default from RegionViewModel with a color parsed from a hex
 * string.
 */
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.Sequences.Internal.Regions;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(ParallelRegionViewModel), typeof(ParallelRegion))]
  [Shared]
  public class ParallelRegionViewModel : RegionViewModel<ParallelRegion>
  {
    public ParallelRegionViewModel()
      : this(null)
    {
    }

    public ParallelRegionViewModel(ParallelRegion model)
      : base(model)
    {
    }

    public override Color BorderColor
    {
      get
      {
        return (Color)ColorConverter.ConvertFromString("#ff0000");
      }
    }
  }
}
