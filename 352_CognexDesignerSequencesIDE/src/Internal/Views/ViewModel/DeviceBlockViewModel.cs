/*
 * Registers the view model for DeviceReferenceBlock models with camera styling; without [Shared],
 * each container request creates a new instance.
 */
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(DeviceBlockViewModel), typeof(DeviceReferenceBlock))]
    public class DeviceBlockViewModel : CameraBlockViewModel<DeviceReferenceBlock>
    {
        /// <summary>
        /// Gives the container an argument-free constructor, with a null model.
        /// </summary>
        public DeviceBlockViewModel() : this(null) { }
        public DeviceBlockViewModel(DeviceReferenceBlock model) : base(model) { }
    }
}
