/*
 * Toolbar control whose items are defined in markup and loaded by InitializeComponent when
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    /// <summary>
    /// Interaction logic for SequenceToolBar.xaml
    /// </summary>
    public partial class SequenceToolBar : ToolBar
    {
        public SequenceToolBar()
        {
            InitializeComponent();
        }
    }
}
