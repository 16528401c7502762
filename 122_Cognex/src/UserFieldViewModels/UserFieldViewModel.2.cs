/*
 * Holds an editable copy of a user field's name, data type and default value, apart from the
 * UserField model it may wrap. Both constructors end in ResetToDefaults, which copies from the
 * model through CopyFrom, or sets a boolean field with an empty name when there is no model.
 * Setting DataType replaces DefaultValue with a new default for that type, so the type must be
 * assigned before the value. HasChanges compares the edited values with the model, and SaveToModel
 * writes them back, creating a model if none is held.
 */
using System;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Authentication.IDE.Properties;
using Cognex.Designer.Authentication.Internal;

namespace UserFieldViewModels
{
    internal class UserFieldViewModel : ViewModelBase, IComparable
    {
        private Type m_DataType;
        private object m_DefaultValue;
        private string m_Name;

        public UserFieldViewModel()
        {
            ResetToDefaults();
        }

        public UserFieldViewModel(UserField e)
        {
            // Model is assigned before ResetToDefaults so the fields are copied from e instead of
            // set to the boolean defaults; a null e leaves HasModel false and the defaults apply.
            Model = e;
            ResetToDefaults();
        }

        //Name
        public string Name
        {
            get { return m_Name; }
            set { SetData(value, ref m_Name, "Name"); }
        }

        public Type DataType
        {
            get { return m_DataType; }
            set
            {
                // Returning early means reassigning the same type keeps the current DefaultValue
                // rather than resetting it.
                if (m_DataType == value)
                {
                    return;
                }
                m_DataType = value;
                if (m_DataType == null)
                {
                    // A null type is stored as UnsupportedType, and DefaultValue is left as it
                    // was.
                    m_DataType = typeof(UnsupportedType);
                }
                else if (m_DataType == typeof(object) || m_DataType.IsInterface)
                {
                    DefaultValue = null;
                }
                else
                {
                    // get default value
                    try
                    {
                        // Value types get their zero value, so typeof(int) gives a boxed 0 and
                        // typeof(bool) gives false. Strings get an empty string. A type that
                        // cannot be created throws, and the catch turns that into null.
                        DefaultValue = m_DataType == typeof(string) ? string.Empty : System.Activator.CreateInstance(value);
                    }
                    catch
                    {
                        DefaultValue = null;
                    }
                }
                OnPropertyChanged("DataType");
                // DataTypeId is computed from DataType, so it is announced as changed too.
                OnPropertyChanged("DataTypeId");
            }
        }

        public string DataTypeId
        {
            get { return (string)SystemTypeResolver.TypeToName(DataType); }
        }

        public object DefaultValue
        {
            get { return m_DefaultValue; }
            set { SetData(value, ref m_DefaultValue, "DefaultValue"); }
        }

        public bool HasChanges
        {
            get
            {
                var m_DefaultValue = this.m_DefaultValue;
                // Without a model this is always true. Names are compared case-sensitively here,
                // unlike HasNameChanged. A null edited default against a non-null model default
                // counts as a change, and non-null defaults are compared with Equals.
                return Model == null || (!(Model.Name == Name) || (m_DefaultValue == null && Model.DefaultValue != null) || (m_DefaultValue != null && !m_DefaultValue.Equals(Model.DefaultValue)) || Model.Type != DataType);
            }
        }

        public bool HasModel { get { return Model != null; } }

        public UserField Model { get; private set; }

        /// <summary>
        /// Case-insensitive, so renaming "Foo" to "foo" gives false here while HasChanges is true.
        /// </summary>
        public bool HasNameChanged { get { return HasModel && !string.Equals((string)Model.Name, Name, StringComparison.OrdinalIgnoreCase); } }

        public string ModelName { get { return HasModel ? (string)Model.Name : string.Empty; } }

        public UserFieldViewModel Clone()
        {
            // The clone is built without a Model, so its HasModel is false.
            var userProperty = new UserFieldViewModel();
            // DataType is copied first because its setter overwrites DefaultValue.
            userProperty.DataType = DataType;
            userProperty.DefaultValue = DefaultValue;
            userProperty.Name = Name;
            return userProperty;
        }

        public int CompareTo(object obj)
        {
            if (!(obj is UserFieldViewModel))
            {
                throw new ArgumentException(Resources._1CannotCompareWithObjectType);
            }
            var userProperty = (UserFieldViewModel)obj;
            return Name.CompareTo(userProperty.Name);
        }

        public UserField SaveToModel()
        {
            if (Model == null)
            {
                Model = new UserField();
            }

            Model.Type = DataType;
            // SaveToModel also stores the resolved type name, which ToUserField does not set.
            Model.TypeName = DataTypeId;
            Model.DefaultValue = DefaultValue;
            Model.Name = Name;
            return Model;
        }

        public void ClearModel()
        {
            Model = null;
            OnPropertyChanged("HasModel");
            OnPropertyChanged("ModelName");
            OnPropertyChanged("UserFolderReferenceFeature");
        }

        public void ResetToDefaults()
        {
            if (HasModel)
            {
                CopyFrom(Model);
                return;
            }
            DataType = typeof(bool);
            DefaultValue = false;
            Name = string.Empty;
        }

        public override void SetModel(object model)
        {
            // Only the reference is replaced. The edited fields stay as they are until
            // ResetToDefaults or CopyFrom is called.
            Model = (UserField)model;
        }

        public UserField ToUserField()
        {
            // Builds a separate UserField and leaves Model untouched.
            var userField = new UserField { Name = Name };
            userField.DefaultValue = DefaultValue;
            userField.Type = DataType;
            return userField;
        }

        public override string ToString()
        {
            if (!HasModel)
            {
                return Name;
            }
            return string.Format(Resources._0ModelName1, Name, ModelName);
        }

        public void CopyFrom(UserField userField)
        {
            Name = userField.Name;
            // Type is assigned before DefaultValue, so the model's default is the one kept, not
            // the generated one.
            DataType = userField.Type;
            DefaultValue = userField.DefaultValue;
        }

        private void SetData(string value, ref string field, string propertyName)
        {
            if (value == null)
            {
                if (field != null)
                {
                    field = null;
                    OnPropertyChanged(propertyName);
                }
            }
            else if (!value.Equals(field))
            {
                if (field == null)
                {
                    field = value;
                    OnPropertyChanged(propertyName);
                    return;
                }
                field = value;
                OnPropertyChanged(propertyName);
            }
        }

        private void SetData(object value, ref object field, string propertyName)
        {
            if (value == null)
            {
                if (field != null)
                {
                    field = null;
                    OnPropertyChanged(propertyName);
                }
            }
            else if (field == null || !value.Equals(field))
            {
                field = value;
                OnPropertyChanged(propertyName);
            }
        }
    }
}
