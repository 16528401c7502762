/*
 * A WPF combo-box property editor that lists the registered components compatible with a given
 * type, with a placeholder entry first that stands for no selection, and keeps that list current.
 * Attach reads the options (allowed type, short-name flag, optional MultiCameraBlock) and
 * subscribes to Host.Register add and remove events. BindData builds the list on Loaded and
 * rebuilds it when the block reports a "MasterDevice" change, while the add and remove handlers
 * patch the list in place on the UI thread. Each ComponentItem holds a HandleProxy that follows
 * renames, so any item that leaves the list is disconnected, and Unloaded disconnects the whole
 * list.
 */
using System;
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
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.TypeEditors;
using IComponent = Cognex.Designer.Core.IApplicationComponent;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
    /// <summary>
    /// <see cref="TypeEditor{T}"/> for <see cref="MultiCameraBlock.MasterDevice"/> that shows any compatible
    /// component available.
    /// </summary>
    [Cognex.Designer.IDE.TypeEditors.ExportTypeEditor("MasterDevice")]
    internal class MasterDeviceEditor
        : Cognex.Designer.IDE.TypeEditors.ComboBoxEditor, IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MasterDeviceEditor"/> class.
        /// </summary>
        public MasterDeviceEditor()
        {
            // The list is not built here; it is built each time the editor is loaded, so a
            // re-shown editor gets fresh items after Unloaded disconnected the old ones.
            base.Editor.Loaded += this.EditorLoaded;
            base.Editor.Unloaded += this.EditorUnloaded;
        }

        /// <inheritdoc/>
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            // With no options the list is cleared, compatibleType stays unset and no registry
            // events are subscribed.
            if (options == null || options.Length == 0)
            {
                this.Editor.ItemsSource = null;
                return;
            }

            // The first option must be a Type; any other object makes this cast throw
            // InvalidCastException.
            Type allowedType = (Type)options[0];
            bool displayShortName = false;

            if (options.Length >= 2)
            {
                // Convert.ToBoolean accepts a bool, a string such as "true", or a number, where
                // any nonzero value gives true.
                displayShortName = Convert.ToBoolean(options[1]);
            }

            if (options.Length >= 3)
            {
                // The `as` cast yields null for any other object, which turns off both the
                // inclusion filter and the PropertyChanged subscription.
                this.multiCameraBlock = options[2] as MultiCameraBlock;

                if (this.multiCameraBlock != null)
                {
                    // The block's current master device is stored so that the first BindData
                    // selects it; BindData clears it after one use.
                    this.initialValue = (string)this.multiCameraBlock.MasterDevice;
                }
            }

            this.compatibleType = allowedType;
            this.displayShortName = displayShortName;

            // Items show DisplayName but the selected value is ComponentName, so the bound value
            // is always the full handle name, even when the label is the short name.
            this.Editor.DisplayMemberPath = "DisplayName";
            this.Editor.SelectedValuePath = "ComponentName";

            // These subscriptions stay in place until Dispose removes them.
            Host.Register.ComponentAdded += this.ComponentAdded;
            Host.Register.ComponentRemoving += this.ComponentRemoving;
            Host.Register.ComponentRemoved += this.ComponentRemoved;
        }
        #region IDisposable Members

        /// <inheritdoc/>
        void IDisposable.Dispose()
        {
            Host.Register.ComponentRemoving -= this.ComponentRemoving;
            Host.Register.ComponentAdded -= this.ComponentAdded;
            Host.Register.ComponentRemoved -= this.ComponentRemoved;
        }

        #endregion
        /// <summary>
        /// Only a "MasterDevice" change rebuilds the list. The old items are disconnected after
        /// BindData has bound the new list, so the combo box never shows items whose proxies are
        /// already detached.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == "MasterDevice")
            {
                var previousComponents = this.availableComponents;
                this.BindData();

                if (previousComponents != null)
                {
                    foreach (var item in previousComponents)
                    {
                        item.Disconnect();
                    }
                }
            }
        }

        /// <summary>
        /// The current selection is read before ItemsSource is replaced, because swapping the
        /// source can clear it. With a block set, only items for which GetIncluded returns true for
        /// their display name are kept, and the rest are disconnected at once since they never
        /// reach the list. Selection order: the stored initial value once, then the previous value
        /// if an item still has that ComponentName, else an empty string. For example, if "Cam2"
        /// was selected and the rebuilt list no longer has it, the value becomes "", which matches
        /// the placeholder's empty ComponentName.
        /// </summary>
        private void BindData()
        {
            var selectedValue = this.Editor.SelectedValue;
            var components = new ObservableCollection<ComponentItem>(GetAvailableComponents(this.compatibleType, this.displayShortName));

            if (this.multiCameraBlock != null)
            {
                this.availableComponents = new ObservableCollection<ComponentItem>(components.Where(component => this.multiCameraBlock.GetIncluded(component.DisplayName)));

                foreach (var component in components.Except(this.availableComponents))
                {
                    component.Disconnect();
                }
            }
            else
            {
                this.availableComponents = components;
            }

            this.Editor.ItemsSource = this.availableComponents;

            if (this.initialValue != null)
            {
                this.Editor.SelectedValue = this.initialValue;
                this.initialValue = null;
            }
            else if (this.availableComponents.FirstOrDefault(component => component.ComponentName.Equals(selectedValue)) != null)
            {
                this.Editor.SelectedValue = selectedValue;
            }
            else
            {
                this.Editor.SelectedValue = string.Empty;
            }
        }

        /// <inheritdoc/>
        public override void BindTo(object source, string path)
        {
            // The converter maps null to "" in both directions, so an empty selection and a null
            // property both line up with the placeholder. The validation flags make exceptions and
            // data errors from the source show up as binding errors.
            var binding = new Binding(path);
            binding.Source = source;
            binding.ValidatesOnExceptions = true;
            binding.ValidatesOnDataErrors = true;
            binding.Converter = MasterDeviceEditor.stringValueConverter;
            binding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(this.Editor, this.ValueProperty, binding);
        }

        private void EditorLoaded(object sender, RoutedEventArgs e)
        {
            // This subscription is paired with the removal in EditorUnloaded, so the block only
            // holds a reference to the editor while the editor is displayed.
            if (this.multiCameraBlock != null)
            {
                this.multiCameraBlock.PropertyChanged += this.OnPropertyChanged;
            }

            this.BindData();

            // When nothing matched, the placeholder is selected so the box shows the no-selection
            // entry rather than staying blank.
            if (this.Editor.SelectedItem == null)
            {
                this.Editor.SelectedItem = DummyComponent;
            }
        }


        private void EditorUnloaded(object sender, RoutedEventArgs e)
        {
            if (this.multiCameraBlock != null)
            {
                this.multiCameraBlock.PropertyChanged -= this.OnPropertyChanged;
            }

            // Every item's proxy is released here; the next Loaded builds new items instead of
            // reusing these.
            foreach (var item in this.availableComponents)
            {
                item.Disconnect();
            }
        }

        /// <summary>
        /// The work is queued through BeginInvoke and runs on the editor's dispatcher thread. A
        /// component of another type is ignored. If the component being removed is the selected
        /// one, selection moves to the placeholder while the item is still in the list, so the
        /// bound value becomes empty.
        /// </summary>
        private void ComponentRemoving(object sender, ComponentEventArgs e)
        {
            this.Editor.Dispatcher.BeginInvoke((Action)(() =>
            {
                if (!(compatibleType.IsInstanceOfType(sender)))
                {
                    return;
                }

                // The removing handle is matched by name against the selected item's
                // ComponentName.
                if (this.Editor.SelectedItem != null && e.Handle.Name == ((ComponentItem)this.Editor.SelectedItem).ComponentName)
                {
                    this.Editor.SelectedItem = DummyComponent;
                }
            }));
        }

        private void ComponentRemoved(object sender, ComponentEventArgs e)
        {
            // The event args are passed into the queued delegate as its argument. Only the first
            // item whose ComponentName equals the removed handle's name is taken out, and its
            // proxy is disconnected.
            this.Editor.Dispatcher.BeginInvoke((Action<ComponentEventArgs>)((cea) =>
            {
                if (!(compatibleType.IsInstanceOfType(sender)))
                {
                    return;
                }

                var ceaHandleName = cea.Handle.Name;
                var toRemove = this.availableComponents.FirstOrDefault((ce) => ce.ComponentName == ceaHandleName);

                if (toRemove != null)
                {
                    this.availableComponents.Remove(toRemove);
                    toRemove.Disconnect();
                }
            }), e);
        }

        /// <summary>
        /// A component whose name is already listed is skipped, so a repeated add event does not
        /// create a duplicate entry.
        /// </summary>
        private void ComponentAdded(object sender, ComponentEventArgs e)
        {
            this.Editor.Dispatcher.BeginInvoke((Action<ComponentEventArgs>)((cea) =>
            {
                if (!(compatibleType.IsInstanceOfType(sender)))
                {
                    return;
                }

                if (this.availableComponents.Any((ce) => ce.ComponentName == cea.Handle.Name))
                {
                    return;
                }

                var itemToAdd = new ComponentItem(cea.Handle, this.displayShortName);
                // Inserts before the first entry whose display name sorts after the new one,
                // ignoring case, to keep the list ordered. For example, adding "Cam2" to [dummy,
                // "Cam1", "Cam3"] places it before "Cam3". The dummy entry is skipped, so it stays
                // first.
                var followingItem = this.availableComponents.FirstOrDefault((ce) => ce != DummyComponent && string.Compare(ce.DisplayName, itemToAdd.DisplayName, StringComparison.InvariantCultureIgnoreCase) > 0);

                if (followingItem != null)
                {
                    // IndexOf is taken at insert time, inside the same queued callback, so it
                    // reflects the list as it is at that moment.
                    this.availableComponents.Insert(this.availableComponents.IndexOf(followingItem), itemToAdd);
                }
                else
                {
                    this.availableComponents.Add(itemToAdd);
                }
            }), e);
        }

        /// <summary>
        /// The result starts with the shared placeholder, followed by every registered component
        /// whose type passes TypeHelper.IsTypeCompatible against c. These are ordered by full
        /// handle name with the default string comparer, and each gets a new ComponentItem with its
        /// own proxy.
        /// </summary>
        private static IEnumerable<ComponentItem> GetAvailableComponents(Type c, bool displayShortName)
        {
            var result = new List<ComponentItem>() { DummyComponent };
            result.AddRange(
                Host.Register.GetAll()
                    .Where(component => TypeHelper.IsTypeCompatible(component.GetType(), c))
                    .OrderBy(component => component.Handle.Name)
                    .Select(component => new ComponentItem(component.Handle, displayShortName)));

            return result;
        }

        private bool displayShortName;
        private Type compatibleType;

        private MultiCameraBlock multiCameraBlock;
        private ObservableCollection<ComponentItem> availableComponents;
        private string initialValue;

        /// <summary>
        /// Dummy object to serve as the no selection option.
        /// </summary>
        private static readonly ComponentItem DummyComponent = new ComponentItem();
        /// <summary>
        /// The converter keeps no state, so one instance serves every editor's binding.
        /// </summary>
        private static readonly StringValueConverter stringValueConverter = new StringValueConverter();

        /// <summary>
        /// A combo-box entry that tracks a component by handle name. Its proxy raises NameChanged
        /// on rename, which updates DisplayName and raises change notification so the combo box
        /// relabels the entry.
        /// </summary>
        private sealed class ComponentItem : NotificationObject
        {
            public ComponentItem()
                : this(null, false)
            {
            }

            public ComponentItem(Cognex.Designer.Core.Handle handle, bool diplayShortName)
            {
                if (handle != null)
                {
                    this._displayShortName = diplayShortName;

                    this._handleProxy = new HandleProxy(handle.Name, null);
                    this._handleProxy.NameChanged += HandleProxyNameChanged;
                    this._displayName = this._displayShortName ? this._handleProxy.ShortName : this._handleProxy.Name;
                }
                else
                {
                    // The placeholder has no proxy, so its ComponentName is empty and Disconnect
                    // does nothing for it.
                    this._displayName = "DummyComponent";
                }
            }

            public string DisplayName
            {
                get
                {
                    return _displayName;
                }

                private set
                {
                    // Setting the same name again raises no notification.
                    if (string.Equals(_displayName, value))
                    {
                        return;
                    }

                    _displayName = value;
                    OnPropertyChanged(() => DisplayName);
                }
            }

            public string ComponentName =>
                this._handleProxy == null ? string.Empty : this._handleProxy.Name;

            /// <summary>
            /// After this the item no longer follows renames, so it should only be called on items
            /// that are leaving the list.
            /// </summary>
            internal void Disconnect()
            {
                if (this._handleProxy != null)
                {
                    this._handleProxy.Disconnect();
                    this._handleProxy.NameChanged -= this.HandleProxyNameChanged;
                }
            }

            private void HandleProxyNameChanged(object sender, NameChangedEventArgs e)
            {
                this.DisplayName = this._displayShortName ? this._handleProxy.ShortName : this._handleProxy.Name;
            }

            private readonly bool _displayShortName;
            private readonly HandleProxy _handleProxy;
            private string _displayName;
        }

        private class StringValueConverter : IValueConverter
        {
            /// <summary>
            /// Null becomes an empty string and anything else goes through Convert.ToString.
            /// ConvertBack does the same, so the target property always receives a string.
            /// </summary>
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (value == null)
                    return "";
                return System.Convert.ToString(value);
            }
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (value == null)
                    return "";
                return System.Convert.ToString(value);
            }
        }
    }
}
