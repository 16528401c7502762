using Cognex.Designer.VisionPro.Internal.Blocks;
using System.Composition;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    /// <summary>
    /// Registers this view model as the IBlockViewModel used for SoftEventDataBlock. Shared makes
    /// the container hand out a single instance.
    /// </summary>
    [ExportAsBlockViewModel(typeof(Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel.IBlockViewModel), typeof(Cognex.Designer.VisionPro.IDE.Internal.ViewModels.SoftEventTriggerDataBlockViewModel), typeof(Cognex.Designer.VisionPro.Internal.Blocks.SoftEventDataBlock))]
    [Shared]
    public class SoftEventTriggerDataBlockViewModel : BlockViewModel<SoftEventDataBlock>
    {
        /// <summary>
        /// Required public constrcutor for the MEF instance.
        /// </summary>
        public SoftEventTriggerDataBlockViewModel() : this(null)
        {
        }

        /// <summary>
        /// Creates new instance of the view model for the Soft Event Trigger data block.
        /// </summary>
        /// <param name="model">The Soft Event Trigger data block.</param>
        public SoftEventTriggerDataBlockViewModel(SoftEventDataBlock model) : base(model)
        {
        }
    }
}
