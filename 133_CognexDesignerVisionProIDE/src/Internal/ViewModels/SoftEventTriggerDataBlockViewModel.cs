/*
 * Pairs a block view model with the SoftEventDataBlock model type and registers it for composition
 * as one shared instance, adding nothing beyond the base class.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
  using System.Composition;
  using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
  using Cognex.Designer.Utils;
  using Cognex.Designer.VisionPro.Internal.Blocks;
  using Cognex.Designer.VisionPro.IDE.Properties;

  [Shared]
  [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(SoftEventTriggerDataBlockViewModel), typeof(SoftEventDataBlock))]
  public class SoftEventTriggerDataBlockViewModel : BlockViewModel<SoftEventDataBlock>
  {

    /// <summary>
    /// Passes a null model to the base, so no model is set at construction.
    /// </summary>
    public SoftEventTriggerDataBlockViewModel()
      : this(null)
    {

    }

    public SoftEventTriggerDataBlockViewModel(SoftEventDataBlock model)
      : base(model)
    {

    }
  }
}
