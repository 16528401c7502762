/*
 * Exported as a shared view for SubTask blocks. It derives from BorderedBlockView and loads its
 * XAML in the constructor. Through IInternalBlockMouseHandler it exposes a flag that callers set
 * to enable internal mouse handling.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    using System.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
    using Cognex.Designer.Sequences.Internal.Blocks;

    [Shared]
    [ExportAsBlockView(new[] { typeof(SubTask) }, ViewType = typeof(SubTaskBlockView))]
    public partial class SubTaskBlockView : BorderedBlockView, IInternalBlockMouseHandler
    {
        // Starts false until a caller sets it through the property.
        private bool internalMouseHandlerEnabled;

        public bool InternalMouseHandlerEnabled
        {
            get { return this.internalMouseHandlerEnabled; }
            set { this.internalMouseHandlerEnabled = value; }
        }

        public SubTaskBlockView()
            : base()
        {
            this.InitializeComponent();
        }
    }
}
