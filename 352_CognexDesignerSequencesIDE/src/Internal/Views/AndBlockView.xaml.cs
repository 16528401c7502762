/*
 * Provides the WPF view exported for AndBlock. Beyond loading its XAML, it only exposes the flag
 * required by IInternalBlockMouseHandler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Composition;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for AndBlockView.xaml
    /// </summary>
    [ExportAsBlockView(typeof(AndBlock), ViewType = typeof(AndBlockView))]
    [Shared]
    public partial class AndBlockView : BlockView, IInternalBlockMouseHandler
    {
        public AndBlockView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A plain auto-property with no logic here; it starts false and only satisfies
        /// IInternalBlockMouseHandler.
        /// </summary>
        public bool InternalMouseHandlerEnabled { get; set; }
    }
}
