using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for XorBlockView.xaml
    /// </summary>
    [ExportAsBlockView(typeof(Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean.XORBlock), ViewType = typeof(XorBlockView))]
    [System.Composition.Shared]
    public partial class XorBlockView : BlockView, IInternalBlockMouseHandler
    {
        /// <summary>
        /// Backing field only; setting it has no other effect in this class.
        /// </summary>
        private bool internalMouseHandlerEnabled;

        /// <summary>
        /// A parameterless constructor
        /// </summary>
        public XorBlockView()
        {
            // Shared export means one instance serves every XORBlock.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets a value indicating whether to enable or disable the Internal mouse handler.
        /// </summary>
        public bool InternalMouseHandlerEnabled { get => this.internalMouseHandlerEnabled; set => this.internalMouseHandlerEnabled = value; }
    }
}
