/*
 * Code-behind of the error view that RemoteView shows when connecting or resizing fails.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.HMI.Controls.Internal.Remote
{
    /// <summary>
    /// Interaction logic for RemoteViewError.xaml
    /// </summary>
    public partial class RemoteViewError : UserControl
    {
        public RemoteViewError()
        {
            InitializeComponent();
        }
    }
}
