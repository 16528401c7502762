namespace Cognex.Designer.Core.Internal.Commands
{
    using System;
    using Cognex.Designer.Core.Functions;

    /// <summary>
    /// A class that defines the dynamic properties
    /// for command arguments.
    /// </summary>
    internal class CommandDynamicProperty : ICustomProperty
    {
        /// <summary>
        /// The property holds no value of its own. Value reads and writes go to the owning command,
        /// keyed by the argument name.
        /// </summary>
        private readonly ArgumentDescriptor descriptor;
        private readonly DynamicCommand owner;

        private EventHandler childPropertiesChanged;
        private EventHandler displayNameChanged;
        private EventHandler editorOptionsChanged;
        private readonly object[] editorOptions;
        private readonly string editorType;
        private EventHandler readOnlyChanged;
        private ICustomProperty parent;
        private EventHandler valueChanged;

        /// <summary>
        /// Creates a new instance of the <see cref="Cognex.Designer.Core.Internal.Commands.CommandDynamicProperty"/> class.
        /// </summary>
        /// <param name="owner">The <see cref="Cognex.Designer.Core.Functions.DynamicCommand"/> that owns this property.</param>
        /// <param name="descriptor">The descriptor of the argument this property represents.</param>
        public CommandDynamicProperty(DynamicCommand owner, ArgumentDescriptor descriptor)
        {
            // These defaults keep EditorOptions and EditorType non-null when the argument has no
            // editor information.
            this.editorOptions = new object[0];
            this.editorType = string.Empty;
            this.owner = owner;
            this.descriptor = descriptor;

            string typeEditor = string.Empty;
            object[] options = null;
            // The defaults are replaced only when GetTypeEditorOptions reports editor information,
            // and its outputs are then taken as they are.
            if (descriptor.GetTypeEditorOptions(ref typeEditor, ref options))
            {
                this.editorType = typeEditor;
                this.editorOptions = options;
            }
        }

        /// <summary>
        /// This event fires when a property has been modified.
        /// </summary>
        public event EventHandler ChildPropertiesChanged
        {
            // Delegates are immutable, so adding builds a new combined delegate, and
            // CompareExchange installs it only if the field still holds the delegate it was built
            // from. If another thread changed the field meanwhile, the loop retries with the newer
            // value, so no concurrent subscription is lost.
            add
            {
                EventHandler eventHandler = this.childPropertiesChanged;
                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.childPropertiesChanged, comparand + value, comparand);
                }
                while (eventHandler != comparand);
            }

            // This uses the same retry loop as add. Removing a handler that is not subscribed
            // leaves the list unchanged, and removing the last one sets the field to null.
            remove
            {
                EventHandler eventHandler = this.childPropertiesChanged;
                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.childPropertiesChanged, comparand - value, comparand);
                }
                while (eventHandler != comparand);
            }
        }

        /// <summary>
        /// This event is fired when a the <see cref="Cognex.Designer.Core.Internal.Commands.CommandDynamicProperty.DisplayName"/> property has been modified.
        /// </summary>
        public event EventHandler DisplayNameChanged
        {
            // This uses the same lock-free add and remove pattern as ChildPropertiesChanged.
            add
            {
                EventHandler eventHandler = this.displayNameChanged;
                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.displayNameChanged, comparand + value, comparand);
                }
                while (eventHandler != comparand);
            }

            remove
            {
                EventHandler eventHandler = this.displayNameChanged;
                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.displayNameChanged, comparand - value, comparand);
                }
                while (eventHandler != comparand);
            }
        }

        /// <summary>
        /// An event fired when the editor options have changed.
        /// </summary>
        public event EventHandler EditorOptionsChanged
        {
            // This uses the same compare-and-retry subscription as ChildPropertiesChanged.
            add
            {
                EventHandler eventHandler = this.editorOptionsChanged;
                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.editorOptionsChanged, comparand + value, comparand);
                }
                while (eventHandler != comparand);
            }
            remove
            {
                EventHandler eventHandler = this.editorOptionsChanged;
                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.editorOptionsChanged, comparand - value, comparand);
                }
                while (eventHandler != comparand);
            }
        }

        /// <summary>
        /// This event is fired when the <see cref="Cognex.Designer.Core.Internal.Commands.CommandDynamicProperty.IsReadOnly"/> property has been modified.
        /// </summary>
        public event EventHandler ReadOnlyChanged
        {
            // This uses the same compare-and-retry subscription as ChildPropertiesChanged.
            add
            {
                EventHandler eventHandler = this.readOnlyChanged;
                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.readOnlyChanged, comparand + value, comparand);
                }
                while (eventHandler != comparand);
            }

            remove
            {
                EventHandler eventHandler = this.readOnlyChanged;
                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.readOnlyChanged, comparand - value, comparand);
                }
                while (eventHandler != comparand);
            }
        }

        /// <summary>
        /// This event fires when a property has been modified.
        /// </summary>
        public event EventHandler ValueChanged
        {
            // This uses the same compare-and-retry subscription as ChildPropertiesChanged.
            add
            {
                EventHandler eventHandler = this.valueChanged;
                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.valueChanged, comparand + value, comparand);
                }
                while (eventHandler != comparand);
            }
            remove
            {
                EventHandler eventHandler = this.valueChanged;
                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.valueChanged, comparand - value, comparand);
                }
                while (eventHandler != comparand);
            }
        }

        /// <summary>
        /// Gets the name of the category the property value belongs to.
        /// </summary>
        public string Category
        {
            // The null-conditional operator makes Category null, rather than throwing, if
            // CategoryInfo is null.
            get { return this.CategoryInfo?.Name; }
        }

        /// <summary>
        /// Gets information about the category the property value belongs to.
        /// </summary>
        public CategoryInfo CategoryInfo
        {
            get { return (CategoryInfo)string.Empty; }
        }

        /// <summary>
        /// Gets any child properties declared on this property's declared type.
        /// </summary>
        public ICustomProperty[] ChildProperties
        {
            // A new empty array is returned on each call. This property has no children, matching
            // IsExpandable and ChildProperty.
            get { return new ICustomProperty[0]; }
        }

        /// <summary>
        /// Gets the description used to give the user more information about the property.
        /// </summary>
        public string Description
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the value to display when running in development.
        /// </summary>
        public object DevelopmentModeValue
        {
            // Development mode shows the same live value that the command currently holds.
            get { return this.Value; }
        }

        /// <summary>
        /// Gets the name to display for the property.
        /// </summary>
        public string DisplayName
        {
            get { return this.Name; }
        }

        /// <summary>
        /// Gets editor options set for the property.
        /// </summary>
        public object[] EditorOptions
        {
            // The stored array itself is returned, so callers share one instance.
            get { return this.editorOptions; }
        }

        /// <summary>
        /// Gets the name of an editor type associated with the property.
        /// </summary>
        public string EditorType
        {
            get { return this.editorType; }
        }

        /// <summary>
        /// Gets a value indicating whether the data can be data-bound.
        /// </summary>
        public bool IsBindable
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the data can be modified by the user.
        /// </summary>
        public bool IsEditable
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the data is expandable with child data.
        /// </summary>
        public bool IsExpandable
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the data can be changed at runtime.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        public string Name
        {
            // This name is the key passed to the owner's GetValue and SetValue, so it must match
            // the argument name the command stores.
            get { return descriptor.Name; }
        }

        /// <summary>
        /// Gets the order in which the property should be sorted when grouped by category.
        /// </summary>
        public int Order
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the underlying object this data represents.
        /// </summary>
        public object Owner
        {
            get { return this.owner; }
        }

        /// <summary>
        /// Gets or sets the parent property for the data, if any.
        /// </summary>
        public ICustomProperty Parent
        {
            get { return this.parent; }
            // The parent determines Path, so setting it changes this property's fully-qualified
            // name.
            set { this.parent = value; }
        }

        /// <summary>
        /// Gets a fully-qualified name for this property.
        /// </summary>
        public string Path
        {
            get
            {
                // Path joins parent paths with dots. Under a parent whose Path is "Run", argument
                // "Exposure" gives "Run.Exposure", and with no parent it is just the name.
                if (this.Parent == null)
                    return descriptor.Name;
                else
                    return this.Parent.Path + "." + descriptor.Name;
            }
        }

        /// <summary>
        /// Gets the type of this property.
        /// </summary>
        public Type Type
        {
            get { return descriptor.Type; }
        }

        /// <summary>
        /// Gets or sets the value of the property value.
        /// </summary>
        public object Value
        {
            // The value is read from the command on every access and nothing is cached, so changes
            // made on the command directly are seen here.
            get { return this.owner.GetValue(this.Name); }
            set { this.owner.SetValue(this.Name, value); }
        }

        /// <summary>
        /// Gets a <see cref="ICustomProperty"/> that represents a child property
        /// of this <see cref="CommandDynamicProperty"/>.
        /// </summary>
        /// <param name="name">The name of the child property to retrieve.</param>
        public ICustomProperty ChildProperty(string name)
        {
            // No argument has child properties, so every name yields null.
            return null;
        }

    }
}
