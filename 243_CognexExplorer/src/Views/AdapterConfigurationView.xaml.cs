using Cognex.Explorer;
using System.Windows;

namespace Cognex.Explorer.Views
{
    /// <summary>
    /// Interaction logic for AdapterConfigurationView.xaml
    /// </summary>
    public partial class AdapterConfigurationView : Window
    {
    }
}
