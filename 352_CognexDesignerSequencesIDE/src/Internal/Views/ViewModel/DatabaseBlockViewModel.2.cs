namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    using System.Composition;
    using System.Windows.Controls;

    using Cognex.Designer.Devices;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.Sequences.Internal.Blocks;
    using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
    using global::Cognex.Designer.Scripting;

    /// <summary>
    /// UI block for database entry
    /// </summary>
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(DatabaseBlockViewModel), typeof(DataBaseWriterBlock))]
    public class DatabaseBlockViewModel : DataStorageBlockViewModel<DataBaseWriterBlock>
    {
        /// <summary>
        /// Instantiates a new instance of the <see cref="DatabaseBlockViewModel"/> class.
        /// </summary>
        public DatabaseBlockViewModel()
        : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseBlockViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public DatabaseBlockViewModel(DataBaseWriterBlock model)
        : base(model)
        {
        }
    }
}
