using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Implementation.Tags;

namespace Cognex.Designer.Recipes.Internal.Data
{
    /// <summary>
    /// An ingredient of a recipe that references an application component
    /// </summary>
    [DataContract(Name = "RecipeIngredient")]
    public class RecipeIngredient : INotifyPropertyChanged
    {
        private static readonly ILogger _logger = LogManager.GetLogger<RecipeIngredient>();

        // The referenced application component 
        private readonly Reference<IApplicationComponent> _appComponent;    
        
        // The id of the ingredient
        private Guid _id;

        // Backing field for tag application component datatype changes
        private MemoryTag _tag;

        // Indicates data type of ingredient
        private string _typeId;

        #region Construction

        /// <summary>
        /// Constructs a new ingredient
        /// </summary>
        public RecipeIngredient()
        {
            // Start with a disconnected reference
            _appComponent = new Reference<IApplicationComponent>();

            // Once connected, a memory tag source is watched so that data type changes on it flow
            // into TypeId.
            _appComponent.Connected += appComponent_Connected;

            // Hoock in to appcomponent disconected to clean up tag there might be left
            _appComponent.Disconnected += (sender, args) => CleanUpBackedTags();

            // Renaming the referenced component changes Address without going through its setter,
            // so listeners are told from here.
            _appComponent.NameChanged += appComponent_NameChanged;
        }
  
        #endregion

        #region INotifyPropertyChanged implementation

        /// <summary>
        /// INotifyPropertyChanged implementation
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties

