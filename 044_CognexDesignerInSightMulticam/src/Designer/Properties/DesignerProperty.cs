/*
 * A generic, typed property that holds its own metadata (category, names, description, editor
 * type, order, range, editor options, tag) and a value, and presents them to the Cognex Designer
 * through an explicit ICustomProperty implementation. Constructors fill the fields either from a
 * SimplePropertyDescriptor<T> or from positional arguments. The positional overloads all chain to
 * the seven-argument constructor and then add a range, editor options, order, or read-only flag
 * and tag. Display name, read-only flag and value raise their change events only when the new
 * value differs; every other setter assigns silently. The interface's EditorOptions is worked out
 * on each read, from the explicit options or, failing that, from the range.
 */
namespace Designer.Properties
{
    using System;
    using Cognex.Designer.InSight.Multicam;

    /// <summary>
    /// The public Get/Set methods and properties are the working surface; the explicitly
    /// implemented ICustomProperty members mostly forward to them, so the designer sees the same
    /// state.
    /// </summary>
    internal class DesignerProperty<T> : Cognex.Designer.Core.ICustomProperty
    {
        private object m_owner;
        private string m_category;
        private string m_name;
        private string m_displayName;
        private string m_description;
        private string m_editorType;
        private int m_order;
        private bool m_readonly;
        /// <summary>
        /// Read as a pair: EditorOptions takes elements 0 and 1, so a stored range must hold at
        /// least two items.
        /// </summary>
        private T[] m_minmax;
        /// <summary>
        /// No constructor sets this; only SetDefaultValue does, while constructors put their
        /// starting value into m_value. Unless set, it stays default(T), and EditorOptions then
        /// puts 1 in its third slot.
        /// </summary>
        private T m_default_value;
        private object[] m_editor_options;
        private object m_tag;
        private T m_value;
        /// <summary>
        /// Raised by the interface Value setter, and so also by SetValue.
        /// </summary>
        public event EventHandler ValueChanged;
        public event EventHandler DisplayNameChanged;
        public event EventHandler ReadOnlyChanged;
        public event EventHandler EditorOptionsChanged;

        public DesignerProperty()
        {
        }

        /// <summary>
        /// Display name, value and read-only go straight into fields, so no change event fires
        /// while the object is built. The range is always stored as a two-item array, even when
        /// Minimum and Maximum are defaults. Range-based editor options therefore appear whenever
        /// options.Options is null.
        /// </summary>
        public DesignerProperty(object owner, SimplePropertyDescriptor<T> options)
        {
            this.SetOwner(owner);
            this.Category = options.Category;
            this.Name = options.Name;
            this.m_displayName = options.DisplayName;
            this.Description = options.Description;
            this.SetEditorType(options.EditorType);
            this.SetOrder(options.Order);
            this.SetRange(new T[] { options.Minimum, options.Maximum });
            this.SetOptions(options.Options);
            this.m_value = options.Val;
            this.m_readonly = options.ReadOnly;
            this.SetTag(options.Tag);
        }

        /// <summary>
        /// Base overload the others chain to. Range, options and tag stay null, order stays 0 and
        /// read-only stays false unless a chained overload sets them afterwards.
        /// </summary>
        public DesignerProperty(object owner, string category, string name, string displayName, string description, string editorType, T defaultval)
        {
            this.SetOwner(owner);
            this.Category = category;
            this.Name = name;
            this.m_displayName = displayName;
            this.Description = description;
            this.SetEditorType(editorType);
            this.m_value = defaultval;
        }

        public DesignerProperty(object owner, string category, string name, string displayName, string description, string editorType, T[] range, T defaultval)
            : this(owner, category, name, displayName, description, editorType, defaultval)
        {
            this.SetRange(range);
        }

        public DesignerProperty(object owner, string category, string name, string displayName, string description, string editorType, object[] editorOptions, T defaultval)
            : this(owner, category, name, displayName, description, editorType, defaultval)
        {
            this.SetOptions(editorOptions);
        }

        public DesignerProperty(object owner, string category, string name, string displayName, string description, string editorType, int priority, T defaultval)
            : this(owner, category, name, displayName, description, editorType, defaultval)
        {
            this.SetOrder(priority);
        }

