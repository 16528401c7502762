namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    using System.Composition;

    using Cognex.Designer.Sequences.Internal.Blocks.Data; // the blocks are built from 395 (144's copies are out)
    using Cognex.Designer.Sequences.Internal.Blocks;

    /// <summary>
    /// View model for format input buffer.
    /// </summary>
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(FormatInputBufferBlockViewModel), typeof(FormatInputBufferBlock))]
    [Shared]
    public class FormatInputBufferBlockViewModel : CommunicationBlockViewModel<FormatInputBufferBlock>
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="FormatInputBufferBlockViewModel" /> class.
        /// </summary>
        public FormatInputBufferBlockViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="FormatInputBufferBlockViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public FormatInputBufferBlockViewModel(FormatInputBufferBlock model)
            : base(model)
        {
        }
    }
}
