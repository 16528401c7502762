/*
 * Shows the properties of the selected object, either a single object or an object array, as
 * editable items grouped by category, and lets the user rename an application component through a
 * name entry. Setting SelectedObject unhooks events from the old selection, commits the focused
 * editor's value, disposes and clears the custom items, then calls UpdateItems. UpdateItems sends
 * object arrays to DisplayMultipleObjects and everything else to SetObject. Both fill the two item
 * lists whose union CollectionView groups, and both raise a change notice for CollectionView so
 * the bound view rebuilds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Controls.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Extensions;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using DisplayNameAttribute = Cognex.Designer.Core.DisplayNameAttribute;

namespace Cognex.Designer.IDE.Controls
{
	/// <summary>
	/// Interaction logic for PropertyGrid.xaml.
	/// </summary>
	public partial class PropertyGrid : UserControl, INotifyPropertyChanged
	{
		#region fields

		/// <summary>
		/// Items built from the selection's custom properties by SetObject, or from shared-property
		/// proxies by DisplayMultipleObjects; cleared on every rebuild.
		/// </summary>
		private readonly List<PropertyItemViewModel> _objectCollectionPropertyItems = new List<PropertyItemViewModel>();
		/// <summary>
		/// Items produced by the factory in RefreshProperties; any that are IDisposable are
		/// disposed before the list is cleared on a selection change.
		/// </summary>
		private readonly List<IPropertyGridItemViewModel> _customPropertyItems = new List<IPropertyGridItemViewModel>();
		/// <summary>
		/// If any one filter reports a custom property as not visible, SetObject hides that
		/// property, but only when the property is editable.
		/// </summary>
		private readonly IEnumerable<ICustomPropertyVisibilityFilter> _customPropertyVisibilityFilters;
		/// <summary>
		/// Resolved once per instance from the service locator and asked, per reflected property,
		/// whether editing is allowed.
		/// </summary>
		private readonly ISystemInformation _systemInformation = Locator.Current.Resolve<ISystemInformation>();

		private string _elementName;
		private Visibility _elementNameVisibility = Visibility.Collapsed;
		private string _elementType;
		private DataTemplateSelector _propertyItemTemplateSelector;

		private object _selectedObject;

		/// <summary>
		/// Backing delegate for PropertyChanged, swapped atomically by the event's add and remove
		/// accessors.
		/// </summary>
		private PropertyChangedEventHandler PropertyChangedEventHandlers;

		#endregion

		#region methods

		/// <summary>
		/// Leaving the name box commits the typed name, the same as pressing Return.
		/// </summary>
		private void NameEntry_LostFocus(object sender, RoutedEventArgs e)
		{
			CheckAndSetNameIfNeeded();
		}

		private void nameEntry_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			CheckAndSetNameIfNeeded();
		}

		/// <summary>
		/// Renames only when the entry is valid, the selection is a component with a handle, and
		/// the typed short name differs from ElementName. The rename goes through
		/// RenameComponentAction when one is set, otherwise through the host register, and
		/// ElementName is then updated so a repeated call does nothing. A valid entry on a
		/// non-component returns without change.
		/// </summary>
		private void CheckAndSetNameIfNeeded()
		{
			var nameEntryViewModel = NameEntryViewModel;

			if (!nameEntryViewModel.HasError)
			{
				var comp = this.SelectedObject as IApplicationComponent;
				if (comp?.Handle == null)
				{
					return;
				}

				if (!this.ElementName.Equals(nameEntryViewModel.ShortName))
				{
					if (this.RenameComponentAction != null)
					{
						RenameComponentAction(comp, nameEntryViewModel.ShortName);
					}
					else
					{
						Host.Register.ChangeComponentName(comp, nameEntryViewModel.ShortName);
					}

					this.ElementName = nameEntryViewModel.ShortName;
				}

				return;
			}

			// The entry holds an invalid name, so the typed text is discarded by reloading it from
			// the model.
			NameEntryViewModel.RefreshFromModel();
		}

		private void nameEntry_KeyUp(object sender, KeyEventArgs e)
		{
			switch (e.Key)
			{
				// Escape reverts the typed name and marks the key handled so it goes no further;
				// Return commits but leaves the key unhandled.
				case Key.Escape:
					NameEntryViewModel.RefreshFromModel();
					e.Handled = true;
					break;
				case Key.Return:
					CheckAndSetNameIfNeeded();
					break;
			}
		}

		private void OnRenameAllInstanceNameSucceeded(object sender, EventArgs e)
		{
			// Runs the refresh synchronously on the application dispatcher, so the entry is
			// updated on the UI thread whatever thread raised NameChanged.
			Application.Current.Dispatcher.Invoke((() => { NameEntryViewModel.RefreshFromModel(); }));
		}

		/// <summary>
		/// Creates and attaches a view model on first access, so later reads return that same
		/// instance.
		/// </summary>
		private NameEntryViewModel NameEntryViewModel => MyNameEntry.ViewModel ?? (MyNameEntry.ViewModel = new NameEntryViewModel());

		/// <summary>
		/// Finds the element focused within the enclosing window, walks up to its ValueEditor and
		/// pushes the active editor's value into Value. If the control is not inside a window,
		/// nothing is committed.
		/// </summary>
		private void CommitFocusedEditorValue()
		{
			//Some Value editor could blur or call 'GotoNextLine'. Need to ensure they commit data.
			var parent = TreeHelper.TryFindParent<Window>(this);
			if (parent == null)
			{
				return;
			}

			var focusedElement = FocusManager.GetFocusedElement(parent) as FrameworkElement;
			var editor = focusedElement != null ? TreeHelper.TryFindParent<ValueEditor>(focusedElement) : null;
			if (editor?.CurrentEditor != null) editor.Value = editor.CurrentEditor.GetEditorValue();
		}

		#region property change

		/// <summary>
		/// CallerMemberName fills in the calling property's name when a setter calls this without
		/// an argument.
		/// </summary>
		private void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			if (PropertyChangedEventHandlers == null) return;
			PropertyChangedEventHandlers?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			// Compare-exchange loop: if another thread changed the field between the read and the
			// swap, the loop retries with the new value, so no handler is lost and no lock is
			// taken.
			add
			{
				PropertyChangedEventHandler propertyChangedEventHandlers;
				var inCollection = PropertyChangedEventHandlers;

				do
				{
					propertyChangedEventHandlers = inCollection;
					var def = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandlers, value);
					inCollection = System.Threading.Interlocked.CompareExchange(ref PropertyChangedEventHandlers, def, propertyChangedEventHandlers);
				} while (propertyChangedEventHandlers != inCollection);
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandlers;
				var inCollection = PropertyChangedEventHandlers;

				do
				{
					propertyChangedEventHandlers = inCollection;
					var def = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandlers, value);
					inCollection = System.Threading.Interlocked.CompareExchange(ref PropertyChangedEventHandlers, def, propertyChangedEventHandlers);
				} while (propertyChangedEventHandlers != inCollection);
			}
		}

		#endregion

		#endregion
	}

	/// <summary>
	/// Interaction logic for PropertyGrid.xaml.
	/// </summary>
	public partial class PropertyGrid
	{
		#region fields

		/// <summary>
		/// Shared by every PropertyGrid instance.
		/// </summary>
		private static readonly PropertyGridDataTemplateSelector DataTemplateSelectorInstance = new PropertyGridDataTemplateSelector();
		private static readonly PropertyGridItemViewModelFactory FactoryInstance = new PropertyGridItemViewModelFactory();

		#endregion

		#region properties

		public static PropertyGridDataTemplateSelector DataTemplateSelector => DataTemplateSelectorInstance;
		public static PropertyGridItemViewModelFactory GridItemsFactory => FactoryInstance;

		/// <summary>
		/// Built anew on each read: the union of both item lists is grouped by category name and
		/// order, and each group becomes a sorted view keyed on DisplayName, ShortName and
		/// DataTemplate. Groups are then ordered by category, with the Frequently Used category
		/// given int.MinValue, the lowest possible order.
		/// </summary>
		public IEnumerable<SortedCollectionView<CategoryInfo, IPropertyGridItemViewModel>> CollectionView =>
			new ObservableCollection<SortedCollectionView<CategoryInfo, IPropertyGridItemViewModel>>(
				_objectCollectionPropertyItems.Union(_customPropertyItems)
											.ToArray()
											.GroupBy(p =>
														new CategoryInfo(p.Category, p.CategoryOrder))
											.Select(q =>
													{
														var shortNameProperties = new SortedCollectionView<CategoryInfo, IPropertyGridItemViewModel>(q, nameof(IPropertyGridItemViewModel.DisplayName),
																																				  nameof(IPropertyGridItemViewModel.ShortName),
																																				  "DataTemplate");
														return shortNameProperties;
													})
											.OrderBy(r => new CategoryInfo(r.Key.Name,
																			r.Key.Name == global::Cognex.Designer.IDE.Properties.Resources.FrequentlyUsed ? int.MinValue : r.Key.Order)));

		public DataTemplateSelector PropertyItemTemplateSelector
		{
			get { return _propertyItemTemplateSelector; }
			set
			{
				// Skips the notice only when the current selector equals the new one. While the
				// field is null, every assignment, including null, raises PropertyChanged.
				if (_propertyItemTemplateSelector != null && _propertyItemTemplateSelector.Equals(value))
				{
					return;
				}

				_propertyItemTemplateSelector = value;
				OnPropertyChanged();
			}
		}

		public CustomSetProperty SetPropertyOverride { get; set; }

		/// <summary>
		/// Order matters: handlers are removed from the old selection before the field is replaced,
		/// so the old object can no longer trigger rebuilds or name refreshes for the new one.
		/// </summary>
		public object SelectedObject
		{
			get => _selectedObject;
			set
			{
				if (_selectedObject is IDynamicPropertyProvider currentProvider)
				{
					currentProvider.PropertyListChanged -= OnPropertyListChanged;
				}

				CommitFocusedEditorValue();

				// A pending rename is committed only when moving from a single object to no
				// selection; switching straight to another object does not commit it here.
				if (_selectedObject != null && !_selectedObject.GetType().IsArray && value == null)
				{
					CheckAndSetNameIfNeeded();
				}

				if (_selectedObject is IApplicationComponent currentComponent)
				{
					if (currentComponent.Handle != null)
					{
						currentComponent.Handle.NameChanged -= OnRenameAllInstanceNameSucceeded;
					}
				}

				foreach (var propertyGridItemViewModel in _customPropertyItems)
				{
					(propertyGridItemViewModel as IDisposable)?.Dispose();
				}

				_customPropertyItems.Clear();

				_selectedObject = value;

				if (_selectedObject is IApplicationComponent comp)
				{
					if (comp.Handle != null)
					{
						comp.Handle.NameChanged += OnRenameAllInstanceNameSucceeded;
					}
				}

				// Rebuild before subscribing, so a list change raised during the rebuild does not
				// start a second one.
				UpdateItems(_selectedObject);

				if (_selectedObject is IDynamicPropertyProvider provider)
				{
					provider.PropertyListChanged += OnPropertyListChanged;
				}
			}
		}

		/// <summary>
		/// The dynamic provider's property list changed, so the items are rebuilt for the current
		/// selection.
		/// </summary>
		private void OnPropertyListChanged(object sender, EventArgs e)
		{
			UpdateItems(_selectedObject);
		}

		public string ElementName
		{
			get => _elementName;
			set
			{
				_elementName = value;
				OnPropertyChanged();
			}
		}

		public string ElementType
		{
			get => _elementType;
			set
			{
				_elementType = value;
				OnPropertyChanged();
			}
		}

		public Visibility ElementNameVisibility
		{
			get => _elementNameVisibility;
			set
			{
				_elementNameVisibility = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// When set, replaces the host register as the way a committed name is applied.
		/// </summary>
		public Action<IApplicationComponent, string> RenameComponentAction { get; set; }

		#endregion

		#region methods

		/// <summary>
		/// Rebuilds the items for one object. A null selection leaves both lists empty, hides the
		/// name entry and notifies an empty CollectionView.
		/// </summary>
		private void SetObject(object selectedObject)
		{
			_objectCollectionPropertyItems.Clear();
			foreach (var propertyGridItemViewModel in _customPropertyItems)
			{
				(propertyGridItemViewModel as IDisposable)?.Dispose();
			}

			_customPropertyItems.Clear();

			if (selectedObject == null || selectedObject.GetType().IsArray)
			{
				ElementNameVisibility = Visibility.Collapsed;
				OnPropertyChanged(nameof(CollectionView));
				return;
			}

			var customProperties = ObjectExplorer.GetCustomProperties(selectedObject);
			if (customProperties != null)
			{
				foreach (var customProperty in customProperties)
				{
					// Only editable properties are checked against edit permission and the
					// visibility filters; read-only properties are always listed.
					if (customProperty.IsEditable)
					{
						// Matched by name among the type's public properties. When no property
						// matches, the permission check is skipped and the property stays listed.
						var propertyInfo = selectedObject.GetType().GetProperties().FirstOrDefault(p => p.Name == customProperty.Name);
						if (propertyInfo != null && !_systemInformation.IsEditAllowed(propertyInfo))
						{
							continue;
						}

						if (_customPropertyVisibilityFilters.Any(filter => !filter.IsVisible(customProperty)))
						{
							continue;
						}
					}

					_objectCollectionPropertyItems.Add(new PropertyItemViewModel(customProperty, selectedObject, SetPropertyOverride));
				}
			}

			RefreshProperties(selectedObject);
			OnPropertyChanged(nameof(CollectionView));

			// Uses a DisplayNameAttribute declared on the type itself, not inherited, and falls
			// back to the runtime type name.
			ElementType = selectedObject.GetType().GetCustomAttribute<DisplayNameAttribute>(false)?.DisplayName ?? selectedObject.GetType().Name;

			// The name entry is shown only for a component that has a handle.
			if (selectedObject is IApplicationComponent comp && comp.Handle != null)
			{
				// Read from comp.Handle once it is known to be set.
				NameEntryViewModel.SetModel(comp.Handle);

				ElementName = comp.Handle.ShortName;
				ElementNameVisibility = Visibility.Visible;
			}
			else
			{
				ElementNameVisibility = Visibility.Collapsed;
			}
		}

		private void UpdateItems(object selectedObject)
		{
			// An array that is not an object array, such as int[], falls through and leaves the
			// current items unchanged.
			if (selectedObject is Array)
			{
				//Multi-select objects
				if (selectedObject is object[] selectedObjects)
				{
					DisplayMultipleObjects(selectedObjects);
				}
			}
			else
			{
				// Single object selected
				SetObject(selectedObject);
			}
		}

		private void RefreshProperties(object selectedObject)
		{
			_customPropertyItems.AddRange(FactoryInstance.CreateViewModels(selectedObject));
		}

		/// <summary>
		/// Keeps the editable, permitted properties whose equal-property group size matches the
		/// number of distinct types. For example, if type A offers X and Y and type B offers X, the
		/// groups are X (2) and Y (1), so with two types only X is shown. Each proxy wraps the
		/// whole selection.
		/// </summary>
		private void DisplayMultipleObjects(object[] selectedObjects)
		{
			_customPropertyItems.Clear();

			var commonProperties = new List<ICustomProperty>();
			// Distinct types sorted by full name; each type's properties are read from the first
			// selected object of that type.
			var types = selectedObjects.Select(p => p.GetType()).Distinct().OrderBy(type => type.FullName).ToArray();
			foreach (var type in types)
			{
				commonProperties.AddRange(type.GetProperties().Where(p => Attribute.IsDefined(p, typeof(EditableAttribute))
																			&& _systemInformation.IsEditAllowed(p)).Select(p => new CustomObjectProperty(selectedObjects.First(e => e.GetType() == type), p)).ToArray());
			}

			var objectCollectionProxies = commonProperties.GroupBy(p => p, new PropertyEqualityComparer())
														.Where(g => g.Count() == types.Count())
														.Select(g => new CustomObjectCollectionPropertyProxy(selectedObjects, g.First()))
														.ToList();

			// The subject argument is ignored: every set is applied to the whole selection.
			_objectCollectionPropertyItems.Clear();

			// The subject is ignored, so every set is applied to the whole selection through
			// SetPropertyOverride, or, when none is set, on each selected object directly.
			CustomSetProperty setPropertyOverride = (subject, path, value) =>
			{
				if (SetPropertyOverride != null) SetPropertyOverride(selectedObjects, path, value);
				else foreach (var selectedObject in selectedObjects) selectedObject.GetType().GetProperty(path).SetValue(selectedObject, value);
			};

			foreach (var objectCollectionProxy in objectCollectionProxies)
			{
				_objectCollectionPropertyItems.Add(new PropertyItemViewModel(objectCollectionProxy, new BindableObjectCollectionProxy(selectedObjects.Cast<IBindableObject>(), objectCollectionProxy.Name), setPropertyOverride));
			}

			// The multi-selection has no single name, so a placeholder is set and the name entry
			// is hidden.
			ElementName = $"{(global::Cognex.Designer.IDE.Properties.Resources.Cognex_DesignerIDE_UI_Controls_PropertyGrid_Name_NoElementSelected)}";
			OnPropertyChanged(nameof(CollectionView));
			ElementNameVisibility = Visibility.Collapsed;
		}

		#endregion

		/// <summary>
		/// Two properties are equal when type, bindability, name, category, display name and
		/// description match and their bindings agree.
		/// </summary>
		private class PropertyEqualityComparer : EqualityComparer<ICustomProperty>
		{
			public override bool Equals(ICustomProperty x, ICustomProperty y)
			{
				if (ReferenceEquals(x, y))
				{
					return true;
				}

				if (x.Type != y.Type)
				{
					return false;
				}

				if (x.IsBindable != y.IsBindable)
				{
					return false;
				}

				if (!string.Equals(x.Name, y.Name, StringComparison.Ordinal))
				{
					return false;
				}

				if (x.CategoryInfo != y.CategoryInfo)
				{
					return false;
				}

				if (!string.Equals(x.DisplayName, y.DisplayName, StringComparison.Ordinal))
				{
					return false;
				}

				if (!string.Equals(x.Description, y.Description, StringComparison.Ordinal))
				{
					return false;
				}

				return AreBindingsEqual(x, y);
			}

			/// <summary>
			/// XOR of the same fields that Equals compares. Equal Types give equal FullNames, so
			/// equal properties always hash alike.
			/// </summary>
			public override int GetHashCode(ICustomProperty obj)
			{
				return obj.Name.GetHashCode()
					^ obj.CategoryInfo.GetHashCode()
					^ obj.DisplayName.GetHashCode()
					^ obj.Description.GetHashCode()
					^ obj.Type.FullName.GetHashCode()
					^ obj.IsBindable.GetHashCode();
			}

			/// <summary>
			/// Both not bindable counts as equal, and only one bindable as unequal. Owners that are
			/// both not IBindableObject count as equal, otherwise their Enabled flags must match.
			/// Then both unbound is equal, and two bound properties are equal only when both
			/// expressions exist and their texts match.
			/// </summary>
			private static bool AreBindingsEqual(ICustomProperty x, ICustomProperty y)
			{
				if (!x.IsBindable && !y.IsBindable)
				{
					return true;
				}

				if (!x.IsBindable || !y.IsBindable)
				{
					return false;
				}

				var xOwner = x.Owner as IBindableObject;
				var yOwner = y.Owner as IBindableObject;

				if (xOwner == null && yOwner == null)
				{
					return true;
				}

				if (xOwner == null || yOwner == null)
				{
					return false;
				}

				if (xOwner.Enabled != yOwner.Enabled)
				{
					return false;
				}

				var xBinding = xOwner.GetBinding(x.Path);
				var yBinding = yOwner.GetBinding(y.Path);

				if (xBinding == null && yBinding == null)
				{
					return true;
				}

				if (xBinding == null || yBinding == null)
				{
					return false;
				}

				if (xBinding.Expression == null || yBinding.Expression == null)
				{
					return false;
				}

				return string.Equals(xBinding.Expression.Expression, yBinding.Expression.Expression);
			}
		}
	}
}
