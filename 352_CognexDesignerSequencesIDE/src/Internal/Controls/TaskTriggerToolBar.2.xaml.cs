/*
 * Toolbar whose only code loads its XAML-defined content through InitializeComponent in the
 * constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    /// <summary>
    /// Interaction logic for TaskTriggerToolBar.xaml
    /// </summary>
    public partial class TaskTriggerToolBar : ToolBar
    {
        public TaskTriggerToolBar()
        {
            this.InitializeComponent();
        }
    }
}
