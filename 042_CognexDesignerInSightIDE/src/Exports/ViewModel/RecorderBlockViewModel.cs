using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.InSight.IDE.Exports.ViewModel
{
    using System.Composition;
    using Cognex.Designer.InSight.Recoder;

    /// <summary>
    /// Direct reference. No dependencies on other ViewModels. DI will automatically create an instance and get information about the type of the ViewModel and required Interfaces.
    /// <para/>
    /// <see cref="ExportAsBlockViewModelAttribute"/> concern to <see cref="IBlockViewModel"/>.
    /// </summary>
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(RecorderBlockViewModel), typeof(RecorderBlock))]
    [Shared]
    public class RecorderBlockViewModel : DataStorageBlockViewModel<RecorderBlock>
    {
        /// <summary>
        /// Empty constructor to be used by the DI.
        /// </summary>
        public RecorderBlockViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Constructor for ViewModel.
        /// </summary>
        /// <param name="model">create with the model.</param>
        public RecorderBlockViewModel(RecorderBlock model)
            : base(model)
        {
        }
    }
}
