namespace Cognex.Designer.InSight.IDE.Exports.ViewModel
{
    using System.Composition;
    using Cognex.Designer.InSight.Recoder;
    using Cognex.Designer.Sequences;
    using Cognex.Designer.Sequences.IDE;
    using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

    /// <summary>
    /// Direct reference. No dependencies on other ViewModels. DI will automatically create an instance and get information about the type of the ViewModel and required Interfaces.
    /// <para/>
    /// <see cref="ExportAsBlockViewModelAttribute"/> concern to <see cref="IBlockViewModel"/>.
    /// </summary>
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(InSightToolBlockViewModel), typeof(InSightToolBlock))]
    [Shared]
    public class InSightToolBlockViewModel : ToolBlockViewModel<InSightToolBlock>
    {
        /// <summary>
        /// Empty constructor to be used by the DI.
        /// </summary>
        public InSightToolBlockViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Constructor for ViewModel.
        /// </summary>
        /// <param name="model">create with the model.</param>
        public InSightToolBlockViewModel(InSightToolBlock model)
            : base(model)
        {
        }
    }
}