        public DesignerProperty(object owner, string category, string name, string displayName, string description, string editorType, int priority, T[] range, T defaultval)
            : this(owner, category, name, displayName, description, editorType, defaultval)
        {
            this.SetRange(range);
            this.SetOrder(priority);
        }

        public DesignerProperty(object owner, string category, string name, string displayName, string description, string editorType, int priority, object[] editorOptions, T defaultval)
            : this(owner, category, name, displayName, description, editorType, defaultval)
        {
            this.SetOptions(editorOptions);
            this.SetOrder(priority);
        }

        /// <summary>
        /// The devel argument is kept as the tag. The read-only field is set directly, so
        /// ReadOnlyChanged does not fire here.
        /// </summary>
        public DesignerProperty(object owner, string category, string name, string displayName, string description, string editorType, T defaultval, object devel, bool isReadonly)
            : this(owner, category, name, displayName, description, editorType, defaultval)
        {
            this.m_readonly = isReadonly;
            this.SetTag(devel);
        }

        public object GetOwner()
        {
            return this.m_owner;
        }

        public void SetOwner(object owner)
        {
            this.m_owner = owner;
        }

        public string Category
        {
            get
            {
                return this.m_category;
            }
            set
            {
                // No event is raised for a category change; the comparison only skips a redundant
                // assignment.
                if (this.m_category != value)
                {
                    this.m_category = value;
                }
            }
        }

