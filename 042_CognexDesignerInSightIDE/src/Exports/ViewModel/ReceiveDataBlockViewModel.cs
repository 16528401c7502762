namespace Cognex.Designer.InSight.IDE.Exports.ViewModel
{
    using Cognex.Designer.InSight.IO;

    using Designer.Sequences.IDE.Internal.Views.ViewModel;

    using System.Composition;

    /// <summary>
    /// ReceiveDataBlockViewModel
    /// </summary>
    [ExportAsBlockViewModel(typeof(IBlockViewModel),typeof(ReceiveDataBlockViewModel),typeof(ReceiveDataBlock))]
    [Shared]
    public class ReceiveDataBlockViewModel : CommunicationBlockViewModel<ReceiveDataBlock>
    {
        /// <summary>
        /// Empty constructor to be used by the DI.
        /// </summary>
        public ReceiveDataBlockViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Constructor for ViewModel.
        /// </summary>
        /// <param name="model">create with the model.</param>
        public ReceiveDataBlockViewModel(ReceiveDataBlock model)
            : base(model)
        {
        }
    }
}
