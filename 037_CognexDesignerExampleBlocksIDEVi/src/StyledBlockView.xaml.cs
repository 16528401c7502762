/*
 * Two WPF controls for a styled block: a content user control, and a block view that the export
 * attribute registers as the view for StyledBlock, shared within its composition scope. Each
 * constructor loads its XAML markup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.ExampleBlocks.IDE.Views
{
    /// <summary>
    /// Interaction logic for StyledBlockContent.xaml
    /// </summary>
    public partial class StyledBlockContent : UserControl
    {
        public StyledBlockContent()
        {
            InitializeComponent();
        }
    }

    [ExportAsBlockView(new Type[] { typeof(StyledBlock) }, ViewType = typeof(StyledBlockView))]
    [System.Composition.Shared()]
    public partial class StyledBlockView : BlockView, IBlockView, IInternalBlockMouseHandler
    {
        public StyledBlockView()
        {
            InitializeComponent();
        }

        // Plain settable flag with no side effects in this class; it starts false.
        public bool InternalMouseHandlerEnabled { get; set; }
    }
}