        public string Name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.m_name = value;
            }
        }

        public string GetDisplayName()
        {
            return this.m_displayName;
        }

        public void SetDisplayName(string displayName)
        {
            if (this.m_displayName != displayName)
            {
                this.m_displayName = displayName;
                // Copying the delegate to a local first means a subscriber removed between the
                // null check and the call cannot cause a null invocation.
                EventHandler handler = this.DisplayNameChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        public string Description
        {
            get
            {
                return this.m_description;
            }
            set
            {
                this.m_description = value;
            }
        }

        public string GetEditorType()
        {
            return this.m_editorType;
        }

        public void SetEditorType(string editorType)
        {
            this.m_editorType = editorType;
        }

        public int GetOrder()
        {
            return this.m_order;
        }

        public void SetOrder(int order)
        {
            this.m_order = order;
        }

        public bool GetReadOnly()
        {
            return this.m_readonly;
        }

        public void SetReadOnly(bool isReadOnly)
        {
            // Setting the same flag again is a no-op and raises no ReadOnlyChanged.
            if (this.m_readonly != isReadOnly)
            {
                this.m_readonly = isReadOnly;
                EventHandler handler = this.ReadOnlyChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        public T[] GetRange()
        {
            // Returns the stored array itself, so changing its elements changes the range that
            // EditorOptions reports.
            return this.m_minmax;
        }

        public void SetRange(T[] range)
        {
            this.m_minmax = range;
        }

        public T GetValue()
        {
            return this.m_value;
        }

        /// <summary>
        /// Goes through the interface setter so that the equality check and ValueChanged apply to
        /// typed callers too.
        /// </summary>
        public void SetValue(T value)
        {
            ((Cognex.Designer.Core.ICustomProperty)this).Value = value;
        }

        public T GetDefaultValue()
        {
            return this.m_default_value;
        }

        public void SetDefaultValue(T defaultValue)
        {
            this.m_default_value = defaultValue;
        }

        public object[] GetOptions()
        {
            return this.m_editor_options;
        }

        public void SetOptions(object[] options)
        {
            this.m_editor_options = options;
        }

        public object GetTag()
        {
            return this.m_tag;
        }

        public void SetTag(object tag)
        {
            this.m_tag = tag;
        }

        Cognex.Designer.Core.CategoryInfo Cognex.Designer.Core.ICustomProperty.CategoryInfo
        {
            get
            {
                // Relies on a conversion from string defined by CategoryInfo, since a string
                // cannot otherwise be cast to it.
                return (Cognex.Designer.Core.CategoryInfo)this.Category;
            }
        }

        Cognex.Designer.Core.ICustomProperty[] Cognex.Designer.Core.ICustomProperty.ChildProperties
        {
            get
            {
                // Null rather than an empty array, in line with IsExpandable being false.
                return null;
            }
        }

        /// <summary>
        /// Add and remove are empty, so subscribers are discarded and the event is never raised.
        /// </summary>
        public event EventHandler ChildPropertiesChanged
        {
            add { }
            remove { }
        }

        Cognex.Designer.Core.ICustomProperty Cognex.Designer.Core.ICustomProperty.ChildProperty(string path)
        {
            throw new System.NotImplementedException();
        }

        string Cognex.Designer.Core.ICustomProperty.Description
        {
            get
            {
                return this.Description;
            }
        }

        object Cognex.Designer.Core.ICustomProperty.DevelopmentModeValue
        {
            get
            {
                // Always true, whatever T or the current value is.
                return true;
            }
        }

        string Cognex.Designer.Core.ICustomProperty.DisplayName
        {
            get
            {
                return this.m_displayName;
            }
        }

        object[] Cognex.Designer.Core.ICustomProperty.EditorOptions
        {
            get
            {
                object options;
                // Explicit editor options take priority over the range; the two are never
                // combined.
                if (this.GetOptions() != null)
                {
                    return this.GetOptions();
                }
                if (this.GetRange() != null)
                {
                    // Example with T = int, range {0, 100} and no default set: the result is {0,
                    // 100, 1, "|"}. With a default of 5 it is {0, 100, 5, "|"}.
                    options = this.GetDefaultValue();
                    // For a value type, a default equal to default(T) (such as 0 for int) is also
                    // replaced. For a reference type, a null default is replaced. The replacement
                    // is always a boxed int, so for T = double it sits next to double bounds.
                    if (object.Equals(options, default(T)))
                    {
                        options = 1;
                    }
                    return new object[] { this.GetRange()[0], this.GetRange()[1], options, "|" };
                }
                // Neither options nor range set: the designer receives no editor options.
                return null;
            }
        }

        string Cognex.Designer.Core.ICustomProperty.EditorType
        {
            get
            {
                return this.GetEditorType();
            }
        }

        bool Cognex.Designer.Core.ICustomProperty.IsBindable
        {
            get
            {
                // Fixed to false, so the designer is told this property cannot be bound.
                return false;
            }
        }

        bool Cognex.Designer.Core.ICustomProperty.IsEditable
        {
            get
            {
                // Always true; whether edits are blocked is reported separately through
                // IsReadOnly.
                return true;
            }
        }

        bool Cognex.Designer.Core.ICustomProperty.IsExpandable
        {
            get
            {
                return false;
            }
        }

        bool Cognex.Designer.Core.ICustomProperty.IsReadOnly
        {
            get
            {
                // Follows SetReadOnly, whose changes raise ReadOnlyChanged.
                return this.GetReadOnly();
            }
        }

        string Cognex.Designer.Core.ICustomProperty.Name
        {
            get
            {
                return this.Name;
            }
        }

        int Cognex.Designer.Core.ICustomProperty.Order
        {
            get
            {
                return this.GetOrder();
            }
        }

        object Cognex.Designer.Core.ICustomProperty.Owner
        {
            get
            {
                return this.GetOwner();
            }
        }

        Cognex.Designer.Core.ICustomProperty Cognex.Designer.Core.ICustomProperty.Parent
        {
            get
            {
                throw new System.NotImplementedException();
            }
            set
            {
                throw new System.NotImplementedException();
            }
        }

        string Cognex.Designer.Core.ICustomProperty.Path
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        Type Cognex.Designer.Core.ICustomProperty.Type
        {
            get
            {
                // Reports the generic argument, not the runtime type of the current value.
                return typeof(T);
            }
        }

        object Cognex.Designer.Core.ICustomProperty.Value
        {
            get
            {
                return this.m_value;
            }
            set
            {
                // The incoming object must be a T, or null when T is a reference type. Otherwise
                // the cast throws before anything is stored. Equality uses T's default comparer,
                // so an equal value leaves the field untouched and raises no event.
                if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(this.m_value, (T) value))
                {
                    this.m_value = (T) value;
                    EventHandler handler = this.ValueChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
