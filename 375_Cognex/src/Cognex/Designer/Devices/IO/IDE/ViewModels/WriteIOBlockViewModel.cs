using System.Composition;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
    /// <summary>
    /// View model for <see cref="WriteIOBlock" />
    /// </summary>
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(WriteIOBlockViewModel), typeof(WriteIOBlock))]
    public class WriteIOBlockViewModel : CommunicationBlockViewModel<WriteIOBlock>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WriteIOBlockViewModel"/> class.
        /// Makes a new model when instantiated.
        /// </summary>
        public WriteIOBlockViewModel() : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WriteIOBlockViewModel" /> class.
        /// </summary>
        /// <param name="model">The corresponding <see cref="WriteIOBlock" /></param>
        public WriteIOBlockViewModel(WriteIOBlock model) : base(model)
        {
        }
    }
}
