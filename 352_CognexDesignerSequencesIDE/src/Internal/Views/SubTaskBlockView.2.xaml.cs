using System.Windows;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for SubTaskBlockView.xaml
    /// </summary>
    [ExportAsBlockView(typeof(Cognex.Designer.Sequences.Internal.Blocks.SubTask), ViewType = typeof(SubTaskBlockView))]
    [System.Composition.Shared]
    public partial class SubTaskBlockView : BorderedBlockView, IInternalBlockMouseHandler
    {
        /// <summary>
        /// Backing field only; the flag is read through the property by whatever consumes
        /// IInternalBlockMouseHandler.
        /// </summary>
        private bool internalMouseHandlerEnabled;

        /// <summary>
        /// A parameterless constructor
        /// </summary>
        public SubTaskBlockView()
        {
            // Shared export means one instance serves every SubTask block.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets a value indicating whether to enable or disable internal mouse handler.
        /// </summary>
        public bool InternalMouseHandlerEnabled
        {
            get
            { return this.internalMouseHandlerEnabled; }

            // Stores the value without raising a change notification, so bindings do not see
            // updates.
            set { this.internalMouseHandlerEnabled = value; }
        }
    }
}
