using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Internal
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    /// <summary>
    /// Provides a view data model for memory tags.
    /// </summary>
    public class MemoryTagViewModel : ViewModelBase, IComparable
    {
        string _comment;
        Type _dataType;
        object _defaultValue;
        bool _isPersistent;
        bool _isReadOnly;
        string _name;
        string _path;
        readonly Dictionary<string, object> _extensionDictionary;
        MemoryTag _model;
        Predicate<MemoryTagViewModel> _uniqueNameValidator;
        /// <summary>
        /// <c>MemoryTagViewModel</c> constructor.
        /// </summary>
        public MemoryTagViewModel()
        {
            // The dictionary must exist before RevertToModelOrDefault runs, because the no-model
            // branch clears it.
            _extensionDictionary = new Dictionary<string, object>();
            RevertToModelOrDefault();
        }

        /// <summary>
        /// <c>MemoryTagViewModel</c> constructor for an existing tag: shows the tag's values, so it starts unchanged.
        /// </summary>
        public MemoryTagViewModel(MemoryTag model) : this()
        {
            Model = model;
            RevertToModelOrDefault();
        }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        public string Comment
        {
            get { return _comment; }
            set { SetProperty(value, ref _comment, nameof(Comment)); }
        }

        /// <summary>
        /// Gets or sets the data type.
        /// </summary>
        public Type DataType
        {
            get { return _dataType; }
            set
            {
                if (_dataType == value)
                {
                    return;
                }

                _dataType = value;
                if (_dataType == null)
                {
                    _dataType = typeof (UnsupportedType);
                    return;
                }

                // Any change of type replaces the default value with one generated for the new
                // type, so callers that also set a default must set DataType first. A null type
                // becomes UnsupportedType, keeps the old default and raises no notification;
                // GetErrors reports it as invalid.
                DefaultValue = TypeHelper.GenerateDefaultValueForType(_dataType);
                OnPropertyChanged(nameof(DataType));
                OnPropertyChanged(nameof(DataTypeId));
            }
        }

        /// <summary>
        /// Gets the data type id.
        /// </summary>
        public string DataTypeId
        {
            get { return SystemTypeResolver.TypeToName(DataType); }
        }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        public object DefaultValue
        {
            get { return _defaultValue; }
            set { SetProperty(value, ref _defaultValue, nameof(DefaultValue)); }
        }

        /// <summary>
        /// Returns the default value in string form
        /// </summary>
        public string DefaultValueString
        {
            get { return _defaultValue == null ? string.Empty : _defaultValue.ToString(); }
        }

        /// <summary>
        /// Gets or sets IsPersistent property.
        /// </summary>
        public bool IsPersistent
        {
            get {return _isPersistent;}
            set
            {
                SetProperty(value, ref _isPersistent, "IsPersistent");

                // Persistence is pushed to an existing tag at once, unlike most other properties,
                // which reach the tag only through CreateOrUpdateObject.
                if(Model != null)
                    Model.IsPersistent = _isPersistent;
            }
        }

        /// <summary>
        /// Gets or sets IsReadOnly property.
        /// </summary>
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                SetProperty(value, ref _isReadOnly, "IsReadOnly");

                // The read-only flag is likewise written to the tag at once.
                if (Model != null)
                    Model.IsTagReadOnly = _isReadOnly;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { SetProperty(value, ref _name, nameof(Name)); }
        }

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        public string SelectedPath
        {
            get { return _path; }
            set { SetProperty(value, ref _path, nameof(SelectedPath)); }
        }

        /// <summary>
        /// Gets extension dictionary
        /// </summary>
        public Dictionary<string, object> ExtensionDictionary
        {
            get { return _extensionDictionary; }
        }

        /// <summary>
        /// Gets a value that indicates whether this instance has a model or not.
        /// </summary>
        public bool HasModel
        {
            get { return Model != null; }
        }

        /// <summary>
        /// Gets a value that indicates whether the name of this instance has
        /// changed or not.
        /// </summary>
        public bool HasNameChanged
        {
            // The comparison ignores case, so a case-only rename does not count here, while
            // HasChanged compares names with case.
            get { return HasModel && !String.Equals(Model.Name, Name, StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// Gets the model name.
        /// </summary>
        public string ModelName
        {
            get { return HasModel ? Model.Name : string.Empty; }
        }

        /// <summary>
        /// Gets the memory tag associated with this instance.
        /// </summary>
        public MemoryTag Model
        {
            get { return _model; }
            private set
            {
                // The handler is detached from the old tag before the field changes so a replaced
                // tag no longer drives this instance's Name. The weak event manager avoids keeping
                // this instance alive through the tag.
                if (Model != null)
                    PropertyChangedEventManager.RemoveHandler(Model, ModelPropertyChanged, "Name");

                _model = value;

                if (Model != null)
                    PropertyChangedEventManager.AddHandler(Model, ModelPropertyChanged, "Name");
            }
        }

        /// <summary>
        /// Gets a value that indicates whether this instance has changed or
        /// not.
        /// </summary>
        public bool HasChanged
        {
            get
            {
                // An instance without a model is always treated as unsaved.
                if (Model == null)
                    return true;
                // Default values are compared with Equals so that equal boxed values, such as two
                // boxed zeros, do not count as a change; null on either side alone counts as a
                // change.
                if (Model.DefaultValue != null)
                {
                    if (DefaultValue == null)
                        return true;
                    if (!Model.DefaultValue.Equals(DefaultValue))
                        return true;
                }
                else
                {
                    if (DefaultValue != null)
                        return true;
                }
                if (Model.Name != Name)
                    return true;
                if (Model.Comment != Comment)
                    return true;
                if (Model.DataType != DataType)
                    return true;
                if (Model.IsPersistent != IsPersistent)
                    return true;
                if (Model.IsReadOnly != IsReadOnly)
                    return true;
                return Model.SelectedPath != SelectedPath;
            }
        }

        /// <summary>
        /// Gets or sets the unique name validator predicate.
        /// </summary>
        /// <remarks>
        /// The predicate must have a signature matching <c>bool Predicate(MemoryTagViewModel model)</c> and return <c>true</c>
        /// if the <paramref name="model"/> has a unique name or <c>false</c> otherwise.
        /// </remarks>
        public Predicate <MemoryTagViewModel> UniqueNameValidator
        {
            get { return _uniqueNameValidator; }
            set { _uniqueNameValidator = value; }
        }

        /// <summary>
        /// Returns the created memory tag from this view data model.
        /// </summary>
        public MemoryTag CreateOrUpdateObject()
        {
            if (Model == null)
                Model = Locator.Current.GetInstance<MemoryTag>(null);

            if (Model == null)
                throw new NullReferenceException("The memory tag could not be created.");

            // The rename in the register compares against the old model name, so it must run
            // before Model.Name is overwritten. A freshly created tag with no handle skips it.
            if (Model.Handle != null && Model.Name != Name)
                Host.Register.ChangeComponentName(Model.Handle, Name);
            Model.Name = Name;
            Model.Comment = Comment;

            Model.IsPersistent = IsPersistent;
            Model.IsTagReadOnly = IsReadOnly;
            Model.SelectedPath = SelectedPath;

            if (Model.DataTypeId != DataTypeId)
            {
                Model.DataTypeId = DataTypeId;
            }

            if (Model.DefaultValue != DefaultValue)
            {
                Model.DefaultValue = DefaultValue;
            }

            SaveExtensions();
            return Model;
        }

        /// <summary>
        /// Saves extensions from view data instance to model.
        /// </summary>
        public void SaveExtensions()
        {
            if (HasModel)
            {
                // Update extensions
                foreach (var property in TagExtender.GetExtensionProperties(Model, false).GetProperties().OfType<TagExtensionProperty>())
                {
                    // Only extension properties the tag already exposes are written; dictionary
                    // entries without a matching property are ignored.
                    if (_extensionDictionary.ContainsKey(property.FullName))
                        property.Value = _extensionDictionary[property.FullName];
                }
            }
        }

        /// <summary>
        /// Copies extensions from a model.
        /// </summary>
        public void LoadExtensionsFrom(MemoryTag model)
        {
            // Clearing first ensures that entries from a previously loaded tag do not survive.
            ExtensionDictionary.Clear();

            // Copy data extensions
            foreach (var property in TagExtender.GetExtensionProperties(model, false).GetProperties().OfType<TagExtensionProperty>())
            {
                ExtensionDictionary[property.FullName] = property.Value;
            }
        }

        /// <summary>
        /// Reverts all properties to the values of the model or, if there is
        /// no model, to default values.
        /// </summary>
        public void RevertToModelOrDefault()
        {
            if (HasModel)
            {
                UpdatePropertiesFrom(Model);
            }
            else
            {
                Comment = string.Empty;
                // Type is set before the default for the same reason: setting bool would otherwise
                // regenerate the default after false was assigned.
                DataType = typeof (bool);
                DefaultValue = false;
                IsPersistent = false;
                IsReadOnly = false;
                Name = string.Empty;
                SelectedPath = string.Empty;
                ExtensionDictionary.Clear();
            }
        }

        /// <summary>
        /// Copies all properties from a memory tag.
        /// </summary>
        /// <param name="model">Memory tag to copy.</param>
        public void UpdatePropertiesFrom(MemoryTag model)
        {
            Name = model.Name;
            Comment = model.Comment;
            // DataType is assigned before DefaultValue because the DataType setter overwrites
            // DefaultValue with a generated value; the reverse order would lose the model's
            // default.
            DataType = model.DataType;
            DefaultValue = model.DefaultValue;
            IsPersistent = model.IsPersistent;
            IsReadOnly = model.IsReadOnly;
            SelectedPath = model.SelectedPath;

            LoadExtensionsFrom(model);
        }

        /// <summary>
        /// Removes reference to model.
        /// </summary>
        public void RemoveReferenceToModel()
        {
            // The Model setter raises no notifications, so bindings on the derived properties are
            // told explicitly.
            Model = null;

            // Needs for bindings
            OnPropertyChanged("ModelName");
            OnPropertyChanged("HasModel");

            OnPropertyChanged("Model");
        }

        /// <summary>
        /// Gets the string representation for this instance.
        /// </summary>
        /// <returns>String representation for this instance.</returns>
        public override string ToString()
        {
            return HasModel ? string.Format("{0} ({1})", Name, ModelName) : Name;
        }

        /// <summary>
        /// Creates a copy of a model.
        /// </summary>
        /// <returns>Clone of instance.</returns>
        public MemoryTagViewModel Clone()
        {
            MemoryTagViewModel model = new MemoryTagViewModel();
            model.Comment = Comment;
            // As in UpdatePropertiesFrom, DataType goes before DefaultValue so the copied default
            // is not replaced by a generated one.
            model.DataType = DataType;
            model.DefaultValue = DefaultValue;
            model.IsPersistent = IsPersistent;
            model.IsReadOnly = IsReadOnly;
            model.Name = Name;
            model.SelectedPath = SelectedPath;

            // Extensions are copied from the model, not from this instance's dictionary, so a
            // clone of an instance without a model has an empty dictionary.
            if (Model != null)
                model.LoadExtensionsFrom(Model);

            return model;
        }

        void SetProperty(bool property, ref bool fieldToSet, string propertyName)
        {
            // Notifies only on an actual change of the flag.
            if (property == fieldToSet)
                return;

            fieldToSet = property;

            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// This is used to compare memory tag view data models based on their name.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is MemoryTagViewModel))
                throw new ArgumentException("Must use MemoryTagViewModel type for comparing", nameof(obj));
            
            MemoryTagViewModel other = (MemoryTagViewModel)obj;
            // Both names are upper-cased and compared ordinally, giving a case-insensitive order;
            // a null Name on either side throws.
            return String.Compare(Name.ToUpper(), other.Name.ToUpper(), StringComparison.Ordinal);
        }

        /// <summary>
        /// Returns a list of errors for the given property name.
        /// </summary>
        /// <param name="propertyName">Property name to check.</param>
        /// <returns>List of error messages for that property.</returns>
        public IEnumerable GetErrors(string propertyName)
        {
            if (String.Equals(propertyName, nameof(DataType)))
            {
                if (DataType == null || DataType == typeof(UnsupportedType))
                    return new[] { Resources.TheGivenTypeIsNotAValidType };
                return new object[0];
            }

            if (String.Equals(propertyName, "Name"))
            {
                string nameError = string.Empty;
                // An empty or whitespace message means the name is valid; such entries are
                // filtered out below.
                ObjectRegister.IsFullyQualifiedNameValid(Name, ref nameError);
                var errors = new List<string> { nameError };
                if (UniqueNameValidator != null)
                {
                    if (!UniqueNameValidator(this))
                        errors.Add(Resources.TheGivenNameAlreadyExistsAsATag);
                }

                // For example, a valid name that is not unique yields only the duplicate-name
                // message.
                return errors.Where(p => !String.IsNullOrWhiteSpace(p));
            }

            return new object[0];
        }

        /// <summary>
        /// Detects if the model is valid after the memory tag was changed.
        /// </summary>
        public bool IsValid
        {
            // Valid only when neither the type check nor the name check reports any message.
            get { return !GetErrors(nameof(DataType)).Cast<object>().Union(GetErrors("Name").Cast<object>()).Any(); }
        }

        /// <inheritdoc />
        protected override void OnModelChanged()
        {
            // Any model that is not a MemoryTag becomes null, which also detaches the name
            // handler.
            Model = InternalModel as MemoryTag;
        }

        void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Keeps Name in step with renames made directly on the tag; this also raises Name
            // change notifications.
            Name = Model.Name;
        }

        void SetProperty(string property, ref string fieldToSet, string propertyName)
        {
            // A null value notifies only when the field held a non-null value before.
            if (property == null)
            {
                if (fieldToSet == null)
                    return;

                fieldToSet = null;
            }
            else if (!property.Equals(fieldToSet))
                fieldToSet = property;
            else
                return;

            OnPropertyChanged(propertyName);
        }

        void SetProperty(object property, ref object fieldToSet, string propertyName)
        {
            // Values are compared with Equals rather than by reference, so assigning an equal
            // boxed value raises no notification.
            if (property != null)
            {
                if (fieldToSet == null)
                {
                    fieldToSet = property;
                    OnPropertyChanged(propertyName);
                }
                else
                {
                    if (property.Equals(fieldToSet))
                        return;

                    fieldToSet = property;
                    OnPropertyChanged(propertyName);
                }
            }
            else
            {
                if (fieldToSet == null)
                    return;

                fieldToSet = null;
                OnPropertyChanged(propertyName);
            }
        }
    }
}
