using System.Diagnostics.CodeAnalysis;
using Cognex.Explorer.ViewModels.Network;

namespace Cognex.Explorer.Views
{
    public partial class NetworkManagementWindow
    {
        public NetworkManagementWindow()
        {
            // The opener (NetworkManagementViewModel) sets DataContext to itself.
            InitializeComponent();
        }
    }
}
