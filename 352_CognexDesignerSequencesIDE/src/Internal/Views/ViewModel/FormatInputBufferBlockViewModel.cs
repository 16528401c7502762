using Cognex.Designer.Communications.Internal.Blocks.Data;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    /// <summary>
    /// Registers the view model for FormatInputBufferBlock models with communication block styling;
    /// [Shared] makes the composition container reuse one instance.
    /// </summary>
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(FormatInputBufferBlockViewModel), typeof(FormatInputBufferBlock))]
    public class FormatInputBufferBlockViewModel : CommunicationBlockViewModel<FormatInputBufferBlock>
    {
        /// <summary>
        /// Lets the container build the part without arguments, so the model is null.
        /// </summary>
        public FormatInputBufferBlockViewModel() : this(null) { }
        public FormatInputBufferBlockViewModel(FormatInputBufferBlock model) : base(model) { }
    }
}
