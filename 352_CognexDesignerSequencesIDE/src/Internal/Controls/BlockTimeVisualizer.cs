/*
 * Defines a WPF user control whose constructor does nothing beyond building its content by calling
 * InitializeComponent.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Threading;

    public partial class BlockTimeVisualizer : UserControl
    {
        public BlockTimeVisualizer()
        {
            InitializeComponent();
        }
    }
}
