namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
    using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
    using Cognex.Designer.VisionPro.Internal.Blocks.Collection;
    using DecomposeCollectionBlock = Cognex.Designer.Sequences.Internal.Blocks.Collection.DecomposeCollectionBlock;
    using Cognex.Designer.VisionPro.Internal.Blocks.Data;
    using System.Composition;

    /// <summary>
    /// ViewModel for the <see cref="ComposeCollectionBlock"/> block.
    /// </summary>
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(ComposeCollectionBlockViewModel), typeof(ComposeCollectionBlock))]
    [Shared]
    public class ComposeCollectionBlockViewModel : DataManipulationBlockViewModel<ComposeCollectionBlock>
    {
        /// <inheritdoc />
        public ComposeCollectionBlockViewModel()
        : this(null)
        {
        }

        /// <inheritdoc />
        public ComposeCollectionBlockViewModel(ComposeCollectionBlock model)
            : base(model)
        {
        }
    }

    /// <summary>
    /// ViewModel for the <see cref="DecodeBlock"/> block.
    /// </summary>
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(DecodeBlockViewModel), typeof(DecodeBlock))]
    [Shared]
    public class DecodeBlockViewModel : CommunicationBlockViewModel<DecodeBlock>
    {
        /// <inheritdoc />
        public DecodeBlockViewModel()
        : this(null)
        {
        }

        /// <inheritdoc />
        public DecodeBlockViewModel(DecodeBlock model)
            : base(model)
        {
        }
    }

    /// <summary>
    /// ViewModel for the <see cref="DecomposeCollectionBlock"/> block.
    /// </summary>
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(DecomposeCollectionBlockViewModel), typeof(DecomposeCollectionBlock))]
    [Shared]
    public class DecomposeCollectionBlockViewModel : DataManipulationBlockViewModel<DecomposeCollectionBlock>
    {
        /// <inheritdoc />
        public DecomposeCollectionBlockViewModel()
        : this(null)
        {
        }

        /// <inheritdoc />
        public DecomposeCollectionBlockViewModel(DecomposeCollectionBlock model)
            : base(model)
        {
        }
    }
}
