/*
 * Abstract base for emulator view models, exposing a ConfigureEmulator command and requiring
 * subclasses to implement the OnConfigureEmulator hook that performs the configuration.
 */
using System.Windows.Input;
using Cognex.Explorer.Internal;

namespace Cognex.Explorer.ViewModels.Emulators
{
    internal abstract class EmulatorViewModelBase : ViewModelBase
    {
        private readonly Cognex.Explorer.Emulators.IEmulatorManager _emulatorManager;
        private readonly ICommand _configureEmulator;

        public ICommand ConfigureEmulator => _configureEmulator;

        protected abstract void OnConfigureEmulator(bool stopProcess);
    }
}
