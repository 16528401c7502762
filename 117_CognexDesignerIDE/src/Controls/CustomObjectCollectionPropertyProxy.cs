using System;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Controls
{
    /// <summary>
    /// An <see cref="ICustomProperty"/> proxy representing a custom property across a collection of objects.
    /// </summary>
    internal class CustomObjectCollectionPropertyProxy : ICustomProperty
    {
        /// <summary>
        /// Exposed as Owner. Value reads _elements[0] directly, so the array must not be empty.
        /// </summary>
        private readonly object[] _elements;
        /// <summary>
        /// Supplies all metadata and the property name. Its own Value is not read here.
        /// </summary>
        private readonly ICustomProperty _sourceProperty;

        /// <summary>
        /// Instantiates a new instance of the <see cref="CustomObjectCollectionPropertyProxy"/> class. 
        /// </summary>
        /// <param name="elements">Objects represented by this <see cref="CustomObjectCollectionPropertyProxy"/>. All objects are expected to be of the same type.</param>
        /// <param name="property">An instance of the <see cref="ICustomProperty"/> representing the property which belongs to given objects.</param>
        public CustomObjectCollectionPropertyProxy(object[] elements, ICustomProperty property)
        {
            _elements = elements;
            _sourceProperty = property;
        }


        #region ICustomProperty events

        /// <summary>
        /// Not supported.
        /// </summary>
        public event EventHandler ChildPropertiesChanged;

        /// <summary>
        /// Not supported.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Not supported.
        /// </summary>
        public event EventHandler DisplayNameChanged;

        /// <summary>
        /// Not supported.
        /// </summary>
        public event EventHandler ReadOnlyChanged;

        /// <summary>
        /// Not supported.
        /// </summary>
        public event EventHandler EditorOptionsChanged;

        #endregion


        #region ICustomProperty properties

        /// <summary>
        /// Collection of objects represented by the proxy.
        /// </summary>
        public object Owner => _elements;

        /// <summary>
        /// Returns category info of the proxied property.
        /// </summary>
        public CategoryInfo CategoryInfo => _sourceProperty.CategoryInfo;

        /// <summary>
        /// Returns category name of the proxied property.
        /// </summary>
        public string Category => CategoryInfo?.Name;

        /// <summary>
        /// Returns custom description of the proxied property.
        /// </summary>
        public string Description => _sourceProperty.Description;

        /// <summary>
        /// Returns order of the proxied property.
        /// </summary>
        public int Order => _sourceProperty.Order;

        /// <summary>
        /// Represents custom child properties of the custom property proxy. Child properties are not supported.
        /// </summary>
        public ICustomProperty[] ChildProperties => null;
        
        /// <summary>
        /// Not supported. Returns null.
        /// </summary>
        public object DevelopmentModeValue => null;

        /// <summary>
        /// Returns display name of the proxied property.
        /// </summary>
        public string DisplayName => _sourceProperty.DisplayName;

        /// <summary>
        /// Returns editor type of the proxied property.
        /// </summary>
        public string EditorType => _sourceProperty.EditorType;

        /// <summary>
        /// Returns editor options of the proxied property.
        /// </summary>
        public object[] EditorOptions => _sourceProperty.EditorOptions;

        /// <summary>
        /// Returns whether the proxied property is bindable.
        /// </summary>
        public bool IsBindable => _sourceProperty.IsBindable;

        /// <summary>
        /// Returns whether the proxied property is editable.
        /// </summary>
        public bool IsEditable => _sourceProperty.IsEditable;

        /// <summary>
        /// Returns whether the proxied property is expandable.
        /// </summary>
        public bool IsExpandable => _sourceProperty.IsExpandable;

        /// <summary>
        /// Returns whether the proxied property is read only.
        /// </summary>
        public bool IsReadOnly => _sourceProperty.IsReadOnly;

        /// <summary>
        /// Returns the name of the proxied property.
        /// </summary>
        public string Name => _sourceProperty.Name;

        /// <summary>
        /// Returns the full property path of the proxied property.
        /// </summary>
        public string Path => Name;

        /// <summary>
        /// Setting parent is not supported. The getter returns null.
        /// </summary>
        public ICustomProperty Parent { get => null; set { } }

        /// <summary>
        /// Returns the type of the proxied property.
        /// </summary>
        public Type Type => _sourceProperty.Type;

        /// <summary>
        /// Getter returns the value of the proxied property if it is the same for all items of the collection and null otherwise.
        /// The setter is not supported.
        /// </summary>
        public object Value
        {
            // Each element's property is looked up by name on that element's own runtime type.
            // Elements of different types can therefore be compared as long as each has a public
            // property with this name. GetProperty returns null for a missing one, and the
            // GetValue call then throws.
            get
            {
                // Get the value of the property.
                var propertyValue = _elements.First().GetType().GetProperty(_sourceProperty.Name).GetValue(_elements[0]);
                // Comparison uses the first value's Equals, so boxed value types compare by value
                // and reference types by their own Equals. A null first value makes every further
                // element count as different. With a single element, its value is returned as is,
                // null or not. Example: values 3, 3, 4 give false and the getter returns null;
                // values 3, 3 return 3.
                bool isPropertySame = _elements.Skip(1).All(other => propertyValue != null && propertyValue.Equals(other.GetType().GetProperty(_sourceProperty.Name).GetValue(other)));
                // A null result means either that the values differ or that they share a null. The
                // panel shows an empty value in both cases.
                if (!isPropertySame)
                {
                    // Property has different values across the items of the collection.
                    return null;
                }
                else
                {
                    // Property has the same value across the items of the collection.
                    return propertyValue;                    
                }
            }

            // Writes are ignored and no element changes. ValueChanged is never raised by this
            // class.
            set { }
        }


        /// <summary>
        /// Child properties are not supported. Returns null.
        /// </summary>
        public ICustomProperty ChildProperty(string name) => null;
        #endregion
    }
}
