using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.Internal.Services;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Internal.Services
{
    using Resources = Cognex.Designer.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// This class represents a simulated <see cref="Tag"/>. Lifetime of a watched tag is
    /// only valid as long as a corresponding tag still exists. Data is still present but
    /// the Register Service will not resolve a tag with such a name.
    /// Watched tag must be bound to a reachable namespace prior registering it with Register Service.
    /// <remarks>
    /// Class is datacontract serializable.
    /// </remarks>
    /// </summary>
    [DataContract(Name = "WatchedTag")]
    public class WatchedTag : INotifyPropertyChanged, IDataErrorInfo
    {
        private readonly IRegister _register;
        private Type _DataType;
        private string _intErrorInfo;
        private string _extErrorInfo;
        private bool _IsReadOnly;
        private string _Name;
        private object _Value;
        private static ITagValueProvider Provider;

        /// <summary>
        /// Initializes static members of the <see cref="WatchedTag"/> class.
        /// </summary>
        static WatchedTag()
        {
            // Chosen once for all instances. When the locator has no provider registered, values
            // go through the register directly.
            Provider = Locator.Current.GetInstanceOrDefault<ITagValueProvider>() ?? new LocalTagValueProvider();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WatchedTag"/> class. 
        /// </summary>
        public WatchedTag()
        {
            _register = Locator.Current.GetInstance<IRegister>();
            // Stays read-only until SetTag resolves a tag and copies that tag's real read-only
            // state.
            IsReadOnly = true;
        }

        /// <summary>
        /// Gets and sets the name of a tag.
        /// <remarks>
        /// Name is a data member and will be serialized.
        /// </remarks>
        /// </summary>
        [DataMember(Order = 1)]
        public string Name
        {
            get => _Name;
            set
            {
                if (value == null)
                {
                    return;
                }

                // TrimStart removes every leading '$', so "$$Speed" becomes "Speed".
                value = value.TrimStart('$'); // Remove optional prefix

                // The comparison ignores case, so changing "speed" to "Speed" keeps the old casing
                // and does not rebind.
                if (_Name != null && _Name.Equals(value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _Name = value;
                SetTag(value);
            }
        }

        /// <summary>
        /// Gets and sets the Value of a tag.
        /// </summary>
        public object Value
        {
            get => _Value;
            set
            {
                // The value is kept locally even when the name does not resolve or the write
                // fails. A failed write shows up only through _extErrorInfo.
                _Value = value;
                SetValue(_Value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            }
        }

        /// <summary>
        /// Indicates that we have detected a change in the underlying tag that we are watching.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets if IsInEdit mode. If the view returns this property needs to be set.
        /// </summary>
        public bool IsInEditMode { get; set; } = false;

        /// <summary>
        /// Gets and sets the data type for this watched tag.
        /// </summary>
        public Type DataType
        {
            get => _DataType;

            private set
            {
                _DataType = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DataType)));
            }
        }

        /// <summary>
        /// Gets and sets a tag's readonly state.
        /// </summary>
        public bool IsReadOnly
        {
            get => _IsReadOnly;

            private set
            {
                _IsReadOnly = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsReadOnly)));
            }
        }

        /// <summary>
        /// Gets the error message for the given property.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == nameof(Name))
                {
                    var nameError = GetNameError(Name);
                    if (!string.IsNullOrEmpty(nameError))
                    {
                        return nameError;
                    }
                }

                if (columnName == nameof(Value))
                {
                    // For Value, a write failure is reported before a read failure.
                    if (!string.IsNullOrEmpty(_extErrorInfo))
                    {
                        return _extErrorInfo;
                    }

                    if (!string.IsNullOrEmpty(_intErrorInfo))
                    {
                        return _intErrorInfo;
                    }
                }

                return "";
            }
        }

        /// <summary>
        /// Gets the error.
        /// </summary>
        public string Error
        {
            get
            {
                var builder = new StringBuilder();
                var nameError = GetNameError(Name);
                builder.AppendLine(nameError);
                builder.AppendLine(_intErrorInfo);
                builder.AppendLine(_extErrorInfo);

                // Trim drops the blank lines that AppendLine leaves for empty entries, so a single
                // error comes back on its own.
                return builder.ToString().Trim();
            }
        }

        /// <summary>
        /// Internal tag reference.
        /// </summary>
        private ITag Tag { get; set; }

        /// <summary>
        /// Updates the values of the watched tag to reflect the current values.
        /// Note #1: This method is for internal use only.
        /// Note #2: Updates are suppressed while in edit mode.
        /// </summary>
        public void Update()
        {
            // Skipping the refresh while editing keeps polled values from overwriting the user's
            // unfinished input.
            if (IsInEditMode)
            {
                return;
            }

            if (!_register.Exists(Name))
            {
                return;
            }

            if (!(_register.GetComponent(Name) is ITag tag))
            {
                return;
            }

            // The underlying tag has been destroyed or re-created. Reconnect onto correct tag instance.
            if (tag.DataType != DataType)
            {
                SetTag(Name);
            }
            else if (tag.IsReadOnly != IsReadOnly)
            {
                SetTag(Name);
            }

            try
            {
                // This writes the field rather than the Value property, so the value just read is
                // not sent back to the tag.
                _Value = Provider.GetTagValue(Name);
                _intErrorInfo = null;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            }
            catch (Exception ex)
            {
                // Read errors are kept for the Value column instead of reaching the caller.
                _intErrorInfo = ex.Message;
            }
        }

        /// <summary>
        /// Assigns tag name for the associated Tag.
        /// </summary>
        /// <param name="tagName"></param>
        private void SetTag(string tagName)
        {
            if (Tag != null && Tag.Handle != null)
            {
                // Detaches from the previously bound tag before rebinding. Because the weak
                // manager is used, the subscription does not keep this instance alive.
                WeakEventManager<Handle, NameChangedEventArgs>.RemoveHandler(Tag.Handle, "NameChanged", OnNameChanged);
            }

            if (!_register.Exists(tagName))
            {
                // When the name no longer resolves, DataType and IsReadOnly keep their last values
                // and no handler is attached.
                return;
            }

            if (!(_register.GetComponent(tagName) is ITag tag))
            {
                return;
            }

            WeakEventManager<Handle, NameChangedEventArgs>.AddHandler(tag.Handle, "NameChanged", OnNameChanged);
            // DataType and IsReadOnly are set before Update, so Update's comparison matches the
            // tag and it does not call SetTag again.
            DataType = tag.DataType;
            IsReadOnly = tag.IsReadOnly;
            Update();

            Tag = tag;
        }

        /// <summary>
        /// CurrentName changed to mirror tag component.
        /// </summary>
        private void OnNameChanged(object sender, NameChangedEventArgs e)
        {
            // The setter rebinds the handler to the renamed tag but raises no Name change itself,
            // so the event is raised here.
            Name = e.CurrentName;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Name)));
        }

        /// <summary>
        /// Sets the tag value for the watched tag.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetValue(object value)
        {
            // A write to a name that does not resolve to a tag is ignored and no error is
            // recorded.
            if (!_register.Exists(Name) || _register.GetComponent(Name) is ITag == false)
            {
                return;
            }

            try
            {
                Provider.SetTagValue(Name, value);
                _extErrorInfo = null;
            }
            catch (Exception ex)
            {
                _extErrorInfo = ex.Message;
            }
        }

        /// <summary>
        /// Gets the name error.
        /// </summary>
        /// <param name="name">The name error.</param>
        /// <returns></returns>
        private string GetNameError(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return Resources.NameCannotBeNullOrEmpty;
            }

            if (!_register.Exists(name))
            {
                return Resources.TheTagDoesNotExist;
            }

            // An empty string means no error, and the indexer treats it as valid.
            return _register.GetComponent(name) is ITag ? string.Empty : Resources.TheNameEnteredIsNotATag;
        }
    }
}
