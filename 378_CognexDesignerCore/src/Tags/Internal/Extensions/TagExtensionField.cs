using System;

namespace Cognex.Designer.Core.Tags.Internal.Extensions
{
    /// <summary>
    /// Represents a field within an extension, that is a name and data type.
    /// </summary>
    public class TagExtensionField
    {
        private CategoryInfo _category;
        private int _order;
        private string _name;
        private Type _dataType;
        private object _defaultValue;
        private TagExtension _parent;
        public CategoryInfo Category
        {
            get
            {
                return _category;
            }
            set
            {
                
                {
                    _category = value;
                }
            }
        }
        public int Order
        {
            get
            {
                return _order;
            }
            set
            {
                // Stored as given with no range check. It defaults to 0.
                _order = value;
            }
        }

        /// <summary>
        /// The name of the extension field.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// The data type of the field.
        /// </summary>
        public Type DataType
        {
            get
            {
                return _dataType;
            }
            set
            {
                // DefaultValue is not checked against this type.
                _dataType = value;
            }
        }

        /// <summary>
        /// A default value that will be set if the extension field is not provided. Set this
        /// to null if you want the field to have no default value.
        /// </summary>
        public object DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                
                {
                    _defaultValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the extension this field belongs to.
        /// </summary>
        public TagExtension Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                
                {
                    // Normally assigned by TagExtension.AddField. Changing it changes FullName.
                    _parent = value;
                }
            }
        }

        /// <summary>
        /// The full name of the extension field, as "ExtensionName.FieldName".
        /// </summary>
        public string FullName
        {
            get
            {
                // With Parent named "Vision" and Name "Score" this gives "Vision.Score". It throws
                // NullReferenceException while Parent is null, that is, until the field is passed
                // to AddField.
                return Parent.Name + "." + Name;
            }
        }
    }
}
