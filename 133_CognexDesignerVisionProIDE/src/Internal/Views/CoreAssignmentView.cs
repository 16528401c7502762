/*
 * Code-behind for a user control whose constructor only loads its XAML markup.
 */
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    public partial class CoreAssignmentView : UserControl
    {
        public CoreAssignmentView()
        {
            InitializeComponent();
        }
    }
}
