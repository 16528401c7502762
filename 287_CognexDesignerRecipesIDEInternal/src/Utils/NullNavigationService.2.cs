/*
 * Holds the current view model for INavigationService users and raises PropertyChanged on every
 * assignment so subscribers see the change.
 */
using System;
using System.Composition;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Recipes.IDE.Internal.Utils
{
    internal sealed class NullNavigationService : INavigationService, System.ComponentModel.INotifyPropertyChanged
    {
        private object _currentViewModel;

        public object CurrentViewModel
        {
            get => _currentViewModel;
            // No equality check is made, so assigning the same value still raises the event.
            set
            {
                _currentViewModel = value;
                OnPropertyChanged();
            }
        }

        public void NavigateTo(object subject, string path)
        {
            throw new NotImplementedException();
        }

        public bool TryClose()
        {
            throw new NotImplementedException();
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling member's name, so the setter reports
        /// "CurrentViewModel".
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Nothing is raised when no handler is subscribed.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