        /// <summary>
        /// The id of the ingredient
        /// </summary>
        [DataMember]
        public Guid Id
        {
            get { return _id; }
            set
            {
                // Assigning the same id raises no PropertyChanged event.
                if (_id == value)
                    return;

                _id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// The address of the referenced application component
        /// </summary>
        [DataMember]
        public string Address
        {
            // Read through the reference, so Address and the referenced component never drift
            // apart.
            get { return _appComponent.Address; }
            set
            {
                // Well, we don't really have to check _appComponent is in a connected state
                // because in that case we just:
                if (EqualityComparer<string>.Default.Equals(_appComponent.Address, value))
                    return;
                // ... assign a value that equals to the current one (that is null in a disconnected case)

                    _appComponent.Address = value;

                // Raised only when the address actually differs, compared with the default string
                // comparer so that two nulls count as equal.
                OnPropertyChanged("Address");
            }
        }

        /// <summary>
        /// Returns the current value converted to string
        /// </summary>
        public string CurrentValueString
        {
            get
            {
                var value = CurrentValue;
                // A disconnected or null value shows as an empty string rather than null, so
                // bindings never receive null text.
                return value != null ? value.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// The ingredient's data type id
        /// </summary>
        [DataMember]
        public string TypeId
        {
            get { return _typeId; }
            set
            {
                // The incoming name is normalized by resolving it to a type and back, so
                // equivalent spellings of one type end up stored the same way.
                try
                {
                    // Transpiling to qualified name
                    value = SystemTypeResolver.TypeToName(SystemTypeResolver.TypeFromName(value));
                }
                catch (Exception e)
                {
                    // An unresolvable name is not rejected: it is logged and then stored exactly
                    // as given.
                    _logger.WarnException("Cannot convert typeId " + (value ?? "NULL") + " to qualified name", e);
                }

                // The value is stored and announced even when it equals the current one, so every
                // assignment raises TypeId.
                _typeId = value;

                OnPropertyChanged("TypeId");
            }
        }

        /// <summary>
        /// Returns or changes the current value of the ingredient in origin of the current recipe
        /// </summary>
        public object CurrentValue
        {
            get
            {
                return GetApplicationComponentValue();
            }
            set
            {
                SetApplicationComponentValue(value);
            }
        }
        #endregion

        /// <summary>
        /// Informs relevant view about the update of the value.
        /// </summary>
        /// <remarks>
        /// Is helpful in cases when actual value changes in spite of incompatible setters.
        /// To give an example, MemoryTag's SetValue doesn't expose event notifications about
        /// the underlying value got changed.
        /// </remarks>
        public void UpdateValue()
        {
            // Both properties are raised because CurrentValueString is computed from CurrentValue
            // and has no change notification of its own.
            OnPropertyChanged("CurrentValueString");
            OnPropertyChanged("CurrentValue");
        }

        /// <summary>
        /// Updates the type id from the data type of the referenced component
        /// </summary>
        public void UpdateDataType()
        {
            // With no connected source there is no data type to read, so TypeId keeps its last
            // value.
            if (!_appComponent.IsConnected)
                return;

            var tag = _appComponent.Source as ITag;
            var content = _appComponent.Source as IRecipeContent;

            // A tag is tried before recipe content, so a source that is both takes the tag's data
            // type.
            if (tag != null)
            {
                TypeId = SystemTypeResolver.TypeToName(tag.DataType);
                return;
            }

            if (content != null)
            {
                TypeId = SystemTypeResolver.TypeToName(content.DataType);
                return;
            }
        }

        /// <summary>
        /// Called when the property value has changed
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler == null)
                return;

            handler(this, new PropertyChangedEventArgs(propertyName));
        }

        private object GetApplicationComponentValue()
        {
            // Disconnected reads give null, which CurrentValueString turns into an empty string.
            if (!_appComponent.IsConnected)
                return null;

            // Recipe content is checked first here, the reverse of UpdateDataType, so a source
            // that is both reads through IRecipeContent.
            if (_appComponent.Source.GetType().IsSubType(typeof (IRecipeContent)))
                return ((IRecipeContent) _appComponent.Source).GetValue();

            if (_appComponent.Source.GetType().IsSubType(typeof (ITag)))
                return ((ITag) _appComponent.Source).GetValue();

            // A connected source that is neither content nor a tag yields null.
            return null;
        }

        private void OnTagChanged(object sender, PropertyChangedEventArgs e)
        {
            var tag = (MemoryTag) sender;

            // Only data type changes matter here; every other tag property change is ignored.
            if (e.PropertyName == "ApplicationComponentDataType")
            {
                TypeId = tag.DataTypeId;
            }
        }

        private void appComponent_Connected(object sender, EventArgs e)
        {
            // A non-memory-tag source leaves _tag null, and that null is what CleanUpBackedTags
            // checks for.
            _tag = _appComponent.Source as MemoryTag;

            if (_tag != null)
                _tag.PropertyChanged += OnTagChanged;
        }

        private void appComponent_NameChanged(object sender, NameChangedEventArgs e)
        {
            OnPropertyChanged("Address");
        }

        private void CleanUpBackedTags()
        {
            if (_tag == null)
                return;

            // Unsubscribing keeps a disconnected tag from updating this ingredient's TypeId. _tag
            // itself is left set, and the next connection overwrites it.
            _tag.PropertyChanged -= OnTagChanged;
        }

        private void SetApplicationComponentValue(object value)
        {
            // The the referenced tag or value is disconnected
            if (!_appComponent.IsConnected)
                return;

            if (_appComponent.Source.GetType().IsSubType(typeof(IRecipeContent)))
            {
                var recipeContent = (IRecipeContent)_appComponent.Source;
                // The value is converted to the content's declared type before storing, for
                // example text "5" into an integer type, so the content never holds a mismatched
                // type.
                value = value.ChangeType(recipeContent.DataType);
                // Update recipe content
                recipeContent.SetValue(value);
            }
            else 
            {
                if (_appComponent.Source.GetType().IsSubType(typeof(ITag)))
                {
                    var tag = (ITag)_appComponent.Source;
                    // Tags get the same conversion to their declared data type before the write.
                    value = value.ChangeType(tag.DataType);
                    tag.SetValue(value);
                }
            }           
        }
    }
}
