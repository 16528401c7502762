/*
 * Presents one extension field of a memory tag as an editable custom property. Name, category,
 * default value, data type and order are copied from the field once, in the constructor. Value
 * reads and writes through the tag on every access, keyed by the field, so this object stores no
 * value itself. Each change event keeps its subscribers in its own delegate field, using the same
 * compare-and-swap add and remove loop. The property has no children, so ChildProperties is empty
 * and ChildProperty answers null.
 */
using System;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Core.Tags.Internal.Extensions
{
    public class TagExtensionProperty : ICustomProperty
    {
        private readonly IMemoryTag tag;
        private readonly TagExtensionField tagExtensionField;

        /// <summary>
        /// The field's metadata is read only here, so later edits to the field's name or order are
        /// not seen by this object. A null field throws when Name is read; a null tag fails only
        /// once Value is used.
        /// </summary>
        public TagExtensionProperty(IMemoryTag tag, TagExtensionField tagExtensionField)
        {
            this.tag = tag;
            this.tagExtensionField = tagExtensionField;

            Name = tagExtensionField.Name;
            // There is no separate display name source, so the display name is always the same as
            // Name.
            DisplayName = Name;
            CategoryInfo = tagExtensionField.Category;
            // DevelopmentModeValue is the field's default, not the tag's current value; use Value
            // for the live one.
            DevelopmentModeValue = tagExtensionField.DefaultValue;
            Type = tagExtensionField.DataType;
            Order = tagExtensionField.Order;
        }

        private EventHandler _childPropertiesChanged;
        public event EventHandler ChildPropertiesChanged
        {
            // Combine adds the handler to a new delegate built from the current one, and
            // compare-and-swap stores it only if no other thread swapped the field since it was
            // read; otherwise the loop repeats with the newer delegate.
            add
            {
                EventHandler oldHandler;
                EventHandler currHandler = this._childPropertiesChanged;
                do
                {
                    oldHandler = currHandler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange(ref this._childPropertiesChanged, newHandler, oldHandler);
                } while (currHandler != oldHandler);
            }

            // Delegate.Remove drops the last matching entry, and removing a handler that was never
            // added returns the same delegate, so the swap still succeeds and the loop ends.
            remove
            {
                EventHandler oldHandler;
                EventHandler currHandler = this._childPropertiesChanged;
                do
                {
                    oldHandler = currHandler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange(ref this._childPropertiesChanged, newHandler, oldHandler);
                } while (currHandler != oldHandler);
            }
        }

        private EventHandler _valueChangedHandler;
        /// <summary>
        /// This and the following change events use the same retry loop as ChildPropertiesChanged,
        /// each on its own field, so subscribers of one event never touch another's list.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add
            {
                EventHandler oldHandler;
                EventHandler currHandler = this._valueChangedHandler;
                do
                {
                    oldHandler = currHandler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange(ref this._valueChangedHandler, newHandler, oldHandler);
                } while (currHandler != oldHandler);
            }

            remove
            {
                EventHandler oldHandler;
                EventHandler currHandler = this._valueChangedHandler;
                do
                {
                    oldHandler = currHandler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange(ref this._valueChangedHandler, newHandler, oldHandler);
                } while (currHandler != oldHandler);
            }
        }

        private EventHandler _displayNameChangedHandler;
        public event EventHandler DisplayNameChanged
        {
            add
            {
                EventHandler oldHandler;
                EventHandler currHandler = this._displayNameChangedHandler;
                do
                {
                    oldHandler = currHandler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange(ref this._displayNameChangedHandler, newHandler, oldHandler);
                } while (currHandler != oldHandler);
            }

            remove
            {
                EventHandler oldHandler;
                EventHandler currHandler = this._displayNameChangedHandler;
                do
                {
                    oldHandler = currHandler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange(ref this._displayNameChangedHandler, newHandler, oldHandler);
                } while (currHandler != oldHandler);
            }
        }

        private EventHandler _readOnlyChangedHandler;
        public event EventHandler ReadOnlyChanged
        {
            add
            {
                EventHandler oldHandler;
                EventHandler currHandler = this._readOnlyChangedHandler;
                do
                {
                    oldHandler = currHandler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange(ref this._readOnlyChangedHandler, newHandler, oldHandler);
                } while (currHandler != oldHandler);
            }

            remove
            {
                EventHandler oldHandler;
                EventHandler currHandler = this._readOnlyChangedHandler;
                do
                {
                    oldHandler = currHandler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange(ref this._readOnlyChangedHandler, newHandler, oldHandler);
                } while (currHandler != oldHandler);
            }
        }

        private EventHandler _editorOptionsChangedHandler;
        public event EventHandler EditorOptionsChanged
        {
            add
            {
                EventHandler oldHandler;
                EventHandler currHandler = this._editorOptionsChangedHandler;
                do
                {
                    oldHandler = currHandler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange(ref this._editorOptionsChangedHandler, newHandler, oldHandler);
                } while (currHandler != oldHandler);
            }

            remove
            {
                EventHandler oldHandler;
                EventHandler currHandler = this._editorOptionsChangedHandler;
                do
                {
                    oldHandler = currHandler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange(ref this._editorOptionsChangedHandler, newHandler, oldHandler);
                } while (currHandler != oldHandler);
            }
        }

        public CategoryInfo CategoryInfo { get; }
        /// <summary>
        /// This is null when the field supplied no category, because of the null-conditional
        /// access.
        /// </summary>
        public string Category => CategoryInfo?.Name;
        /// <summary>
        /// Description, EditorType, FullName and Owner are never assigned, so they stay null;
        /// IsBindable and IsReadOnly stay false.
        /// </summary>
        public string Description { get; }
        /// <summary>
        /// Each read allocates a new empty array, so it is never null.
        /// </summary>
        public ICustomProperty[] ChildProperties => new ICustomProperty[0]; //We do not have complex type options from tags
        public object DevelopmentModeValue { get; }
        public string DisplayName { get; }
        public object[] EditorOptions { get; } = new object[0];
        public string EditorType { get; }
        public string FullName { get; }
        public bool IsBindable { get; }
        /// <summary>
        /// Editable by default, and no member changes it.
        /// </summary>
        public bool IsEditable { get; } = true;
        public bool IsExpandable { get; } // we do not have complex type options from tags
        public bool IsReadOnly { get; }
        public string Name { get; }
        public int Order { get; }
        public object Owner { get; }
        /// <summary>
        /// Parent is the only settable member, and it does not affect Path.
        /// </summary>
        public ICustomProperty Parent { get; set; }
        /// <summary>
        /// Path is just Name, with no parent prefix, so two properties of the same name share a
        /// path.
        /// </summary>
        public string Path => Name;
        public Type Type { get; }
        /// <summary>
        /// Reads and writes go straight to the tag with the field as key. No ValueChanged is raised
        /// here, so listeners learn of changes only if something else raises it.
        /// </summary>
        public object Value
        {
            get => tag.GetExtension(tagExtensionField);
            set => tag.SetExtension(tagExtensionField, value);
        }

        /// <summary>
        /// Since there are no children, every name, including null, gives null rather than an
        /// exception.
        /// </summary>
        public ICustomProperty ChildProperty(string childPropertyName)
        {
            return null;
        }
    }
}
