using System.Windows.Controls;
using Cognex.Designer.IDE.Explorer;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// Base of the views of the blocks on a sequence's canvas; its data context is the block's view model.
    /// </summary>
    public class BlockView : UserControl, IBlockView
    {
        /// <summary>
        /// The view model of the block this view shows, as the explorer node it is.
        /// </summary>
        public IBaseNode ViewModel
        {
            get { return DataContext as IBaseNode; }
        }
    }
}
