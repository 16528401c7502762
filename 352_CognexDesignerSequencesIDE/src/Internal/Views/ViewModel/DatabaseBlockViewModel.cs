/*
 * Registers the view model for DataBaseWriterBlock models with data storage styling; [Shared]
 * makes the composition container reuse a single instance.
 */
using Cognex.Designer.Sequences.Internal.Blocks;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    [Shared, ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(DatabaseBlockViewModel), typeof(DataBaseWriterBlock))]
    public class DatabaseBlockViewModel : DataStorageBlockViewModel<DataBaseWriterBlock>
    {
        /// <summary>
        /// Lets the container create the part without arguments, leaving the model null.
        /// </summary>
        public DatabaseBlockViewModel() : this(null) { }
        public DatabaseBlockViewModel(DataBaseWriterBlock model) : base(model) { }
    }
}
