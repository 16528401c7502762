/*
 * Code-behind for a block view exported as a shared part. Its one member here is the settable flag
 * that IInternalBlockMouseHandler requires.
 */
using Cognex.Designer.Sequences.IDE.Internal.Converters;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using System.Composition;
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for DatabaseBlockView.xaml
    /// </summary>
    [Shared]
    public partial class DatabaseBlockView : BlockView, IInternalBlockMouseHandler, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// This is a plain auto-property with no change notification, and it defaults to false.
        /// </summary>
        public bool InternalMouseHandlerEnabled { get; set; }
    }
}
