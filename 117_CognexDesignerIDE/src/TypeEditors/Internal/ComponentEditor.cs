/*
 * Provides a combo-box editor that lists the register's components compatible with a type given in
 * the options, headed by a shared "(None)" entry, and binds the chosen component name two-way to a
 * property. Attach builds the list and subscribes to the register's added and removing events.
 * Loaded re-subscribes, and Unloaded unsubscribes and disconnects every listed item. Register
 * events are handled on the editor's dispatcher: additions are inserted in display-name order, and
 * removals drop the entry and reset a matching selection to "(None)". Each item follows renames
 * through its own HandleProxy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Binding = System.Windows.Data.Binding;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("componentpicker")]
    class ComponentEditor : ComboBoxEditor
    {
        private readonly IRegister _register;
        private Type _expectedDataType;
        private bool _displayShortName;

        private ObservableCollection<ComponentItem> _internalCollection;
        private static readonly ComponentItemToStringConverter _converter = new ComponentItemToStringConverter();
        /// <summary>
        /// Shared by all instances; stands for "no component", has an empty ComponentName, and is
        /// selected whenever nothing else is.
        /// </summary>
        private static readonly ComponentItem _emptyComponentItem = new ComponentItem();

        [System.Composition.ImportingConstructor]
        public ComponentEditor(IRegister register)
        {
            _register = register;
            // Removing the handlers before adding them keeps a reload after Attach from
            // subscribing twice; nothing is subscribed while Attach has left ItemsSource null.
            Editor.Loaded += (a, b) =>
            {
                if (Editor.SelectedItem == null)
                    Editor.SelectedItem = _emptyComponentItem;

                if (Editor.ItemsSource != null)
                {
                    _register.ComponentAdded -= OnRegisterComponentAdded;
                    _register.ComponentRemoving -= OnRegisterComponentRemoving;
                    _register.ComponentAdded += OnRegisterComponentAdded;
                    _register.ComponentRemoving += OnRegisterComponentRemoving;
                }
            };
            // Unloading stops event handling and releases each item's proxy; a collection left
            // from an earlier Attach is released too.
            Editor.Unloaded += (a, b) =>
            {
                _register.ComponentAdded -= OnRegisterComponentAdded;
                _register.ComponentRemoving -= OnRegisterComponentRemoving;

                if (_internalCollection == null)
                    return;

                foreach (var value in _internalCollection)
                    value.Disconnect();
            };
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            // Handlers from an earlier Attach are dropped first, so repeated Attach calls never
            // stack subscriptions.
            _register.ComponentAdded -= OnRegisterComponentAdded;
            _register.ComponentRemoving -= OnRegisterComponentRemoving;

            // Without options there is no component type to filter by, so the list is cleared and
            // no register events are watched.
            if (options == null || options.Length == 0)
            {
                Editor.ItemsSource = null;
                return;
            }

            bool displayShortName = false;
            Type componentType = (Type)options[0];

            // The optional second option picks ShortName over the full name for display, e.g.
            // options {typeof(X), "true"} gives short names.
            if (options.Length >= 2)
                displayShortName = Convert.ToBoolean(options[1]);

            _internalCollection = new ObservableCollection<ComponentItem>(GetItems(componentType, displayShortName));
            _expectedDataType = componentType;

            _displayShortName = displayShortName;
            // The combo shows DisplayName while its selected value is ComponentName, which is what
            // the binding carries.
            Editor.DisplayMemberPath = "DisplayName";
            Editor.SelectedValuePath = "ComponentName";
            Editor.ItemsSource = _internalCollection;

            _register.ComponentAdded += OnRegisterComponentAdded;
            _register.ComponentRemoving += OnRegisterComponentRemoving;
        }

        public override void BindTo(object source, string path)
        {
            var binding = new Binding(path)
            {
                Source = source,
                Mode = BindingMode.TwoWay,
                Converter = _converter,
                ValidatesOnExceptions = true,
                ValidatesOnDataErrors = true
            };

            // The converter maps null to an empty string in both directions and anything else to
            // its string form.
            BindingOperations.SetBinding(Editor, ValueProperty, binding);
        }

        private void OnRegisterComponentRemoving(object a, ComponentEventArgs b)
        {
            // The name is captured when the event fires; the removal itself runs later on the
            // editor's dispatcher.
            var name = b.Handle.Name;

            _ = Editor.Dispatcher.BeginInvoke(new Action(() =>
            {
                var item = _internalCollection.FirstOrDefault(ce => ce.ComponentName == name);
                if (item != null)
                {
                    _internalCollection.Remove(item);
                    item.Disconnect();
                }

                var selectedItem = Editor.SelectedItem as ComponentItem;
                if (selectedItem == null)
                    return;
                else if (selectedItem.ComponentName != name)
                    return;

                // If the removed component was selected, the selection falls back to the "(None)"
                // item.
                Editor.SelectedItem = _emptyComponentItem;
            }));
        }

        private void OnRegisterComponentAdded(object a, ComponentEventArgs b)
        {
            // Queued on the dispatcher with the event args passed in; the component may have left
            // the register by the time it runs, hence the Exists check.
            _ = Editor.Dispatcher.BeginInvoke(new Action<ComponentEventArgs>(cea =>
            {
                if (!_register.Exists(b.Handle.Ptr))
                    return;

                if (!_expectedDataType.IsInstanceOfType(b.Handle.GetComponent()))
                    return;

                // A name already listed is skipped, so a repeated add event never duplicates an
                // entry.
                if (_internalCollection.Any(ce => ce.ComponentName == cea.Handle.Name))
                    return;

                var toInsert = new ComponentItem(cea.Handle, _displayShortName);

                // The new entry goes before the first one whose display name sorts after it,
                // ignoring case: with "Alpha" and "Gamma" listed, "beta" lands before "Gamma"; if
                // none sorts after, it is appended.
                var item = _internalCollection.FirstOrDefault(x => string.Compare(x.DisplayName, toInsert.DisplayName, StringComparison.InvariantCultureIgnoreCase) > 0);

                if (item != null)
                    _internalCollection.Insert(_internalCollection.IndexOf(item), toInsert);
                else
                    _internalCollection.Add(toInsert);

                // If the edited property already holds this component's name, the new entry
                // becomes the selection so the combo shows it.
                var current = Editor.DataContext as PropertyItemViewModel;
                if (current != null)
                {
                    if (toInsert.ComponentName == (string)current.Value)
                        Editor.SelectedItem = toInsert;
                }
            }), b);
        }

        /// <summary>
        /// Yields the "(None)" item first, then each register component whose type is compatible
        /// with t, ordered by handle name.
        /// </summary>
        private IEnumerable<ComponentItem> GetItems(Type t, bool displayShortName)
        {
            return new List<ComponentItem>()
            {
                _emptyComponentItem,
            }.Concat(
                _register
                .GetAll()
                .Where(c => TypeHelper.IsTypeCompatible(c.GetType(), t, false))
                .OrderBy(c => c.Handle.Name)
                .Select(c => new ComponentItem(c.Handle, displayShortName))
            );
        }

        /// <summary>
        /// One combo entry; built without a handle it has no proxy, shows "(None)" and has an empty
        /// ComponentName.
        /// </summary>
        class ComponentItem : NotificationObject
        {
            private readonly HandleProxy _handleProxy;
            private readonly bool _displayShortName;

            private string _displayName;

            public ComponentItem()
                : this(null, false)
            {
            }

            public ComponentItem(Handle handle, bool diplayShortName)
            {
                _displayShortName = diplayShortName;

                _displayName = "(None)";
                if (handle != null)
                {
                    // The proxy is created from the name alone and raises NameChanged when the
                    // component is renamed.
                    _handleProxy = new HandleProxy(handle.Name, null, null);
                    _handleProxy.NameChanged += HandleProxyNameChanged;

                    _displayName = _displayShortName ? _handleProxy.ShortName : _handleProxy.Name;
                }
            }

            public string DisplayName
            {
                get { return _displayName; }
                private set
                {
                    // Equal values return early, so no redundant change notification is raised.
                    if (string.Equals(_displayName, value))
                        return;

                    _displayName = value;
                    OnPropertyChanged(() => DisplayName);
                }
            }

            public string ComponentName
            {
                get { return _handleProxy != null ? (string)_handleProxy.Name : string.Empty; }
            }

            /// <summary>
            /// Called when the item leaves the list or the editor unloads; stops rename tracking
            /// and disconnects the proxy.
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
                if (_handleProxy == null)
                    return;

                DisplayName = _displayShortName ? _handleProxy.ShortName : _handleProxy.Name;
            }
        }

        class ComponentItemToStringConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Null becomes an empty string, which matches the "(None)" item's ComponentName.
                return value == null ? "" : System.Convert.ToString(value);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value == null ? "" : System.Convert.ToString(value);
            }
        }
    }
}
