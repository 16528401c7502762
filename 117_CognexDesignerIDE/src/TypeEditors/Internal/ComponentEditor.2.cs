/*
 * A WPF combo-box type editor that lists the registered components compatible with a type given in
 * the attach options, with a blank entry first, and keeps that list in step with the register.
 * Attach builds the items and subscribes to the register's added and removing events; Unloaded
 * unsubscribes and disconnects each item's proxy, and Loaded resubscribes when items are present.
 * Register notifications are queued onto the editor's dispatcher, where new items go in at their
 * case-insensitive display-name position and removing the selected component resets the selection
 * to the blank entry. The bound value is the selected component name, passed through a string
 * converter both ways.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("componentpicker")]
    class ComponentEditor : ComboBoxEditor
    {
        /// <summary>
        /// One converter instance is shared by every editor; it holds no state.
        /// </summary>
        private static readonly StringConverter Converter = new StringConverter();
        /// <summary>
        /// The shared blank entry has no handle, so both its DisplayName and ComponentName are
        /// empty strings and Disconnect does nothing for it.
        /// </summary>
        private static readonly ComponentItem EmptyItem = new ComponentItem();

        private readonly IRegister _register;
        /// <summary>
        /// Set only when Attach receives options; the insertion handler uses it to reject
        /// components of other types.
        /// </summary>
        private Type _expectedDataType;
        private ObservableCollection<ComponentItem> _items;
        private bool _displayShortName = false;

        [ImportingConstructor]
        public ComponentEditor(IRegister register)
        {
            _register = register;

            // Subscriptions follow the editor's visual lifetime, so a control that is not on
            // screen stops receiving register events.
            Editor.Unloaded += EditorOnUnloaded;
            Editor.Loaded += EditorLoaded;
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
            // With empty options Attach returns early, so the editor is then left with no items
            // and no subscription.
            _register.ComponentAdded -= HandleComponentInserted;
            _register.ComponentRemoving -= HandleComponentRemoving;
            if (options != null && options.Length > 0)
            {
                // The first option must be a Type or this cast throws; the optional second option
                // is run through Convert.ToBoolean, so a value such as "true" turns on short
                // names.
                var type = (Type)options[0];
                var displayShortName = false;
                if (options.Length >= 2)
                    displayShortName = Convert.ToBoolean(options[1]);
                // Fill combobox with compatible objectmodels
                _items = new ObservableCollection<ComponentItem>(GetComponents(type, displayShortName));
                _expectedDataType = type;
                _displayShortName = displayShortName;
            }
            else
            {
                // Don't know type, offer nothing
                Editor.ItemsSource = null;
                return;
            }
            // The display shows DisplayName while SelectedValue is the component name, so the
            // bound property receives a name string, or "" for the blank entry.
            Editor.DisplayMemberPath = nameof(ComponentItem.DisplayName);
            Editor.SelectedValuePath = nameof(ComponentItem.ComponentName);
            Editor.ItemsSource = _items;
            // Each Attach call replaces any earlier subscription; unloading removes it and loading
            // restores it.
            _register.ComponentAdded += HandleComponentInserted;
            _register.ComponentRemoving += HandleComponentRemoving;
        }

        public override void BindTo(object source, string path)
        {
            // A two-way binding, so a choice in the combo box is written back to the source, and
            // validation errors and exceptions from the source are shown on the editor.
            var binding = new Binding(path);
            binding.Source = source;
            binding.ValidatesOnDataErrors = true;
            binding.ValidatesOnExceptions = true;
            binding.Mode = BindingMode.TwoWay;
            binding.Converter = Converter;
            BindingOperations.SetBinding(Editor, ValueProperty, binding);
        }

        private void EditorOnUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            _register.ComponentAdded -= HandleComponentInserted;
            _register.ComponentRemoving -= HandleComponentRemoving;
            // _items stays null when Attach never received options.
            if (_items == null)
                return;
            foreach (ComponentItem item in _items)
                item.Disconnect();
        }

        private void EditorLoaded(object sender, RoutedEventArgs e)
        {
            // ItemsSource is non-null only after a successful Attach; removing before adding keeps
            // one handler per event even if Loaded is raised again without an Unloaded in between.
            if (Editor.ItemsSource != null)
            {
                _register.ComponentAdded -= HandleComponentInserted;
                _register.ComponentRemoving -= HandleComponentRemoving;
                _register.ComponentAdded += HandleComponentInserted;
                _register.ComponentRemoving += HandleComponentRemoving;
            }
            // Falling back to the blank entry gives the combo box a defined selection when the
            // bound value matched nothing.
            if (Editor.SelectedItem == null)
                Editor.SelectedItem = EmptyItem;
        }

        private void HandleComponentRemoving(object sender, ComponentEventArgs e)
        {
            // The name is read now, and the deferred action matches both the list item and the
            // selection against this string.
            string name = e.Handle.Name;
            // BeginInvoke queues the work on the editor's UI thread and returns at once, so the
            // list is changed later and only on that thread.
            Editor.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Remove item in combobox, if it exists
                var ce = _items.FirstOrDefault(i => i.ComponentName == name);
                if (ce != null)
                {
                    _items.Remove(ce);
                    ce.Disconnect();
                }

                // If removed component is selected, empty selection
                var selectedItem = (ComponentItem)Editor.SelectedItem;
                if (selectedItem != null && name == selectedItem.ComponentName)
                    Editor.SelectedItem = EmptyItem;
            }));
        }

        private void HandleComponentInserted(object sender, ComponentEventArgs e)
        {
            // The event args are handed to the queued action as its argument; args and e refer to
            // the same object.
            Editor.Dispatcher.BeginInvoke(new Action<ComponentEventArgs>(args =>
            {
                // Ignore components that no longer exist
                if (!_register.Exists(e.Handle.Ptr))
                    return;

                // Ignore components of an incompatible type
                if (!_expectedDataType.IsInstanceOfType(e.Handle.GetComponent()))
                    return;

                // Don't add duplicate
                if (_items.Any(ce => ce.ComponentName == args.Handle.Name))
                    return;

                // Add component to combobox
                var ceItem = new ComponentItem(args.Handle, _displayShortName);
                InsertItemAtSortPos(ceItem);
            }), new object[] { e });
        }

        /// <summary>
        /// Example: with items "", "Alpha", "Gamma" and a new "beta", the first display name
        /// comparing greater is "Gamma", so "beta" is inserted at index 2; the blank entry compares
        /// lower than any non-empty name and stays at the front.
        /// </summary>
        private void InsertItemAtSortPos(ComponentItem ceItem)
        {
            // pick the first item that sorts after the new one
            ComponentItem nextItem = _items.FirstOrDefault(item =>
                string.Compare(item.DisplayName, ceItem.DisplayName, StringComparison.InvariantCultureIgnoreCase) > 0);

            // if not found, i.e. no other items or new item is largest, add at end
            // otherwise insert before it
            if (nextItem == null)
                _items.Add(ceItem);
            else
                _items.Insert(_items.IndexOf(nextItem), ceItem);

            // if bound to selector selected, update container and select item
            var propItem = Editor.DataContext as PropertyItemViewModel;
            // If the edited property already holds this component's name, the component
            // reappearing selects it again.
            if (propItem != null && ceItem.ComponentName == (string)propItem.Value)
                Editor.SelectedItem = ceItem;
        }

        /// <summary>
        /// The blank entry comes first, followed by the type-compatible components ordered by
        /// handle name.
        /// </summary>
        private IEnumerable<ComponentItem> GetComponents(Type matchType, bool displayShortName)
        {
            var items = new List<ComponentItem>();

            items.Add(EmptyItem);
            // then add all components that match by type
            items.AddRange(from c in _register.GetAll()
                           where TypeHelper.IsTypeCompatible(c.GetType(), matchType)
                           orderby c.Handle.Name
                           select new ComponentItem(c.Handle, displayShortName));
            return items;
        }

        /// <summary>
        /// Wraps a HandleProxy made from the handle's name and updates DisplayName when that proxy
        /// reports a rename.
        /// </summary>
        sealed class ComponentItem : NotificationObject
        {
            private readonly bool _displayShortName;
            private string _displayName;
            private readonly HandleProxy _handleProxy;

            public ComponentItem()
                : this(null, false)
            { }

            public ComponentItem(Handle handle, bool diplayShortName)
            {
                _displayShortName = diplayShortName;
                if (handle != null)
                {
                    // Subscribing to NameChanged keeps the shown text current; Disconnect must be
                    // called to detach that handler.
                    _handleProxy = new HandleProxy(handle.Name, null, null);
                    _handleProxy.NameChanged += HandleProxyNameChanged;
                    _displayName = _displayShortName ? _handleProxy.ShortName : _handleProxy.Name;
                }
                else
                    _displayName = string.Empty;
            }

            public string DisplayName
            {
                get { return _displayName; }
                private set
                {
                    // Assigning an unchanged value raises no property-change notification.
                    if (string.Equals(_displayName, value))
                        return;
                    _displayName = value;
                    OnPropertyChanged(() => DisplayName);
                }
            }

            public string ComponentName
            {
                // Read from the proxy on every access, so after a rename it returns the new name
                // and matches the names the handlers compare against.
                get { return _handleProxy != null ? _handleProxy.Name : string.Empty; }
            }

            /// <summary>
            /// Called when the editor unloads and when the component is removed from the list.
            /// </summary>
            internal void Disconnect()
            {
                if (_handleProxy != null)
                {
                    _handleProxy.NameChanged -= HandleProxyNameChanged;
                    _handleProxy.Disconnect();
                }
            }


            private void HandleProxyNameChanged(object sender, NameChangedEventArgs e)
            {
                // Recomputes the text in the same short-or-full form the constructor chose.
                DisplayName = _displayShortName ? _handleProxy.ShortName : _handleProxy.Name;
            }
        }

        class StringConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // A null value becomes "", so the blank entry and an unset property look the same
                // to the combo box.
                return value == null ? "" : System.Convert.ToString(value);
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Clearing the selection writes "" back to the source rather than null.
                return value == null ? "" : System.Convert.ToString(value);
            }
        }
    }
}
