/*
 * A WPF view for the AndBlock type. It is declared through ExportAsBlockViewAttribute with
 * AndBlockView as its view type and marked [Shared] for composition. The constructor only loads
 * the XAML, and the class adds a plain flag for the IInternalBlockMouseHandler contract.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.Internal.Blocks.Base;
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for AndBlockView.xaml
    /// </summary>
    [Shared]
    [ExportAsBlockViewAttribute(typeof(AndBlock),ViewType = typeof(AndBlockView))]
    public partial class AndBlockView : BlockView, IBlockView, IInternalBlockMouseHandler
    {
        public AndBlockView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter only stores the value: it raises no change notification and has no side
        /// effect, so nothing in this class reacts when the flag changes.
        /// </summary>
        bool internalMouseHandlerEnabled;
        public bool InternalMouseHandlerEnabled 
        {
            get => internalMouseHandlerEnabled; set 
            { 
                internalMouseHandlerEnabled = value; 
            } 
        }
    }
}
