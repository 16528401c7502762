using Cognex.Designer.Communications.Internal.Blocks.Data;
using Cognex.Designer.Sequences.Internal.Blocks;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    /// <summary>
    /// Registers the view model for FormatOutputBufferBlock models with communication block
    /// styling; [Shared] makes the composition container reuse one instance.
    /// </summary>
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(FormatOutputBufferBlockViewModel), typeof(FormatOutputBufferBlock))]
    public class FormatOutputBufferBlockViewModel : CommunicationBlockViewModel<FormatOutputBufferBlock>
    {
        /// <summary>
        /// Lets the container build the part without arguments, so the model is null.
        /// </summary>
        public FormatOutputBufferBlockViewModel() : this(null) { }
        public FormatOutputBufferBlockViewModel(FormatOutputBufferBlock model) : base(model) { }
    }
}
