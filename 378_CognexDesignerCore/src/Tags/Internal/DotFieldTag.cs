/*
 * Presents one field of a parent tag as a read-only string tag. GetValue switches on the field
 * type fixed at construction and, for Name, reads the parent's handle name. Connection state and
 * owner are taken from the parent on each call, and CreateProxy returns a proxy whose source is
 * this tag. Any attempt to write throws.
 */
using System;
using System.ComponentModel;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Core.Tags.Internal
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DotFieldAttribute : Attribute
    {
        public DotFieldAttribute() {}
    }

    /// <summary>
    /// Read-only tag exposing a field of its parent tag, such as its name.
    /// </summary>
    public class DotFieldTag : ApplicationComponent, ITag
    {
        public TagCategory Category { get; set; } = TagCategory.DotFieldTag;

        public Type DataType
        {
            // Always string, matching the Name field; GetValue may still return null.
            get { return typeof(string); }
        }

        public bool IsConnected
        {
            // Read through to the parent on every call, so this tag is disconnected exactly when
            // its parent is.
            get { return _parentTag.IsConnected; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool IsObsolete { get { return false; } }

        public string ObsoleteInfo { get { return string.Empty; } }

        public IApplicationComponent Owner
        {
            get { return _parentTag; }
        }

        public event EventHandler Disconnected;
        public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;
        public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

        public ITagProxy CreateProxy()
        {
            return new TagProxy() { Source = this };
        }

        readonly DotFieldType _fieldType;
        readonly ITag _parentTag;

        public DotFieldTag(ITag parentTag, DotFieldType fieldType)
        {
            _parentTag = parentTag;
            _fieldType = fieldType;
        }

        public object GetValue()
        {
            switch (_fieldType)
            {
                case DotFieldType.Name:
                    return _parentTag.Handle.Name;
            }

            // Only Name yields a value; every other field type falls through to null.
            return null;
        }

        public void SetValue(object value)
        {
            // Consistent with IsReadOnly being true: writes throw rather than being ignored.
            throw new InvalidOperationException("Result tags are read-only.");
        }

        public enum DotFieldType
        {
            Name,
            OPENING_PARENTHESIS
        }
    }
}
