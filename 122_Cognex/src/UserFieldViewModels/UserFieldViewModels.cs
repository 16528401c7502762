/*
 * Wraps a UserField model for editing. Name, DataType and DefaultValue are held as local copies
 * that raise change notifications; they are loaded from the model on construction or reset, and
 * written back by ToModel or into a fresh UserField by CreateModel. Setting DataType also picks a
 * fresh default value for that type, so code that loads both must set DataType before
 * DefaultValue. HasChanges and HasNameChanged compare the local copies against the held model,
 * which SetModel can replace and DetachModel can clear. Small static helpers carry out the casts,
 * comparisons and notification calls used by the members.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace UserFieldViewModels
{
    using Cognex.Designer.Authentication.Internal;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.UI.Utils;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal partial class UserFieldViewModel : ViewModelBase, IComparable
    {
        private Type dataType;
        private object defaultValue;
        private string name;
        /// <summary>
        /// The wrapped model. Null means the field has not been saved yet, which makes HasChanges
        /// true and HasModel false.
        /// </summary>
        private UserField model;

        /// <summary>
        /// Order matters here: ResetToDefaults reads the model, so it must run after AssignModel. A
        /// null userField gives a bool field with an empty name and a default of false.
        /// </summary>
        public UserFieldViewModel(UserField userField)
        {
            Initialize();
            AssignModel(userField);
            ResetToDefaults();
        }

        public Type DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                // Returns early for the same type, so the current DefaultValue is kept. This is
                // why ResetToDefaults still assigns false after setting bool.
                if (AreSameType(dataType, value))
                    return;

                dataType = value;
                // A null type is replaced by UnsupportedType, and DefaultValue is left as it was.
                if (AreSameType(dataType, null))
                {
                    dataType = GetTypeFromHandle(typeof(UnsupportedType).TypeHandle);
                    return;
                }

                if (AreSameType(dataType, typeof(object)))
                {
                    DefaultValue = null;
                    return;
                }

                // Interfaces cannot be instantiated, so they get a null default, as object does.
                if (dataType.IsInterface)
                {
                    DefaultValue = null;
                    return;
                }

                try
                {
                    // string has no parameterless constructor, so it gets an empty string instead.
                    if (dataType == typeof(string))
                    {
                        DefaultValue = string.Empty;
                        return;
                    }

                    // Value types get their zero value, for example 0 for int and false for bool.
                    // A class without a public parameterless constructor throws, and the catch
                    // gives it a null default.
                    DefaultValue = Activator.CreateInstance(value);
                    return;
                }
                catch
                {
                    DefaultValue = null;
                    return;
                }
            }
        }

        public string DataTypeId
        {
            get
            {
                return (string)TypeToName(DataType);
            }
        }

        public object DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                // Equal values raise no notification, because SetObjectProperty compares with
                // Equals; a boxed 5 replacing a boxed 5 changes nothing.
                SetObjectProperty(value, ref defaultValue, global::Resources.wqZbUIZW7COpOsscDY.YrYK1CQLon(526));
            }
        }

        [SpecialName]
        public bool HasChanges()
        {
            // A field with no model is unsaved, so it always counts as changed.
            if (GetModel() == null)
                return true;

            object modelDefaultValue = GetModel().DefaultValue;
            // Null on exactly one side counts as a change. Otherwise the model's value decides
            // equality through its own Equals.
            if (modelDefaultValue == null)
            {
                if (DefaultValue != null)
                    return true;
            }
            else
            {
                if (DefaultValue == null)
                    return true;
                if (!modelDefaultValue.Equals(DefaultValue))
                    return true;
            }

            // Names compare case-sensitively here, so renaming Speed to speed counts as a change,
            // although HasNameChanged ignores it.
            if (AreNamesDifferent(GetModel().Name, Name))
                return true;

            // Types compare by identity, so an UnsupportedType placeholder differs from any real
            // model type.
            return AreTypesDifferent(GetModel().Type, DataType);
        }

        public bool HasModel
        {
            get
            {
                return GetModel() != null;
            }
        }

        public bool HasNameChanged
        {
            get
            {
                // Uses a case-insensitive ordinal comparison, and returns false whenever there is
                // no model to compare with.
                return HasModel && !NamesEqualIgnoreCase(GetModel().Name, Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        [SpecialName]
        public UserField GetModel()
        {
            return model;
        }

        [SpecialName]
        private void AssignModel(UserField userField)
        {
            model = userField;
        }

        public string ModelName
        {
            get
            {
                if (HasModel)
                {
                    return GetModel().Name;
                }

                return string.Empty;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                SetStringProperty(value, ref name, global::Resources.wqZbUIZW7COpOsscDY.YrYK1CQLon(764));
            }
        }
        public UserFieldViewModel Clone()
        {
            // DataType goes first because its setter replaces the default value, which the copied
            // DefaultValue then overwrites. The clone holds no model, and it shares the same
            // default value object reference.
            var clone = new UserFieldViewModel();
            clone.DataType = DataType;
            SetCloneDefaultValue(clone, DefaultValue);
            SetCloneName(clone, Name);
            return clone;
        }

        public int CompareTo(object other)
        {
            if (other is UserFieldViewModel viewModel)
            {
                // Orders by Name using string.CompareTo, which is culture-sensitive; the Name of
                // this instance must not be null.
                return CompareNames(Name, GetNameOf(viewModel));
            }

            // Comparing with anything that is not a UserFieldViewModel, including null, throws.
            throw new ArgumentException(global::Resources.wqZbUIZW7COpOsscDY.YrYK1CQLon(1416));
        }

        public UserField ToModel()
        {
            // Creates the model on the first save, so HasModel and HasChanges see it afterwards.
            // An existing model is updated in place, and the same instance is returned.
            if (GetModel() == null)
            {
                AssignModel(new UserField());
            }

            SetModelType(GetModel(), DataType);
            // TypeName is filled from the resolver name of DataType; CreateModel does not set it.
            GetModel().TypeName = DataTypeId;
            GetModel().DefaultValue = DefaultValue;
            SetModelName(GetModel(), Name);
            return GetModel();
        }
        public void DetachModel()
        {
            // Clearing the model changes every value derived from it, so three property-change
            // notifications follow, with names taken from the resource lookup.
            AssignModel(null);
            OnPropertyChanged(global::Resources.wqZbUIZW7COpOsscDY.YrYK1CQLon(1466));
            RaisePropertyChanged(this, GetString(1486));
            OnPropertyChanged(global::Resources.wqZbUIZW7COpOsscDY.YrYK1CQLon(1518));
        }
        public void ResetToDefaults()
        {
            if (HasModel)
            {
                LoadFromModel(GetModel());
                return;
            }

            // Without a model the field starts as bool. DefaultValue is set explicitly because the
            // DataType setter returns early when the type is already bool.
            DataType = GetTypeFromHandle(typeof(bool).TypeHandle);
            DefaultValue = false;
            Name = string.Empty;
        }
        public override void SetModel(object value)
        {
            // A non-null value that is not a UserField throws InvalidCastException. No change
            // notification is raised here.
            AssignModel((UserField)value);
        }

        public UserField CreateModel()
        {
            // Builds a separate UserField from the current values without touching or replacing
            // the held model.
            var userField = new UserField();
            userField.Name = Name;
            userField.DefaultValue = DefaultValue;
            SetModelType(userField, DataType);
            return userField;
        }
        public override string ToString()
        {
            if (HasModel)
            {
                // With a model, the resource format string combines the edited Name with the saved
                // model name.
                return (string)FormatString(Cognex.Designer.Authentication.IDE.Properties.Resources._0ModelName1, Name, ModelName);
            }
            return Name;
        }

        public void LoadFromModel(UserField userField)
        {
            Name = userField.Name;
            // DataType must come before DefaultValue: its setter installs a fresh default, which
            // the model's own value then replaces.
            DataType = userField.Type;
            DefaultValue = userField.DefaultValue;
        }
        private void SetStringProperty(string value, ref string field, string propertyName)
        {
            // Null cases are handled before StringEquals, which needs a non-null field. Each
            // branch notifies only when the stored value actually changes.
            if (value == null)
            {
                if (field != null)
                {
                    field = null;
                    RaisePropertyChanged(this, propertyName);
                }

                return;
            }

            if (field == null)
            {
                field = value;
                RaisePropertyChanged(this, propertyName);
                return;
            }

            // Uses ordinal, case-sensitive equality, so a change of case alone is stored and
            // notified.
            if (StringEquals(value, field))
                return;

            field = value;
            OnPropertyChanged(propertyName);
        }

        private void SetObjectProperty(object value, ref object field, string propertyName)
        {
            if (value is null)
            {
                if (field != null)
                {
                    field = null;
                    RaisePropertyChanged(this, propertyName);
                }

                return;
            }

            // Equality is decided by the new value's Equals, and a null stored field is always
            // replaced.
            if (field != null && value.Equals(field))
            {
                return;
            }

            field = value;
            RaisePropertyChanged(this, propertyName);
        }

        internal static void Initialize()
        {
            Startup.vIRGuR2bLkn09H0QrO.GMI7KZEzxpH6x();
        }

        internal static bool AreSameType(Type first, Type second)
        {
            return first == second;
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        internal static bool AreNamesDifferent(object first, object second)
        {
            // Uses ordinal string inequality after casting, so both arguments must be strings or
            // null.
            return (string)first != (string)second;
        }

        internal static object TypeToName(Type type)
        {
            return SystemTypeResolver.TypeToName(type);
        }

        internal static bool AreTypesDifferent(Type first, Type second)
        {
            return first != second;
        }

        internal static bool NamesEqualIgnoreCase(object first, object second, StringComparison comparison)
        {
            return string.Equals((string)first, (string)second, comparison);
        }

        internal static void SetCloneDefaultValue(object target, object value)
        {
            ((UserFieldViewModel)target).DefaultValue = value;
        }

        internal static void SetCloneName(object target, object value)
        {
            ((UserFieldViewModel)target).Name = (string)value;
        }

        internal static object GetNameOf(object target)
        {
            return ((UserFieldViewModel)target).Name;
        }

        internal static int CompareNames(object first, object second)
        {
            return ((string)first).CompareTo((string)second);
        }

        internal static void SetModelType(object target, Type type)
        {
            ((UserField)target).Type = type;
        }

        internal static void SetModelName(object target, object value)
        {
            ((UserField)target).Name = (string)value;
        }

        internal static object GetString(int id)
        {
            return global::Resources.wqZbUIZW7COpOsscDY.YrYK1CQLon(id);
        }

        /// <summary>
        /// Notifies through ViewModelBase.OnPropertyChanged, so the target must derive from
        /// ViewModelBase.
        /// </summary>
        internal static void RaisePropertyChanged(object target, object propertyName)
        {
            ((ViewModelBase)target).OnPropertyChanged((string)propertyName);
        }

        internal static object FormatString(object format, object first, object second)
        {
            return string.Format((string)format, first, second);
        }

        internal static bool StringEquals(object first, object second)
        {
            return ((string)first).Equals((string)second);
        }
    }
}
