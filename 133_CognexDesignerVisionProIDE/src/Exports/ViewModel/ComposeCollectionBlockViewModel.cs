using System.Composition;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core.Markers;
using Cognex.Designer.Core.Markers.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Projects;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks.Collection;
using Brushes = System.Windows.Media.Brushes;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
    /// <summary>
    /// Class that implements Block ViewModel.
    /// </summary>
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(ComposeCollectionBlockViewModel), typeof(ComposeCollectionBlock))]
    public class ComposeCollectionBlockViewModel :
        DataManipulationBlockViewModel<ComposeCollectionBlock>
    {
        ///<inheritdoc/>
        public ComposeCollectionBlockViewModel()
            : this(null)
        {
        }

        ///<inheritdoc/>
        public ComposeCollectionBlockViewModel(ComposeCollectionBlock model)
            : base(model)
        {
        }
    }
}
