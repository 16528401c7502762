/*
 * Abstract ViewModelBase subclass with no members of its own; only derived types can construct it.
 */
using System.Windows;

namespace Cognex.Explorer.ViewModels
{
    internal abstract class ConfigurationPanelViewModel : ViewModelBase
    {
        protected ConfigurationPanelViewModel()
        {
        }
    }
}
