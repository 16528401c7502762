namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    using Cognex.Designer.Sequences.Internal.Blocks;

    using global::Cognex.Designer.Devices;
    using global::Cognex.Designer.Scripting;

    /// <summary>
    /// A view model that wraps a <see cref="DeviceReferenceBlock"/> object.
    /// </summary>
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(DeviceBlockViewModel), typeof(DeviceReferenceBlock))]
    public class DeviceBlockViewModel : CameraBlockViewModel<DeviceReferenceBlock>
    {
        /// <summary>
        /// Instantiates a new instance of the <see cref="DeviceBlockViewModel"/> class.
        /// </summary>
        public DeviceBlockViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceBlockViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public DeviceBlockViewModel(DeviceReferenceBlock model)
            : base(model)
        {
        }
    }
}
