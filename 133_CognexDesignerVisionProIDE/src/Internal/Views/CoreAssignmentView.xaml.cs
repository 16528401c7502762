/*
 * Code-behind for a view with no logic of its own; the constructor only builds the element tree
 * from its XAML markup.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for CoreAssignmentView.xaml
    /// </summary>
    public partial class CoreAssignmentView
    {
        public CoreAssignmentView()
        {
            InitializeComponent();
        }
    }
}
