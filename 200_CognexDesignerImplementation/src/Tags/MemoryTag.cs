/*
 * MemoryTag holds a typed value that it reads and writes through one of three sources: a source
 * resolved from SelectedPath, a PersistentTagSource when the path is empty and IsPersistent is
 * set, or a LocalTagSource fallback used whenever no connected source exists. Changing
 * SelectedPath disconnects the old source (if the old path was non-blank) and runs Connect, which
 * resolves and validates the new source and then raises both value-change events. Setting the data
 * type goes through SetDataTypeId, which re-publishes tag functions and resets DefaultValue, and
 * that setter writes the new default into the tag's value. Reads convert the source value to
 * DataType, and events from either source are forwarded as tag events carrying that converted
 * value.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Implementation.Tags.Sources;
using Cognex.ServiceLocator;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Implementation.Tags
{
    /// <summary>
    /// Defines the memory tag object that is not specific to any underling I/O implementation.
    /// </summary>
    [TypeName("MemoryTag")]
    public class MemoryTag : Tag, IMemoryTag, IAutoTagBindSource, IProjectComponent, IExportable
    {
        /// <summary>
        /// Shared by every instance; it records unresolvable type ids, failed value conversions and
        /// failed source validation.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(MemoryTag));

        /// <summary>
        /// User comments of the tag.
        /// </summary>
        [Saved]
        [DotField]
        public string Comment
        {
            get { return _comment; }
            set
            {
                // A change is raised only on a real difference. Both null, or an equal string,
                // returns early; null replacing "a" goes through, because "a".Equals(null) is
                // false.
                if ((_comment == null && value == null) || (_comment != null && _comment.Equals(value)))
                    return;

                _comment = value;
                OnPropertyChanged(nameof(Comment));
            }
        }

        /// <summary>
        /// The name of the data type of this tag.
        /// </summary>
        [Saved]
        public string DataTypeId
        {
            get
            {
                // If the type is unresolved, the getter returns the raw id last assigned. An
                // unknown name therefore round-trips through saving instead of being replaced by
                // UnsupportedType's name.
                if (this.DataType == typeof(UnsupportedType) || this.DataType == null)
                {
                    return _serializedDataTypeId;
                }
                return SystemTypeResolver.TypeToName(this.DataType);
            }
            set
            {
                // TypeFromName can fail in two ways: it can throw, which maps to UnsupportedType,
                // or it can return null. SetDataTypeId turns both into UnsupportedType.
                Type data;
                try
                {
                    data = SystemTypeResolver.TypeFromName(value);
                }
                catch (Exception)
                {
                    data = typeof(UnsupportedType);
                }

                if (data == null || data == typeof(UnsupportedType))
                {
                    Logger.Error("Can not find the type '{1}' - ignoring the set DataTypeId for tag {0}", this.Name, value);
                }

                // The raw text is kept in every case, including unresolvable ones, so the getter
                // can return it while the type is UnsupportedType.
                _serializedDataTypeId = value;
                this.SetDataTypeId(data);
            }
        }

        /// <summary>
        /// The data type of this tag.
        /// </summary>
        public Type TagDataType
        {
            get { return this.DataType; }
            set { this.SetDataTypeId(value); }
        }

        /// <summary>
        /// The default value of this tag usually non-null, disregarding of the underlying tag sources or value.
        /// </summary>
        [Saved]
        public object DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                // Conversion happens only when a real type is known. A value that raises
                // InvalidCastException becomes null, and any other exception from ChangeType
                // reaches the caller.
                if (this.DataType != null && this.DataType != typeof(UnsupportedType))
                {
                    try
                    {
                        _defaultValue = ConvertEx.ChangeType(value, this.DataType, (IFormatProvider)null, true); //reject bad default values
                    }
                    catch (InvalidCastException)
                    {
                        _defaultValue = null;
                    }
                }
                else
                {
                    _defaultValue = value;
                }

                // SetTagValue throws while IsReadOnly is true, so the flag is cleared around the
                // write and set back afterwards. Each toggle raises IsTagReadOnly and IsReadOnly
                // changes.
                if (this.IsReadOnly)
                {
                    this.IsTagReadOnly = false;
                    this.SetValue(this.DefaultValue);
                    this.IsTagReadOnly = true;
                }
                else
                {
                    this.SetValue(this.DefaultValue);
                }

                OnPropertyChanged("DefaultValueMustMatchDataType");
            }
        }

        /// <summary>
        /// Sets a value indicating whether or not this tag can record a persisted version of its data at runtime.
        /// </summary>
        [Saved]
        public bool IsPersistent
        {
            get { return _isPersistent; }
            set
            {
                _isPersistent = value;
                OnPropertyChanged(nameof(IsPersistent));
            }
        }

        /// <summary>
        /// Sets a value indicating whether or not the user will be allowed to edit the value of this tag in the designer and runtime.
        /// </summary>
        [Saved]
        public bool IsTagReadOnly
        {
            // The getter reads back through IsReadOnly, which GetIsReadOnly backs with
            // _isReadOnly, so both names always agree.
            get { return this.IsReadOnly; }
            set
            {
                _isReadOnly = value;
                this.OnPropertyChanged(nameof(IsTagReadOnly));
                this.OnPropertyChanged(nameof(IsReadOnly));
            }
        }

        /// <summary>
        /// The extension field collection.
        /// </summary>
        [Saved]
        public Dictionary<string, object> Extensions
        {
            // The setter replaces the whole dictionary. GetExtension and SetExtension index it
            // directly, so it must not be set to null.
            get { return _fields; }
            set { _fields = value; }
        }


        /// <summary>
        /// The uniquely identifiable name of this tag.
        /// </summary>
        public string Name
        {
            // Once a Handle exists, the name comes from its ShortName. The setter only updates
            // _serializedName, which is read only while Handle is null.
            get { return Handle == null ? _serializedName : Handle.ShortName; }
            set
            {
                _serializedName = value;
                OnPropertyChanged(nameof(Name));
                this.OnPropertyChanged(nameof(Address));
            }
        }
        
        public IProjectComponentContainer Parent
        {
            get;
            set;
        }
        
        /// <summary>
        /// The type of the source this tag is derived from, this is to be compatible with the expression engine.
        /// </summary>
        public Type SourceType
        {
            get { return this.DataType; }
        }

        /// <summary>
        /// Indicates whether or not this component can be executed, serialized, deserialized, or modified directly.
        /// </summary>
        public bool IsEditable
        {
            // This is simply the inverse of the read-only flag.
            get { return !this.IsReadOnly; }
        }
        
        /// <summary>
        /// The underlying address this tag connects to.
        /// </summary>
        [DotField]
        public string Path
        {
            get { return SelectedPath; }
            set { SelectedPath = value; }
        }

        /// <summary>
        /// The underlying address this tag connects to.
        /// </summary>
        [Saved]
        public string SelectedPath
        {
            get { return _path; }
            set
            {
                // Paths are compared ignoring case, so changing "A.b" to "a.B" neither reconnects
                // nor raises a change. Connect still runs for an empty new path, which may create
                // a persistent source.
                if (!string.Equals(_path, value, StringComparison.OrdinalIgnoreCase))
                {
                    if (!string.IsNullOrWhiteSpace(_path))
                    {
                        Disconnect();
                    }
                    _path = value;
                    Connect();
                    OnPropertyChanged(nameof(SelectedPath));
                    OnPropertyChanged(nameof(Path));
                }
            }
        }


        /// <summary>
        /// The underlying tag source this tag derives from.
        /// </summary>
        public IMemoryTagSource Source
        {
            get { return CurrentSource; }
        }

        /// <summary>
        /// A source that exists but is not connected is bypassed. Reads and writes then go to the
        /// local default source, so values are still held while no connection is up.
        /// </summary>
        private IMemoryTagSource SourceOrDefaultSource
        {
            get 
            {
                if (CurrentSource != null && CurrentSource.IsConnected)
                    return CurrentSource;

                var defaultSource = DefaultSource;
                return defaultSource;
            }
        }

        /// <summary>
        /// Handlers are moved from the old instance to the new one, so only the current default
        /// source can raise tag value events.
        /// </summary>
        private LocalTagSource DefaultSource
        {
            get { return _defaultSource; }
            set
            {
                if (_defaultSource == value)
                    return;

                if (_defaultSource != null)
                {
                    _defaultSource.HighPriorityValueChanged -= DefaultSourceOnHighPriorityValueChanged;
                    _defaultSource.LowPriorityValueChanged -= DefaultSourceOnLowPriorityValueChanged;
                }

                _defaultSource = value;

                if (_defaultSource != null)
                {
                    _defaultSource.HighPriorityValueChanged += DefaultSourceOnHighPriorityValueChanged;
                    _defaultSource.LowPriorityValueChanged += DefaultSourceOnLowPriorityValueChanged;
                }
            }
        }

        /// <summary>
        /// This follows the same unsubscribe-then-subscribe swap as DefaultSource, and it also
        /// announces a Source change.
        /// </summary>
        private IMemoryTagSource CurrentSource
        {
            get { return _source; }
            set
            {
                if (_source == value)
                    return;

                if(_source != null)
                {
                    _source.LowPriorityValueChanged -= SourceOnLowPriorityValueChanged;
                    _source.HighPriorityValueChanged -= SourceOnHighPriorityValueChanged;
                }
                
                _source = value;

                if(_source != null)
                {
                    _source.LowPriorityValueChanged += SourceOnLowPriorityValueChanged;
                    _source.HighPriorityValueChanged += SourceOnHighPriorityValueChanged;
                }

                OnPropertyChanged(nameof(Source));
            }
        }

        /// <summary>
        /// Gets the value of an extension field.
        /// </summary>
        /// <param name="field">The identifying information of the field.</param>
        /// <returns>The value of the field.</returns>
        public object GetExtension(TagExtensionField field)
        {
            // Entries are keyed by the field's FullName, and the stored value is converted to the
            // field's DataType on every read. A missing key returns the field default without
            // adding it.
            return _fields.ContainsKey(field.FullName) ? _fields[field.FullName].ChangeType(field.DataType) : field.DefaultValue;
        }

        /// <summary>
        /// Sets the field of an extension field.
        /// </summary>
        /// <param name="field">The identifying information of the field.</param>
        /// <param name="value">The value to set.</param>
        public void SetExtension(TagExtensionField field, object value)
        {
            // The value is stored as given, with no conversion; conversion happens only when
            // GetExtension reads it.
            if (_fields.ContainsKey(field.FullName))
            {
                _fields[field.FullName] = value;
            }
            else
            {
                _fields.Add(field.FullName, value);
            }
        }

        /// <summary>
        /// Determines if the underlying tag source can be resolved at runtime.
        /// </summary>
        /// <returns>Is the underlying tag valid.</returns>
        public bool CanExport()
        {
            try
            {
                // Any resolver exception counts as not exportable rather than propagating.
                return _memoryTagResolver.IsValid(this);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Connect()
        {
            // The flag remembers that a connection was requested, so SetParent can re-establish it
            // after the owner changes.
            _connectCalled = true;
            ConnectCore();
        }

        public void Disconnect()
        {
            // Only the current source is disposed when it implements IDisposable. The local
            // default source is kept and takes over reads and writes.
            if (this.CurrentSource is IDisposable)
            {
                ((IDisposable)this.CurrentSource).Dispose();
            }
            
            CurrentSource = null;
            _connectCalled = false;
        }

        public ProjectContent Export(ExportContext context)
        {
            return ProjectContentFactories.ToContent(this, (ILargeObjectTable)null, true);
        }

        internal void SetParent(IApplicationComponent parent)
        {
            // After the owner changes, the earlier connection state is reapplied. A tag that had
            // connected reconnects, and any other tag is disconnected, which also disposes a
            // leftover source.
            SetOwner(parent);

            if (_connectCalled)
            {
                Connect();
            }
            else
            {
                Disconnect();
            }
        }

        internal void UnpublishFunctions()
        {
            if (_tagPublisher != null)
            {
                // The list from the last publish is handed back. Clearing it afterwards means a
                // second call passes null.
                _tagPublisher.UnpublishFunctions(_publishedFunctions);
            }

            _publishedFunctions = null;
        }

        protected override Type GetDataType()
        {
            return _type;
        }

        protected override bool GetIsConnected()
        {
            // The tag always reports itself connected, because the local default source stands in
            // whenever no other source is connected.
            return true;
        }

        protected override bool GetIsReadOnly()
        {
            return _isReadOnly;
        }

        protected override object GetTagValue()
        {
            // Example for an int tag: a stored "5" comes back as 5, and a null becomes 0 through
            // Activator. A reference type returns null. If no type has been set yet, DataType is
            // null, the IsValueType access throws inside the try, and the catch returns the raw
            // value.
            object value = SourceOrDefaultSource.GetValue();

            try
            {
                if (value != null)
                {
                    return value.ChangeType(DataType);
                }
                else if (DataType.IsValueType)
                {
                    return Activator.CreateInstance(this.DataType);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                // A failed conversion is only traced, and the caller receives the unconverted
                // source value.
                Logger.TraceException("There was an error getting the value for tag " + this.Name + ".", exception);
                return value;
            }
        }

        protected override void OnNameChanged(object sender, NameChangedEventArgs e)
        {
            // Both Address and Name derive from Handle.ShortName, so a handle rename must refresh
            // both.
            this.OnPropertyChanged(nameof(Address));
            this.OnPropertyChanged(nameof(Name));
        }

        protected override void SetTagValue(object data)
        {
            // The read-only check comes before conversion. A null passes through unconverted to
            // the source.
            if (this.IsReadOnly)
            {
                throw new InvalidOperationException("This tag is read only.");
            }

            object value = data != null ? data.ChangeType(this.DataType) : null;

            SourceOrDefaultSource.SetValue(value);
        }

        private void SetDataTypeId(Type type)
        {
            // Functions published for the old type are withdrawn before _type changes. A null or
            // unsupported type is stored as UnsupportedType and returns early, skipping
            // publishing, the DefaultValue reset and the DataType notifications.
            if (this.DataType == type)
                return;

            UnpublishFunctions();
            _type = type;

            if (_type == null || _type == typeof(UnsupportedType))
            {
                _type = typeof(UnsupportedType);
                return;
            }

            _publishedFunctions = _tagPublisher?.PublishFunctions(this);
            // Assigning through the DefaultValue setter also writes the generated default into the
            // tag's current value.
            DefaultValue = TypeHelper.GenerateDefaultValueForType(_type);
            OnPropertyChanged("DataTypeId");
            OnPropertyChanged("DataType");
        }

        private void DefaultSourceOnLowPriorityValueChanged(object s, ValueChangedEventArgs e)
        {
            // All four handlers ignore the event arguments and re-read through GetValue, so
            // subscribers always receive the value converted to DataType.
            RaiseLowPriortyValueChange(this.GetValue());
        }

        private void DefaultSourceOnHighPriorityValueChanged(object sender, ValueChangedEventArgs e)
        {
            RaiseHighPriortyValueChange(GetValue());
        }

        private void SourceOnHighPriorityValueChanged(object sender, ValueChangedEventArgs e)
        {
            RaiseHighPriortyValueChange(GetValue());
        }

        private void SourceOnLowPriorityValueChanged(object sender, ValueChangedEventArgs args)
        {
            RaiseLowPriortyValueChange(GetValue());
        }

        public string Address
        {
            // Address is only an alias of Name; setting it changes the serialized name.
            get { return Name; }
            set { Name = value; }
        }

        private void ConnectCore()
        {
            if (string.IsNullOrEmpty(Path))
            {
                // With no path, a persistent tag gets a PersistentTagSource seeded with
                // DefaultValue, but only if no source exists yet. A non-persistent tag drops its
                // source without disposing it and falls back to the default source.
                if (IsPersistent)
                {
                    if (CurrentSource == null)
                    {
                        IMemoryTagSource persistentSource = new PersistentTagSource(this, DefaultValue);
                        persistentSource.Owner = this;
                        CurrentSource = persistentSource;
                    }
                }
                else
                {
                    CurrentSource = null;
                }
            }
            else
            {
                try
                {
                    // If resolution fails, the tag ends with no source and returns early, without
                    // raising value events.
                    var tagSource = _memoryTagResolver.ResolveTagSource(Path);
                    tagSource.Owner = this;
                    CurrentSource = tagSource;
                }
                catch (Exception)
                {
                    CurrentSource = null;
                    return;
                }

                // Validation runs only for a connected source. A failure logs a warning and calls
                // Disconnect, which clears _connectCalled, so a later SetParent disconnects
                // instead of retrying.
                if (CurrentSource.IsConnected)
                {
                    try
                    {
                        _memoryTagResolver.ValidateTagSource(this);
                    }
                    catch (Exception exception)
                    {
                        Logger.WarnException(string.Format("The tag '{0}' failed validation after attempting to resolve the address '{1}'. The exception message was '{2}'.", Name, Path, exception.Message), exception);
                        Disconnect();
                    }
                }
            }

            // Subscribers are refreshed on both channels with the value from whichever source is
            // now active.
            RaiseHighPriortyValueChange(GetValue());
            RaiseLowPriortyValueChange(GetValue());
        }

        public override void Registered()
        {
            base.Registered();
            // _tagPublisher may be null, in which case no functions are recorded.
            _publishedFunctions = _tagPublisher?.PublishFunctions(this);
        }

        [ImportingConstructor]
        public MemoryTag
            (
            IMemoryTagResolver memoryTagResolver,
            [Import(AllowDefault = true)] ITagFunctionPublisher tagPublisher = null
            )
        {
            // The dictionary is created here because the extension methods index it without null
            // checks.
            _fields = new Dictionary<string, object>();
            _memoryTagResolver = memoryTagResolver;
            // The publisher is an optional import with a service-locator fallback. It can still
            // end up null, which is why every use goes through ?. or a null check.
            _tagPublisher = tagPublisher ?? Locator.Current.GetInstanceOrDefault<ITagFunctionPublisher>();
            // The fallback source exists from construction, before any type or path is set, so
            // reads and writes always have a target.
            DefaultSource = new LocalTagSource(null);
        }

        private string _comment;
        private Type _type;
        private object _defaultValue;
        private bool _isPersistent;
        private bool _isReadOnly;
        private LocalTagSource _defaultSource;
        private string _serializedName;
        private string _path;
        private IMemoryTagSource _source;
        /// <summary>
        /// This holds the raw id as assigned, returned by DataTypeId whenever the type could not be
        /// resolved.
        /// </summary>
        private string _serializedDataTypeId;
        /// <summary>
        /// This is true between Connect and Disconnect and decides what SetParent reapplies.
        /// </summary>
        private bool _connectCalled;
        private Dictionary<string, object> _fields;
        private readonly IMemoryTagResolver _memoryTagResolver;
        private readonly ITagFunctionPublisher _tagPublisher;
        /// <summary>
        /// This holds the functions from the last publish, handed back to the publisher when
        /// unpublishing.
        /// </summary>
        private List<IFunction> _publishedFunctions;
    }
}
