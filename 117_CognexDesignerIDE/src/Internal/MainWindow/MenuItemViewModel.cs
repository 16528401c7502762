/*
 * Wraps a menu action in a view model with a short path and an observable list of child items. If
 * the action raises property changes, they are forwarded through a weak event handler, and
 * Visibility and Icon are raised again. Children added to the list are watched for Visibility
 * changes, which this item then re-raises, and removed children are unhooked.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;

using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    /// <summary>
    /// Represents an main menu item
    /// </summary>
    internal class MenuItemViewModel : MenuItemViewModelBase
    {
        /// <summary>
        /// The child list is created and hooked here, so children added afterwards are watched.
        /// </summary>
        public MenuItemViewModel(IMenuAction action, string path) : base(action)
        {
            ShortPath = path;
            if (action is INotifyPropertyChanged np)
            {
                // A weak handler, with string.Empty as the filter so every property name is
                // received.
                PropertyChangedEventManager.AddHandler(np, this.NpOnPropertyChanged, string.Empty);
            }

            MenuItems = new ObservableCollection<IMenuItemViewModel>();
            MenuItems.CollectionChanged += MenuItemsOnCollectionChanged;
        }

        /// <summary>
        /// Only MenuItemViewModel children are watched. Other IMenuItemViewModel implementations
        /// are skipped.
        /// </summary>
        private void CheckChild(IMenuItemViewModel item)
        {
            if (item is MenuItemViewModel mvm)
            {
                mvm.PropertyChanged += this.ChildPropertyChanged;
            }
        }

        /// <summary>
        /// When a direct child's Visibility changes, listeners of this item are told to re-read
        /// this item's Visibility.
        /// </summary>
        private void ChildPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Visibility))
            {
                this.OnPropertyChanged(() => Visibility);
            }
        }

        /// <summary>
        /// Only the Add and Remove actions attach or detach child handlers. Other collection
        /// actions leave subscriptions unchanged.
        /// </summary>
        private void MenuItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    this.CheckChild((IMenuItemViewModel) item);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in e.OldItems)
                {
                    this.UnCheckChild((IMenuItemViewModel) item);
                }
            }
        }

        /// <summary>
        /// Every action property name is forwarded first, then Visibility and Icon are raised again
        /// through the expression overload.
        /// </summary>
        private void NpOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e.PropertyName);
            if (e.PropertyName == nameof(Visibility))
            {
                this.OnPropertyChanged(() => this.Visibility);
            }
            if (e.PropertyName == nameof(Icon))
            {
                this.OnPropertyChanged(() => Icon);
            }
        }

        /// <summary>
        /// Mirrors CheckChild, removing the handler from removed MenuItemViewModel children.
        /// </summary>
        private void UnCheckChild(IMenuItemViewModel item)
        {
            if (item is MenuItemViewModel mvm)
            {
                mvm.PropertyChanged -= this.ChildPropertyChanged;
            }
        }
    }
}
