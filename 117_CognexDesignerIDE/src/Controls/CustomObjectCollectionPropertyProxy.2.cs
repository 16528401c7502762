/*
 * Presents one property of several selected objects as a single ICustomProperty. Name, type,
 * description, category and editor settings all come from the one wrapped property, while Owner
 * returns the element array itself. Value reads the property by reflection from every element and
 * reports it only when all elements agree, otherwise null. Child properties, Parent and
 * DevelopmentModeValue are always null, and the setters discard assignments.
 */
using System;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;

namespace Cognex.Designer.IDE.Controls
{
    /// <summary>
    /// Class that gets property information of the passed array customproperties.
    /// This class is used to get the properties of the multiple selected object in Properties grid
    /// Properties results will be the same if any of the passed custom properties has the same value. 
    /// </summary>
    internal class CustomObjectCollectionPropertyProxy : ICustomProperty
    {
        public event EventHandler ChildPropertiesChanged;
        public event EventHandler ValueChanged;
        public event EventHandler DisplayNameChanged;
        public event EventHandler ReadOnlyChanged;
        public event EventHandler EditorOptionsChanged;

        /// <summary>
        /// Value needs at least one element, because First throws on an empty array.
        /// </summary>
        private readonly object[] _elements;
        private readonly ICustomProperty _property;

        public CustomObjectCollectionPropertyProxy(object[] elements, ICustomProperty property)
        {
            _elements = elements;
            _property = property;
        }
        
        public CategoryInfo CategoryInfo
        {
            get { return _property.CategoryInfo; }
        }

        public string Category
        {
            get
            {
                // A missing CategoryInfo yields a null Category instead of a null dereference.
                CategoryInfo categoryInfo = CategoryInfo;

                if (categoryInfo == null)
                    return null;

                return categoryInfo.Name;
            }
        }

        public string Description
        {
            get { return _property.Description; }
        }

        public int Order
        {
            get { return _property.Order; }
        }

        public ICustomProperty[] ChildProperties
        {
            get { return null; }
        }

        public object DevelopmentModeValue
        {
            get { return null; }
        }

        public string DisplayName
        {
            get { return _property.DisplayName; }
        }

        public string EditorType
        {
            get { return _property.EditorType; }
        }

        public object[] EditorOptions
        {
            get { return _property.EditorOptions; }
        }

        public bool IsBindable
        {
            get { return _property.IsBindable; }
        }

        public bool IsEditable
        {
            get { return _property.IsEditable; }
        }

        public bool IsExpandable
        {
            get { return _property.IsExpandable; }
        }

        public bool IsReadOnly
        {
            get { return _property.IsReadOnly; }
        }

        public string Name
        {
            get { return _property.Name; }
        }

        public object Owner
        {
            get { return _elements; }
        }

        /// <summary>
        /// Path is just Name, since Parent is always null and adds no prefix.
        /// </summary>
        public string Path
        {
            get { return Name; }
        }

        public ICustomProperty Parent
        {
            get { return null; }
            set {}
        }

        public Type Type
        {
            get { return _property.Type; }
        }

        public object Value
        {
            get
            {
                object tmpValue = null;

                // The property is looked up by the wrapped property's Name on each element's
                // runtime type. If that type lacks it, GetProperty returns null and GetValue then
                // throws.
                tmpValue = _elements.First().GetType().GetProperty(_property.Name).GetValue(_elements.First());

                // Properties value is the same only if all are equal.
                bool isPropertyValuesEqual = _elements.Skip(1).All(other => {
                                    var param = other.GetType().GetProperty(_property.Name);
                                    // A null first value makes every comparison false, so the
                                    // result stays null.
                                    return tmpValue == null ? false : tmpValue.Equals(param.GetValue(other));
                                });

                return isPropertyValuesEqual ? tmpValue : null;
            }
            // Assignments are ignored, so values are not written back to the elements.
            set {}
        }

        public ICustomProperty ChildProperty(string name)
        {
            return null;
        }
    }
}
