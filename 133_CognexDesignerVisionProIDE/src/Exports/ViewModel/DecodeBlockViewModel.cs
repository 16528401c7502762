using System.Composition;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core.Markers;
using Cognex.Designer.Core.Markers.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Projects;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks.Data;
using Brushes = System.Windows.Media.Brushes;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
    /// <summary>
    /// DecodeBlockViewModel implements in VisionPro the designer packages sequences ingredient ViewModel
    /// </summary>
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(DecodeBlockViewModel), typeof(DecodeBlock))]
    public class DecodeBlockViewModel :
        CommunicationBlockViewModel<DecodeBlock>
    {
        /// <inheritdoc/>
        public DecodeBlockViewModel()
            : this(null)
        {
        }

        /// <inheritdoc/>
        public DecodeBlockViewModel(DecodeBlock model)
            : base(model)
        {
        }
    }
}
