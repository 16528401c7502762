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
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Extensions;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using DisplayNameAttribute = Cognex.Designer.Core.DisplayNameAttribute;

namespace Cognex.Designer.IDE.Controls
{
    /// <summary>
    /// Interaction logic for PropertyGrid.xaml
    /// </summary>
    public partial class PropertyGrid : UserControl, INotifyPropertyChanged, System.Windows.Markup.IComponentConnector
    {
        private static readonly PropertyGridDataTemplateSelector dataTemplateSelector;

        private readonly List<PropertyItemViewModel> propertyItemViewModels;

        private readonly List<IPropertyGridItemViewModel> customPropertyListViewModels;

        private readonly IEnumerable<ICustomPropertyVisibilityFilter> propertyVisibilityFilters;

        private readonly ISystemInformation systemInformation;

        private string elementName;

        private Visibility elementNameVisibility;

        private string elementType;

        private static readonly PropertyGridItemViewModelFactory gridItemsFactory;

        private DataTemplateSelector propertyItemTemplateSelector;

        private CustomSetProperty setPropertyOverride;

        private object selectedObject;

        private Action<IApplicationComponent, string> renameComponentAction;

        internal NameEntry MyNameEntry;

        private bool _contentLoaded;

        /// <summary>
        /// Static PropertyGrid constructor
        /// </summary>
        static PropertyGrid()
        {
            dataTemplateSelector = new PropertyGridDataTemplateSelector();
            gridItemsFactory = new PropertyGridItemViewModelFactory();
        }

