/*
 * Wraps one reflected property of an owner object as an ICustomProperty, reading and writing its
 * value through PropertyInfo and building a tree of child properties when the property is
 * expandable. When the owner implements INotifyPropertyChanged, a weak handler listens for changes
 * to this property's name, raises ValueChanged, then rebuilds the children if the current value
 * differs from the one they were last built from. Each child gets this instance as Parent and has
 * its ValueChanged forwarded upward, so a change deep in the tree surfaces at every ancestor.
 * Editor and bindable metadata are read from attributes lazily, on first access.
 */
namespace Cognex.Designer.Core.ObjectModel.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection;
    using Cognex.Diagnostics;
    using Cognex.ServiceLocator;
    using Cognex.Designer.Core.Internal;

    public sealed partial class CustomObjectProperty : ICustomProperty, IDisposable
    {
        /// <summary>
        /// The reflected property behind every value read and write, and whose Name filters the
        /// owner's change notifications.
        /// </summary>
        private readonly PropertyInfo propInfo;

        /// <summary>
        /// The source currently subscribed to, kept so SetNotifier can remove the handler from it
        /// before switching.
        /// </summary>
        private System.ComponentModel.INotifyPropertyChanged notifier;

        /// <summary>
        /// Stays null until IsBindable is first read; once it is set, the cached result is reused.
        /// </summary>
        private AttributeLoader<BindableAttribute> bindable;

        private bool disposed;

        private AttributeLoader<TypeEditorAttribute> editor;

        private object[] editorOptions;

        private string editorType;

        /// <summary>
        /// The value the current children were built from, compared with Equals to skip needless
        /// rebuilds.
        /// </summary>
        private object last;

        private bool localizable;

        private Dictionary<string, ICustomProperty> propertiesByName;

        public CustomObjectProperty(object owner, PropertyInfo propInfo)
        {
            if (owner == null)
            {
                throw new ArgumentNullException(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10484));
            }

            if (propInfo == null)
            {
                throw new ArgumentNullException(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10498));
            }

            Owner = owner;
            this.propInfo = propInfo;
            // An empty array rather than null lets the loops in DetachChildren and Dispose run
            // before any children are built.
            ChildProperties = new ICustomProperty[0];
            propertiesByName = new Dictionary<string, ICustomProperty>();
            SetNotifier(Owner as System.ComponentModel.INotifyPropertyChanged);

            LoadPropertyMetadata();
            RefreshPropertyInfo();
        }

        public event EventHandler ChildPropertiesChanged;

        public event EventHandler ValueChanged;

        public event EventHandler DisplayNameChanged;

        public event EventHandler ReadOnlyChanged;

        public event EventHandler EditorOptionsChanged;

        public CategoryInfo CategoryInfo { get; private set; }

        public string Category => CategoryInfo?.Name;

        public string Description { get; private set; }

        public int Order { get; private set; }

        public ICustomProperty[] ChildProperties { get; private set; }

        public object DevelopmentModeValue { get; }

        public string DisplayName { get; private set; }

        public object[] EditorOptions
        {
            get
            {
                EnsureEditorLoaded();
                return editorOptions;
            }
        }

        public string EditorType
        {
            get
            {
                EnsureEditorLoaded();
                return editorType;
            }
        }

        public bool IsBindable
        {
            get
            {
                EnsureBindableLoaded();
                return localizable;
            }
        }

        public bool IsEditable { get; private set; }

        public bool IsExpandable { get; private set; }

        public bool IsReadOnly { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Gets the object that owns the property.
        /// </summary>
        public object Owner { get; private set; }

        public string Path
        {
            get
            {
                // A root property's path is just its Name. A child named "Exposure" under a root
                // named "Camera" gives "Camera", a fixed separator string, then "Exposure", with
                // each level recursing through Parent.Path.
                if (Parent == null)
                {
                    return Name;
                }

                return Parent.Path + dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(378) + Name;
            }
        }

        public ICustomProperty Parent { get; set; }

        public Type Type { get; private set; }

        public object Value
        {
            get => propInfo.GetValue(Owner, null);
            set
            {
                // If the property's UI is read only, make sure never to let anything set its value, short circuit if needed.
                if (IsReadOnly)
                {
                    throw new InvalidOperationException(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10518) + Name);
                }

                propInfo.SetValue(Owner, value, null);
            }
        }

        /// <summary>
        /// Only children from the latest refresh are present, and the dictionary indexer throws
        /// KeyNotFoundException for an unknown name.
        /// </summary>
        public ICustomProperty ChildProperty(string name)
        {
            return propertiesByName[name];
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [DebuggerNonUserCode]
        private void SetNotifier(System.ComponentModel.INotifyPropertyChanged value)
        {
            // Unsubscribing from the previous source before replacing it stops an earlier owner
            // from still triggering this instance. The same event name string is used for both
            // removal and addition.
            if (notifier != null)
            {
                Locator.Current.GetInstance<IWeakEventFactory>().RemoveHandler<System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.PropertyChangedEventArgs>(notifier, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10576), new EventHandler<System.ComponentModel.PropertyChangedEventArgs>(HandleSourcePropertyChanged));
            }

            notifier = value;
            if (notifier != null)
            {
                Locator.Current.GetInstance<IWeakEventFactory>().AddHandler<System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.PropertyChangedEventArgs>(notifier, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10576), new EventHandler<System.ComponentModel.PropertyChangedEventArgs>(HandleSourcePropertyChanged));
            }
        }

        private void HandleChildValueChanged(object sender, EventArgs e)
        {
            // Bubbles a child's change upward, with this instance as sender and the child's event
            // args passed through.
            OnValueChanged(e);
        }

        private void DetachChildren()
        {
            if (ChildProperties == null)
            {
                return;
            }

            ICustomProperty[] children = ChildProperties;
            for (int i = 0; i < children.Length; i++)
            {
                children[i].ValueChanged -= new EventHandler(HandleChildValueChanged);
            }
        }

        private void Dispose(bool disposing)
        {
            // A second Dispose call returns here, so children are disposed only once.
            if (disposed)
            {
                return;
            }

            ICustomProperty[] children = ChildProperties;
            for (int i = 0; i < children.Length; i++)
            {
                if (children[i] is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }

            propertiesByName = null;
            Owner = null;
            // Removes the weak handler from the owner and leaves notifier null.
            SetNotifier(null);
            ChildProperties = null;
            disposed = true;
        }

        private void OnChildPropertiesChanged(EventArgs e)
        {
            ChildPropertiesChanged?.Invoke(this, e);
        }

        private void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }

        private void RefreshPropertyInfo()
        {
            // Non-expandable properties never get children, so ChildProperties stays the empty
            // array set in the constructor.
            if (!IsExpandable)
            {
                return;
            }

            object value = Value;
            // A null value drops all children and still raises ChildPropertiesChanged. Resetting
            // last means the next non-null value always triggers a rebuild.
            if (value == null)
            {
                last = null;
                DetachChildren();
                propertiesByName.Clear();
                ChildProperties = new CustomObjectProperty[0];
                OnChildPropertiesChanged(EventArgs.Empty);
                return;
            }

            // A value equal to the last one built from, even a different instance, keeps the
            // existing children and raises no event.
            if (value.Equals(last))
            {
                return;
            }

            propertiesByName.Clear();
            // The old children are unhooked before being replaced, so their later changes no
            // longer reach this instance.
            DetachChildren();

            ChildProperties = ObjectExplorer.GetCustomProperties(Value);
            ICustomProperty[] children = ChildProperties;
            for (int i = 0; i < children.Length; i++)
            {
                ICustomProperty child = children[i];
                // Setting Parent makes each child's Path start with this property's Path.
                child.Parent = this;
                child.ValueChanged += new EventHandler(HandleChildValueChanged);
                // Dictionary.Add throws ArgumentException if two children share a Name.
                propertiesByName.Add(child.Name, child);
            }

            OnChildPropertiesChanged(EventArgs.Empty);
            // Recorded only after the build completes, so a failed build leaves the previous value
            // for the next comparison.
            last = value;
        }

        private void EnsureBindableLoaded()
        {
            if (bindable == null)
            {
                bindable = new AttributeLoader<BindableAttribute>(propInfo);
                // IsBindable is true exactly when the loader finds a BindableAttribute on the
                // property; the result is cached here.
                localizable = bindable.AttributesFound;
            }
        }

        private void EnsureEditorLoaded()
        {
            if (editor == null)
            {
                editor = new AttributeLoader<TypeEditorAttribute>(propInfo);
                // Without a TypeEditorAttribute, editorType and editorOptions stay null. Because
                // editor is now non-null, the lookup is not retried.
                if (editor.AttributesFound)
                {
                    editorType = editor.GetSingle().EditorName;
                    editorOptions = (object[])editor.GetSingle().Parameters;
                }
            }
        }

        private void HandleSourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The owner raises this event for all of its properties, so only notifications
            // carrying this property's name get through.
            if (e.PropertyName != propInfo.Name)
            {
                return;
            }

            // ValueChanged fires before the children are refreshed, so its handlers still see the
            // old ChildProperties until ChildPropertiesChanged follows.
            OnValueChanged(e);
            RefreshPropertyInfo();
        }
    }
}
