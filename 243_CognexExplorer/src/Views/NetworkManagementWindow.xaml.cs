using System.Diagnostics.CodeAnalysis;
using Cognex.Explorer.ViewModels.Network;

namespace Cognex.Explorer.Views
{
    public partial class NetworkManagementWindow
    {
        public NetworkManagementWindow()
        {
            // DataContext is set before InitializeComponent so bindings resolve against the view
            // model when the XAML loads.
            DataContext = new NetworkAdapterViewModel();
            InitializeComponent();
        }
    }
}
