/*
 * Wraps a menu action as a menu item whose child items form a tree, and keeps that item's change
 * notifications current. The constructor creates the child collection and subscribes to it and to
 * the action when the action reports property changes. Adding and removing children subscribes
 * this item to or unsubscribes it from each child's notifications, so a child's Visibility change
 * is re-raised here, where Visibility depends on the children. Dispose reverses these
 * subscriptions, disposes the children and drops the action.
 */
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    internal class MenuItemViewModel : MenuItemViewModelBase, IDisposable
    {
        /// <summary>
        /// Holds only the children that are MenuItemViewModel instances and whose events this item
        /// has subscribed to. A Reset event carries no old items, so this list is what allows those
        /// handlers to be removed.
        /// </summary>
        private List<IMenuItemViewModel> _registeredViewModels = new List<IMenuItemViewModel>();

        public MenuItemViewModel(IMenuAction action, string path)
            : base(action)
        {
            this.ShortPath = path;

            this.MenuItems = new ObservableCollection<IMenuItemViewModel>();
            this.MenuItems.CollectionChanged += MenuItemsOnCollectionChanged;

            var action1 = action as INotifyPropertyChanged;
            if (action1 != null)
            {
                action1.PropertyChanged += ActionOnPropertyChanged;
            }
        }

        /// <summary>
        /// Children of any other IMenuItemViewModel type are ignored, so their Visibility changes
        /// are not forwarded.
        /// </summary>
        void RegisterViewModel(IMenuItemViewModel viewModel)
        {
            var menuItemViewModel = viewModel as MenuItemViewModel;
            if (menuItemViewModel == null)
                return;

            _registeredViewModels.Add(menuItemViewModel);
            menuItemViewModel.PropertyChanged += SubMenuOnPropertyChanged;
        }

        private void SubMenuOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The parent's Visibility is computed from its children's Visibility, so a change in
            // any child is re-raised on the parent.
            if(e.PropertyName == nameof(Visibility))
                OnPropertyChanged(() => Visibility);            
        }

        private void MenuItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // The list is copied because UnregisterViewModel removes entries from it while the
                // loop runs. Clearing each child's items raises Reset on that child in turn, which
                // repeats this teardown down the whole subtree.
                var viewModels = _registeredViewModels.ToArray();
                for (int i = 0; i < viewModels.Length; i++)
                {
                    var viewModel = viewModels[i];
                    UnregisterViewModel(viewModel);
                    viewModel.MenuItems.Clear();
                }
                return;
            }

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (IMenuItemViewModel newItem in e.NewItems)
                {
                    RegisterViewModel(newItem);
                }
            }

            if (e.Action != NotifyCollectionChangedAction.Remove)
                return;

            foreach (IMenuItemViewModel oldItem in e.OldItems)
            {
                UnregisterViewModel(oldItem);
            }
        }

        private void UnregisterViewModel(IMenuItemViewModel viewModel)
        {
            var menuItemViewModel = viewModel as MenuItemViewModel;
            if (menuItemViewModel == null)
                return;

            _registeredViewModels.Remove(menuItemViewModel);
            menuItemViewModel.PropertyChanged -= SubMenuOnPropertyChanged;
        }

        private void ActionOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The action's property name is forwarded unchanged because names such as DisplayName,
            // IsChecked and Position match on both types. Image and IsVisible have different names
            // here, so they are mapped to Icon and Visibility as well.
            OnPropertyChanged(e.PropertyName);

            if(e.PropertyName == "Image")
                OnPropertyChanged(() => Icon);
            else if(e.PropertyName == "IsVisible")
                OnPropertyChanged(() => Visibility);
        }

        /// <summary>
        /// Children are disposed before this item unsubscribes. Once Action is null, DisplayName
        /// falls back to ShortPath and the other action-based properties return their defaults.
        /// </summary>
        public void Dispose()
        {
            var disposableItems = MenuItems.OfType<IDisposable>();
            foreach (var disposableItem in disposableItems)
            {
                disposableItem.Dispose();
            }

            MenuItems.CollectionChanged -= MenuItemsOnCollectionChanged;
            if (Action is INotifyPropertyChanged notifyPropertyChanged)
            {
                notifyPropertyChanged.PropertyChanged -= ActionOnPropertyChanged;
            }

            Action = null;
        }


    }
}
