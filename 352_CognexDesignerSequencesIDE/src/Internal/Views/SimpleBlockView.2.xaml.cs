using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;


namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for SimpleBlockView.xaml
    /// </summary>
    [ExportAsBlockView(typeof(Cognex.Designer.Sequences.Internal.Blocks.IBlock), ViewType = typeof(SimpleBlockView))]
    [System.Composition.Shared]
    public partial class SimpleBlockView : BlockView, IInternalBlockMouseHandler
    {
        /// <summary>
        /// Backing field only; setting it has no other effect in this class.
        /// </summary>
        private bool internalMouseHandlerEnabled;

        /// <summary>
        /// A parameterless constructor
        /// </summary>
        public SimpleBlockView()
        {
            // Shared export means one instance serves all uses of this view for every IBlock type
            // without a more specific view.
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
            set
            {
                this.internalMouseHandlerEnabled = value;
                return;
            }
        }
    }
}
