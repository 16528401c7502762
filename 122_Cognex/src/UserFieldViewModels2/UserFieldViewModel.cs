namespace UserFieldViewModels2
{
    using System;
    using Cognex.Designer.Authentication.IDE.Properties;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    ///     Represents a user field view model.
    /// </summary>
    internal class UserFieldViewModel : ViewModelBase, IComparable
    {
        /// <summary>
        ///     Private member data
        /// </summary>
        private Type _dataType;

        private object _defaultValue;
        private string _name;
        private Cognex.Designer.Authentication.Internal.UserField _userField;

        /// <summary>
        ///     Initializes a new instance of the <see cref="UserFieldViewModel" /> class.
        /// </summary>
        public UserFieldViewModel()
        {
            this.ResetToDefaults();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="UserFieldViewModel" /> class.
        /// </summary>
        /// <param name="userField">The user field to base this wrapper on.</param>
        public UserFieldViewModel(
            Cognex.Designer.Authentication.Internal.UserField userField)
        {
            // The model must be set before ResetToDefaults, which loads from the model only when
            // HasModel is true.
            this.SetModelUserField(userField);
            this.ResetToDefaults();
        }

        /// <summary>
        ///     Gets or sets the data type.
        /// </summary>
        public Type DataType
        {
            get
            {
                return this._dataType;
            }

            set
            {
                if (this._dataType != value)
                {
                    this._dataType = value;

                    // A null type is stored as UnsupportedType and returns before any default is
                    // set, so DefaultValue keeps whatever value it had before.
                    if (this.DataType == null)
                    {
                        // unsupported type
                        this._dataType = typeof(UnsupportedType);
                        return;
                    }

                    // Object and interfaces have no usable instance to create, so their default is
                    // cleared to null instead of calling Activator.
                    if (this.DataType == typeof(object))
                    {
                        this.DefaultValue = null;
                        return;
                    }

                    if (this.DataType.IsInterface)
                    {
                        this.DefaultValue = null;
                        return;
                    }

                    try
                    {
                        // String has no parameterless constructor, so it gets string.Empty
                        // explicitly; value types such as bool get their zero value, e.g. false.
                        if (this.DataType == typeof(string))
                        {
                            this.DefaultValue = string.Empty;
                        }
                        else
                        {
                            // Types without a public parameterless constructor, or abstract ones,
                            // throw here; the catch below turns that into a null default.
                            this.DefaultValue = Activator.CreateInstance(value);
                        }
                    }
                    catch
                    {
                        this.DefaultValue = null;
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the data type id.
        /// </summary>
        public string DataTypeId
        {
            get
            {
                return SystemTypeResolver.TypeToName(this.DataType);
            }
        }

        /// <summary>
        ///     Gets or sets the default value.
        /// </summary>
        public object DefaultValue
        {
            get
            {
                return this._defaultValue;
            }

            set
            {
                this.RaiseAndSetIfChanged(
                    value,
                    ref this._defaultValue,
                    nameof(this.DefaultValue));
            }
        }

        /// <summary>
        ///     Determines whether this instance differs from its model.
        /// </summary>
        /// <returns><c>true</c> if there is no model or any value differs from it; otherwise, <c>false</c>.</returns>
        public bool IsModelChanged()
        {
            if (this.GetModel() == null)
            {
                return true;
            }

            var modelDefaultValue = this.GetModel().DefaultValue;

            // Nulls are handled on both sides first, so Equals is only called on a non-null model
            // value; null against null counts as unchanged.
            if (modelDefaultValue == null)
            {
                if (this.DefaultValue != null)
                {
                    return true;
                }
            }
            else
            {
                if (this.DefaultValue == null)
                {
                    return true;
                }

                // Equals uses the boxed value's own equality, so a default of 0 as an int and 0 as
                // a long count as different.
                if (!modelDefaultValue.Equals(this.DefaultValue))
                {
                    return true;
                }
            }

            // Unlike HasNameChanged, this comparison is case-sensitive, so changing only the
            // letter case counts as a model change here.
            if (this.GetModel().Name != this.Name)
            {
                return true;
            }

            return this.GetModel().Type != this.DataType;
        }

        /// <summary>
        ///     Gets a value indicating whether this instance has a model.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance has a model; otherwise, <c>false</c>.
        /// </value>
        public bool HasModel
        {
            get
            {
                return this.GetModel() != null;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance has name changed.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance has name changed; otherwise, <c>false</c>.
        /// </value>
        public bool HasNameChanged
        {
            get
            {
                if (!this.HasModel)
                {
                    return false;
                }

                // The case-insensitive comparison means renaming "Level" to "level" is not
                // reported as a name change.
                return !string.Equals(
                    this.GetModel().Name,
                    this.Name,
                    StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        ///     Gets the current model.
        /// </summary>
        /// <returns>The current model.</returns>
        public Cognex.Designer.Authentication.Internal.UserField GetModel()
        {
            return this._userField;
        }

        /// <summary>
        ///     Gets the model name.
        /// </summary>
        public string ModelName
        {
            get
            {
                return this.HasModel ? this.GetModel().Name : string.Empty;
            }
        }

        /// <summary>
        ///     Gets or sets the Name of the User Field.
        /// </summary>
        public string Name
        {
            get
            {
                return this._name;
            }

            set
            {
                this.RaiseAndSetIfChanged(value, ref this._name, nameof(this.Name));
            }
        }

        /// <summary>
        ///     Creates a copy of this instance.
        /// </summary>
        /// <returns>
        ///     An user field wrapper that is a copy of this instance.
        /// </returns>
        public UserFieldViewModel CreateCopy()
        {
            // DataType is assigned first because its setter overwrites DefaultValue; the copied
            // default is applied afterwards so it survives.
            var result = new UserFieldViewModel { DataType = this.DataType };
            result.DefaultValue = this.DefaultValue;
            result.Name = this.Name;
            return result;
        }

        /// <summary>
        ///     Compare the current instance with another similarly typed instance.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>
        ///     Less than zero if current instance is less than <paramref name="obj" />; zero if they are equal; greater than
        ///     zero if the current instance is greater than <paramref name="obj" />.
        /// </returns>
        public int CompareTo(object obj)
        {
            // Null and other types are rejected with an exception instead of being ordered, so
            // mixed lists cannot be sorted.
            if (!(obj is UserFieldViewModel))
            {
                throw new ArgumentException("Bad object to compare to.");
            }

            var compareToUserField = (UserFieldViewModel)obj;
            // Sorting is by Name with culture-sensitive string comparison; a null Name on this
            // instance throws, and a null Name on the other object sorts before any text.
            return this.Name.CompareTo(compareToUserField.Name);
        }

        /// <summary>
        ///     Writes the values of this wrapper into its model,
        ///     creating the model first when there is none.
        /// </summary>
        /// <returns>User Field from the UserField view model wrapper.</returns>
        public Cognex.Designer.Authentication.Internal.UserField UpdateModel()
        {
            if (this.GetModel() == null)
            {
                // A model is created on demand, so after this call HasModel is true and
                // IsModelChanged compares against the written values.
                this.SetModelUserField(new Cognex.Designer.Authentication.Internal.UserField());
            }

            // Type is written before DefaultValue and Name; TypeName is derived from the same
            // DataType, so the two stay consistent.
            this.GetModel().Type = this.DataType;
            this.GetModel().TypeName = this.DataTypeId;
            this.GetModel().DefaultValue = this.DefaultValue;
            this.GetModel().Name = this.Name;

            return this.GetModel();
        }

        /// <summary>
        ///     Release the model reference and notify listeners.
        /// </summary>
        public void DetachModel()
        {
            // releasing the model indicates that the wrapper and property is no longer used
            // by the view model.
            this.SetModelUserField(null);

            // Listeners are told that IsValid and HasNameChanged may have changed, because both
            // depend on the model that was just released.
            this.OnPropertyChanged("Unloaded");
            this.OnPropertyChanged("IsValid");
            this.OnPropertyChanged("HasNameChanged");
        }

        /// <summary>
        ///     Resets the values to the defaults, or to the model's values when there is a model.
        /// </summary>
        public void ResetToDefaults()
        {
            if (!this.HasModel)
            {
                // Without a model the defaults are a bool field with false and an empty name;
                // DataType goes first because its setter would overwrite DefaultValue.
                this.DataType = typeof(bool);
                this.DefaultValue = false;
                this.Name = string.Empty;
                return;
            }

            this.LoadFromModel(this.GetModel());
        }

        /// <summary>
        ///     Sets the model.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        public override void SetModel(object dataObject)
        {
            this.SetModelUserField((Cognex.Designer.Authentication.Internal.UserField)dataObject);
        }

        /// <summary>
        ///     Private conversion method that returns a new
        ///     User Field from a UserField view model wrapper. Does not change the
        ///     internal model reference.
        /// </summary>
        /// <returns>User Field from the UserField view model wrapper.</returns>
        public Cognex.Designer.Authentication.Internal.UserField ToModel()
        {
            // This builds a separate object and leaves _userField untouched; TypeName is not set
            // here, unlike in UpdateModel.
            var item = new Cognex.Designer.Authentication.Internal.UserField { Name = this.Name };
            item.DefaultValue = this.DefaultValue;
            item.Type = this.DataType;
            return item;
        }

        /// <summary>
        ///     Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        ///     A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            if (!this.HasModel)
            {
                return this.Name;
            }

            // A field with a model is shown with both the current name and the stored name, so a
            // pending rename is visible.
            return string.Format(Resources._0ModelName1, this.Name, this.ModelName);
        }

        /// <summary>
        ///     Copies from UserField model item to the wrapper instance.
        /// </summary>
        /// <param name="userField">The user field.</param>
        public void LoadFromModel(Cognex.Designer.Authentication.Internal.UserField userField)
        {
            this.Name = userField.Name;
            // DataType is set before DefaultValue because the DataType setter replaces the
            // default; loading the model's default last keeps the stored value.
            this.DataType = userField.Type;
            this.DefaultValue = userField.DefaultValue;
        }

        /// <summary>
        ///     Sets the model reference.
        /// </summary>
        /// <param name="userField">The user field.</param>
        private void SetModelUserField(Cognex.Designer.Authentication.Internal.UserField userField)
        {
            this._userField = userField;
        }

        /// <summary>
        ///     Deals with checking the new name to be set and attempts to set the private reference.
        ///     Then notifies all listeners that the fields have changed.
        /// </summary>
        /// <param name="newValue">The new value to set.</param>
        /// <param name="currentValue">The current value, where the new value should assigned.</param>
        /// <param name="propertyName">The name of the property that has been changed.</param>
        private void RaiseAndSetIfChanged(string newValue, ref string currentValue, string propertyName)
        {
            // A null new value only raises a change when the stored value was not null, so
            // repeated null assignments stay silent.
            if (newValue != null)
            {
                // String equality is ordinal and case-sensitive here, so a change in letter case
                // alone is stored and raises a change.
                if (newValue.Equals(currentValue))
                {
                    return;
                }
            }
            else
            {
                if (currentValue != null)
                {
                    currentValue = null;
                    this.OnPropertyChanged(propertyName);
                }

                return;
            }

            currentValue = newValue;
            this.OnPropertyChanged(propertyName);
        }

        /// <summary>
        ///     Deals with checking the new object to be set and attempts to set the private reference.
        ///     Then notifies all listeners that the references have changed.
        /// </summary>
        /// <param name="newValue">The new value to set.</param>
        /// <param name="currentValue">The current value, where the new value should assigned.</param>
        /// <param name="propertyName">The name of the property that has been changed.</param>
        private void RaiseAndSetIfChanged(object newValue, ref object currentValue, string propertyName)
        {
            if (newValue != null)
            {
                // Equal values raise no notification. Boxed values of different types, such as int
                // 1 and long 1, count as different and are replaced.
                if (newValue.Equals(currentValue))
                {
                    return;
                }
            }
            else
            {
                if (currentValue != null)
                {
                    currentValue = null;
                    this.OnPropertyChanged(propertyName);
                }

                return;
            }

            currentValue = newValue;
            this.OnPropertyChanged(propertyName);
        }
    }
}
