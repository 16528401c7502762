/*
 * Presents a reflected property as a Designer tag. The constructor caches the property's type, its
 * writability and any obsolete message. GetValue reads the property from the owner on every call,
 * and CreateProxy hands out a TagProxy whose Source is this tag. Category is the only field that
 * can change after construction, and it starts as Configuration.
 */
using System;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Remote.Reflection
{
    internal class GeneratedTag : ApplicationComponent, ITag
    {
        private readonly PropertyInfo _info;

        private TagCategory _category = TagCategory.Configuration;

        private readonly Type _datatype;

        private readonly bool _isConnected = true;

        private readonly bool _isObsolete;

        private readonly bool _isReadOnly;

        private readonly string _obsoleteInfo;

        private readonly IApplicationComponent _owner;

        public GeneratedTag(object owner, PropertyInfo propertyInfo)
        {
            _info = propertyInfo;

            _datatype = propertyInfo.PropertyType;

            // PropertyInfo.CanWrite is true for any set accessor, even a non-public one, so only a
            // property with no setter is reported read-only.
            _isReadOnly = !propertyInfo.CanWrite;

            // A non-component owner leaves Owner null, and GetValue then passes that null as the
            // target.
            _owner = owner as IApplicationComponent;

            var attribute = propertyInfo.GetCustomAttribute<ObsoleteAttribute>();

            if (attribute != null)
            {
                _isObsolete = true;

                _obsoleteInfo = attribute.Message;
            }
        }

        public TagCategory Category
        {
            get => _category;
            set => _category = value;
        }

        public Type DataType => _datatype;

        public bool IsConnected => _isConnected;

        public bool IsObsolete => _isObsolete;

        public bool IsReadOnly => _isReadOnly;

        public string ObsoleteInfo => _obsoleteInfo;

        public IApplicationComponent Owner => _owner;

        public ITagProxy CreateProxy()
        {
            return new TagProxy { Source =  this } ;
        }

        public object GetValue()
        {
            // Nothing is cached, so each call returns the property's current value.
            return _info.GetValue(Owner);
        }

        public void SetValue(object value)
        {
        }

        public event EventHandler Disconnected;

        public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

        public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;
    }
}
