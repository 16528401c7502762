namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    using System.Composition;

    using Cognex.Designer.Sequences.Internal.Blocks.Data; // the blocks are built from 395 (144's copies are out)
    using Cognex.Designer.Sequences.Internal.Blocks;

    /// <summary>
    /// View model for format output buffer.
    /// </summary>
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(FormatOutputBufferBlockViewModel), typeof(FormatOutputBufferBlock))]
    [Shared]
    public class FormatOutputBufferBlockViewModel : CommunicationBlockViewModel<FormatOutputBufferBlock>
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="FormatOutputBufferBlockViewModel" /> class.
        /// </summary>
        public FormatOutputBufferBlockViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="FormatOutputBufferBlockViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public FormatOutputBufferBlockViewModel(FormatOutputBufferBlock model)
            : base(model)
        {
        }
    }
}