        /// <summary>
        /// Default PropertyGrid constructor
        /// </summary>
        public PropertyGrid()
        {
            this.propertyItemViewModels = new List<PropertyItemViewModel>();
            this.customPropertyListViewModels = new List<IPropertyGridItemViewModel>();
            this.propertyVisibilityFilters = Locator.Current.GetInstances<ICustomPropertyVisibilityFilter>(null);
            this.systemInformation = Locator.Current.GetInstance<ISystemInformation>(null);
            InitializeComponent();

            DataTemplateSelector.AddTemplate(typeof(PropertyItemViewModel), (DataTemplate)FindResource("PropertyItemTemplate"));

            this.ElementNameVisibility = Visibility.Collapsed;

            this.RenameComponentAction = (appCompo, newName) => Host.Register.ChangeComponentName(appCompo, newName);
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Occurs when property change
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Bindable properties

        /// <summary>
        /// Data template selector
        /// </summary>
        public static PropertyGridDataTemplateSelector DataTemplateSelector => dataTemplateSelector;

        /// <summary>
        /// Factory that can be used to add custom PropertyGrid ViewModels to it.
        /// </summary>
        public static PropertyGridItemViewModelFactory GridItemsFactory => gridItemsFactory;

        /// <summary>
        /// Collection view 
        /// </summary>
        public IEnumerable<SortedCollectionView<CategoryInfo, IPropertyGridItemViewModel>> CollectionView =>
            new ObservableCollection<SortedCollectionView<CategoryInfo, IPropertyGridItemViewModel>>(
                this.propertyItemViewModels.Union<IPropertyGridItemViewModel>(this.customPropertyListViewModels)
                    .ToArray()
                    .GroupBy(p => new CategoryInfo(p.Category, p.CategoryOrder))
                    .Select(
                    q => new SortedCollectionView<CategoryInfo, IPropertyGridItemViewModel>(q,
                        new[] { "DisplayName", "DisplayPath", "Path" }))
                        .OrderBy(p => new CategoryInfo(p.Key.Name, p.Key.Name == IDE.Properties.Resources.FrequentlyUsed ? int.MinValue : p.Key.Order)));

        /// <summary>
        /// PropertyItemTemplateSelector
        /// </summary>
        public DataTemplateSelector PropertyItemTemplateSelector
        {
            get => this.propertyItemTemplateSelector;

            set
            {
                if (this.propertyItemTemplateSelector != null && this.propertyItemTemplateSelector.Equals(value))
                    return;

                this.propertyItemTemplateSelector = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Property setting override.
        /// </summary>
        public CustomSetProperty SetPropertyOverride
        {
            get => this.setPropertyOverride;

            set => this.setPropertyOverride = value;
        }

        /// <summary>
        /// Selected object
        /// </summary>
        public object SelectedObject
        {
            get => this.selectedObject;

            set
            {
                if (this.selectedObject is IDynamicPropertyProvider oldProvider)
                    oldProvider.PropertyListChanged -= oldProvider_PropertyListChanged;

                this.CustomPropertyFocusRequested();

                if (this.selectedObject != null && !this.selectedObject.GetType().IsArray && value == null)
                    this.CommitElementName();

                var exParameters = (this.selectedObject as IApplicationComponent)?.Handle;
                if (exParameters != null)
                    exParameters.NameChanged -= this.ExParameters_NameChanged;

                foreach (var scrollerViewModel in this.customPropertyListViewModels)
                {
                    var disposable = scrollerViewModel as IDisposable;
                    disposable?.Dispose();
                }

                this.customPropertyListViewModels.Clear();

                this.selectedObject = value;

                var newParameters = (this.selectedObject as IApplicationComponent)?.Handle;
                if (newParameters != null)
                    newParameters.NameChanged += this.ExParameters_NameChanged;

                this.UpdatePropertyCollection(this.selectedObject);

                if (this.selectedObject is IDynamicPropertyProvider newProvider)
                    newProvider.PropertyListChanged += oldProvider_PropertyListChanged;
            }
        }

        private void oldProvider_PropertyListChanged(object sender, EventArgs e)
        {
            this.UpdatePropertyCollection(this.selectedObject);
        }

        /// <summary>
        /// Gets element name
        /// </summary>
        public string ElementName
        {
            get => this.elementName;

            set
            {
                this.elementName = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets element type
        /// </summary>
        public string ElementType
        {
            get => this.elementType;

            set
            {
                this.elementType = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets element name visibility
        /// </summary>
        public Visibility ElementNameVisibility
        {
            get => this.elementNameVisibility;

            set
            {
                this.elementNameVisibility = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Action to be triggered when element is being renamed
        /// </summary>
        public Action<IApplicationComponent, string> RenameComponentAction
        {
            get => this.renameComponentAction;

            set => this.renameComponentAction = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Update property collection
        /// </summary>
        /// <param name="propertyObject">Property object</param>
        private void UpdatePropertyCollection(object propertyObject)
        {
            if (propertyObject == null || !propertyObject.GetType().IsArray)
            {
                this.UpdateCollectionForSingleObject(propertyObject);
                return;
            }

            // Update collection for multiple objects
            if (propertyObject is object[] propertyObjects)
                this.UpdateCollectionForMultipleObjects(propertyObjects);
        }

        private void UpdateCollectionForSingleObject(object propertyObject)
        {
            this.propertyItemViewModels.Clear();
            foreach (var customViewModel in this.customPropertyListViewModels)
                (customViewModel as IDisposable)?.Dispose();
            this.customPropertyListViewModels.Clear();

            if (propertyObject == null || propertyObject.GetType().IsArray)
            {
                // Update Element Name property
                this.ElementNameVisibility = Visibility.Collapsed;
                this.RaisePropertyChanged(nameof(this.CollectionView));
                return;
            }

            ICustomProperty[] customProperties = ObjectExplorer.GetCustomProperties(propertyObject);

            if (customProperties != null)
            {
                foreach (var customProperty in customProperties)
                {
                    if (customProperty.IsEditable)
                    {
                        var propertyInfo = propertyObject.GetType().GetProperties().FirstOrDefault(p => p.Name == customProperty.Name);

                        // Skip properties whose editing is not allowed.
                        if (propertyInfo != null && !this.systemInformation.IsEditAllowed(propertyInfo))
                        {
                            continue;
                        }

                        if (this.propertyVisibilityFilters.Any(f => !f.IsVisible(customProperty)))
                        {
                            continue;
                        }
                    }

                    PropertyItemViewModel propertyViewModel =
                        new PropertyItemViewModel(customProperty, propertyObject, this.SetPropertyOverride);
                    this.propertyItemViewModels.Add(propertyViewModel);
                }
            }

            // Add property view models from registered IPropertyGridItemViewModel factories
            this.customPropertyListViewModels.AddRange(GridItemsFactory.CreateViewModels(propertyObject));
            this.RaisePropertyChanged(nameof(this.CollectionView));

            var objectType = propertyObject.GetType();
            var attr = Attribute.GetCustomAttribute(objectType, typeof(DisplayNameAttribute), false) as DisplayNameAttribute;
            ElementType = attr == null ? objectType.Name : attr.DisplayName;

            // Update Element Name property
            if (!(propertyObject is IApplicationComponent applicationComponent) || applicationComponent.Handle == null)
            {
                this.ElementNameVisibility = Visibility.Collapsed;
                return;
            }

            this.NameEntryViewModel.SetModel(applicationComponent.Handle);
            this.ElementName = applicationComponent.Handle.ShortName;
            ElementNameVisibility = Visibility.Visible;
        }

        private void UpdateCollectionForMultipleObjects(object[] propertyObjects)
        {
            this.customPropertyListViewModels.Clear();

            var validTypes = propertyObjects.Select(e => e.GetType()).Distinct().OrderBy(type => type.FullName).ToArray();
            var found = new List<ICustomProperty>();

            foreach (var validType in validTypes)
            {
                var matchAll = from p in validType.GetProperties()
                               where
                               System.Attribute.IsDefined(p, typeof(EditableAttribute)) &&
                               this.systemInformation.IsEditAllowed(p)
                               select new CustomObjectProperty(
                                                        propertyObjects.First(e => e.GetType() == validType), p);

                found.AddRange(matchAll.ToArray());
            }

            // Merging
            var resultSet = found.GroupBy(
                c => c,
                c => c,
                new InternalComparer()).Where(g => g.Count() == validTypes.Count()).Select(g => new CustomObjectCollectionPropertyProxy(propertyObjects, g.First())).ToList();

            this.propertyItemViewModels.Clear();

            CustomSetProperty collectionSetProperty = null;

            foreach (var property in resultSet)
            {
                this.propertyItemViewModels.Add(new PropertyItemViewModel(property, new BindableObjectCollectionProxy(propertyObjects.Cast<IBindableObject>(), property.Name), collectionSetProperty ?? (collectionSetProperty = new CustomSetProperty((subject, path, value) => { if (this.SetPropertyOverride != null) this.SetPropertyOverride(propertyObjects, path, value); else foreach (var propertyObject in propertyObjects) propertyObject.GetType().GetProperty(path).SetValue(propertyObject, value); }))));
            }

            this.ElementName = "objects";

            this.RaisePropertyChanged(nameof(this.CollectionView));

            this.ElementNameVisibility = Visibility.Collapsed;
        }

        private void NameEntry_LostFocus(object sender, RoutedEventArgs e)
        {
            this.CommitElementName();
        }

        private void nameEntry_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            this.CommitElementName();
        }

        private void CommitElementName()
        {
            var nameData = this.NameEntryViewModel;
            if (nameData.HasError)
            {
                this.NameEntryViewModel.RefreshFromModel();
                return;
            }

            if (!(this.SelectedObject is IApplicationComponent appCompo) || appCompo.Handle == null)
                return;

            // modification should only be done if the value has changed
            if (this.ElementName.Equals(nameData.ShortName))
            {
                return;
            }

            if (nameData.HasError)
                return;

            if (this.RenameComponentAction != null)
                this.RenameComponentAction(appCompo, nameData.ShortName);
            else
                Host.Register.ChangeComponentName(appCompo, nameData.ShortName);

            this.ElementName = nameData.ShortName;
        }

        private void nameEntry_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.NameEntryViewModel.RefreshFromModel();
                e.Handled = true;
            }
            else if (e.Key == Key.Enter)
            {
                this.CommitElementName();
            }
        }

        private void ExParameters_NameChanged(object sender, NameChangedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(this.UpdateNameEntry);
        }

        private void UpdateNameEntry()
        {
            this.NameEntryViewModel.RefreshFromModel();
        }

        private NameEntryViewModel NameEntryViewModel => (NameEntryViewModel)(this.MyNameEntry.ViewModel ?? (this.MyNameEntry.ViewModel = new NameEntryViewModel()));

        /// <summary>
        /// This method applies the value of the focused ValueEditor synchronously.
        /// We have to perform this manually for ValueEditors inside the cells, because we don't have a binding there
        /// which sets the value.
        /// </summary>
        private void CustomPropertyFocusRequested()
        {
            var window = this.TryFindParent<Window>();
            if (window != null)
            {
                var focusedUiElement = FocusManager.GetFocusedElement(window);
                var focusedElement = focusedUiElement as FrameworkElement;
                var valueEditor =
                    focusedElement == null
                        ? null
                        : focusedElement.TryFindParent<ValueEditor>();
                if (valueEditor != null)
                {
                    var editor = valueEditor.CurrentEditor;
                    if (editor != null)
                    {
                        valueEditor.Value = editor.GetEditorValue();
                    }
                }
            }
        }

        /// <summary>
        /// Raise the property changed event
        /// </summary>
        /// <param name="propertyName">Property name</param>
        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler eventHandler = this.PropertyChanged;
            if (eventHandler == null)
            {
                return;
            }

            eventHandler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.3.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Cognex.Designer.IDE;component/Views/Controls/PropertyGrid.xaml", System.UriKind.Relative);

            #line 1 "..\..\..\Views\Controls\PropertyGrid.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);

            #line default
            #line hidden
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.3.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler)
        {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.3.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.MyNameEntry = (NameEntry)target;
                    return;
            }
            this._contentLoaded = true;
        }

        #endregion

        private class InternalComparer : EqualityComparer<ICustomProperty>
        {
            public override bool Equals(ICustomProperty x, ICustomProperty y)
            {
                if (ReferenceEquals(x, y))
                    return true;

                if (x.Type != y.Type)
                    return false;

                if (x.IsBindable != y.IsBindable)
                    return false;

                if (!string.Equals(x.Name, y.Name, StringComparison.Ordinal))
                    return false;

                if (!(x.CategoryInfo == y.CategoryInfo))
                    return false;

                if (!string.Equals(x.DisplayName, y.DisplayName, StringComparison.Ordinal))
                    return false;

                if (!string.Equals(x.Description, y.Description, StringComparison.Ordinal))
                    return false;

                return AreBindingsEqual(x, y);
            }

            public override int GetHashCode(ICustomProperty obj)
            {
                int hash = obj.Name.GetHashCode() ^ obj.CategoryInfo.GetHashCode() ^ obj.DisplayName.GetHashCode() ^
                           obj.Description.GetHashCode() ^ obj.Type.FullName.GetHashCode() ^ obj.IsBindable.GetHashCode();
                return hash.GetHashCode();
            }

            private static bool AreBindingsEqual(ICustomProperty x, ICustomProperty y)
            {
                if (!x.IsBindable && !y.IsBindable)
                    return true;

                if (!x.IsBindable || !y.IsBindable)
                    return false;

                var xOwner = x.Owner as IBindableObject;
                var yOwner = y.Owner as IBindableObject;

                if (xOwner == null && yOwner == null)
                    return true;

                if (xOwner == null || yOwner == null)
                    return false;

                if (xOwner.Enabled != yOwner.Enabled)
                    return false;

                BindingDescriptor xBinding = xOwner.GetBinding(x.Path);
                BindingDescriptor yBinding = yOwner.GetBinding(y.Path);

                if (xBinding == null && yBinding == null)
                    return true;

                if (xBinding == null || yBinding == null)
                    return false;

                if (xBinding.Expression == null || yBinding.Expression == null)
                    return false;

                return string.Equals(xBinding.Expression.Expression, yOwner.GetBinding(y.Path).Expression.Expression);
            }
        }
    }
}
