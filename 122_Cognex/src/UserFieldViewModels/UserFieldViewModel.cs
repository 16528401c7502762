/*
 * Edits a user field in a view model that mirrors an optional UserField model and raises
 * property-change notifications for bound views. Values come from the model through LoadFromModel,
 * or default to a bool field with an empty name, and ApplyToModel writes them back, creating the
 * model if there is none. HasChanges and HasNameChanged compare the edited values with the
 * model's. Setting DataType replaces DefaultValue, so the type is always set before the default
 * value.
 */
using System;
using Cognex.Designer.Authentication.IDE.Properties;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.UI.Utils;

namespace UserFieldViewModels
{
	internal class UserFieldViewModel : ViewModelBase, IComparable
	{
		private Type dataType;
		private object defaultValue;
		private string name;
		private UserField model;

		public UserFieldViewModel()
		{
			this.ResetToDefaults();
		}

		/// <summary>
		/// The model is stored before ResetToDefaults so that the reset loads the model's values
		/// instead of the bool defaults.
		/// </summary>
		public UserFieldViewModel(UserField model)
		{
			this.SetModelValue(model);
			this.ResetToDefaults();
		}

		public Type DataType
		{
			get
			{
				return this.dataType;
			}
			set
			{
				if (this.dataType == value)
				{
					return;
				}
				// A null type is stored as UnsupportedType and the setter returns early, leaving
				// DefaultValue as it was.
				this.dataType = value ?? typeof (UnsupportedType);
				this.OnPropertyChanged(nameof (DataType));
				this.OnPropertyChanged(nameof (DataTypeId));
				if (value == null)
				{
					return;
				}
				if (this.dataType == typeof (object))
				{
					this.DefaultValue = (object) null;
					return;
				}
				if (this.dataType.IsInterface)
				{
					this.DefaultValue = (object) null;
					return;
				}
				// Other types get a new instance as their default, so int gives 0. A string gets
				// an empty string because string has no parameterless constructor, and a type that
				// cannot be created gets null.
				try
				{
					if (this.dataType == typeof (string))
					{
						this.DefaultValue = (object) string.Empty;
					}
					else
					{
						this.DefaultValue = Activator.CreateInstance(value);
					}
				}
				catch
				{
					this.DefaultValue = (object) null;
				}
			}
		}

		public string DataTypeId
		{
			get
			{
				return SystemTypeResolver.TypeToName(this.DataType);
			}
		}

		public object DefaultValue
		{
			get
			{
				return this.defaultValue;
			}
			set
			{
				this.SetNotifyValue(value, ref this.defaultValue, nameof (DefaultValue));
			}
		}

		public bool HasChanges()
		{
			if (this.GetModel() == null)
			{
				return true;
			}
			object modelDefaultValue = this.GetModel().DefaultValue;
			// If either side is null the references are compared, so null against a value counts
			// as a change. Otherwise Equals decides, so boxed 5 matches boxed 5.
			if (this.DefaultValue == null || modelDefaultValue == null)
			{
				if (this.DefaultValue != modelDefaultValue)
				{
					return true;
				}
			}
			else if (!modelDefaultValue.Equals(this.DefaultValue))
			{
				return true;
			}
			// This comparison is case-sensitive, unlike HasNameChanged: a model name of Speed and
			// an edited name of speed count as a change here but not there.
			if (this.GetModel().Name != this.Name)
			{
				return true;
			}
			return this.GetModel().Type != this.DataType;
		}

		public bool HasModel
		{
			get
			{
				return this.GetModel() != null;
			}
		}

		public bool HasNameChanged
		{
			get
			{
				if (this.HasModel)
				{
					return !string.Equals(this.GetModel().Name, this.Name, StringComparison.OrdinalIgnoreCase);
				}
				return false;
			}
		}

		public UserField GetModel()
		{
			return this.model;
		}

		private void SetModelValue(UserField value)
		{
			this.model = value;
		}

		public string ModelName
		{
			get
			{
				if (this.HasModel)
				{
					return this.GetModel().Name;
				}
				return string.Empty;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.DoNotifyValue(value, ref this.name, nameof (Name));
			}
		}

		public UserFieldViewModel Clone()
		{
			// The clone has no model. DataType comes before DefaultValue in the initializer, so
			// the copied default overwrites the one the type setter creates.
			return new UserFieldViewModel()
			{
				DataType     = this.DataType,
				DefaultValue = this.DefaultValue,
				Name         = this.Name
			};
		}

		public int CompareTo(object obj)
		{
			if (obj is UserFieldViewModel fieldViewModel)
				return this.Name.CompareTo(fieldViewModel.Name);
			throw new ArgumentException(nameof(obj));
		}

		public UserField ApplyToModel()
		{
			if (this.GetModel() == null)
			{
				// The new UserField is kept as the model, so afterwards HasModel is true and
				// HasChanges compares against it.
				this.SetModelValue(new UserField());
			}
			this.GetModel().Type         = this.DataType;
			this.GetModel().TypeName     = this.DataTypeId;
			this.GetModel().DefaultValue = this.DefaultValue;
			this.GetModel().Name         = this.Name;
			return this.GetModel();
		}

		public void ClearModel()
		{
			this.SetModelValue(null);
			// Only notifications are raised here; the edited values stay as they were.
			this.OnPropertyChanged(nameof (HasModel));
			this.OnPropertyChanged(nameof (HasNameChanged));
			this.OnPropertyChanged("DefaultValueHasChanged");
		}

		public void ResetToDefaults()
		{
			if (this.HasModel)
			{
				this.LoadFromModel(this.GetModel());
			}
			else
			{
				this.DataType     = typeof (bool);
				this.DefaultValue = (object) false;
				this.Name         = string.Empty;
			}
		}

		public override void SetModel(object model)
		{
			// The cast throws for anything that is neither a UserField nor null, and no values are
			// reloaded or notified.
			this.SetModelValue((UserField) model);
		}

		public UserField CreateModel()
		{
			// Returns a separate UserField without a TypeName; it does not become this view
			// model's model.
			return new UserField()
			{
				Name         = this.Name,
				DefaultValue = this.DefaultValue,
				Type         = this.DataType
			};
		}

		public override string ToString()
		{
			if (!this.HasModel)
			{
				return this.Name;
			}
			return string.Format(Resources._0ModelName1, (object) this.Name, (object) this.ModelName);
		}

		public void LoadFromModel(UserField model)
		{
			this.Name         = model.Name;
			this.DataType     = model.Type;
			this.DefaultValue = model.DefaultValue;
		}

		/// <summary>
		/// Raises the notification only on a real change: two nulls count as equal, and non-null
		/// strings are compared with case-sensitive Equals.
		/// </summary>
		private void DoNotifyValue(string newValue, ref string currentValue, string propertyName)
		{
			if (newValue != null)
			{
				if (currentValue != null)
				{
					if (!newValue.Equals(currentValue))
					{
						currentValue = newValue;
						this.OnPropertyChanged(propertyName);
					}
				}
				else
				{
					currentValue = newValue;
					this.OnPropertyChanged(propertyName);
				}
			}
			else if (currentValue != null)
			{
				currentValue = null;
				this.OnPropertyChanged(propertyName);
			}
		}

		private void SetNotifyValue(object newValue, ref object currentValue, string propertyName)
		{
			if (newValue == null)
			{
				if (currentValue == null)
				{
					return;
				}
				currentValue = null;
				this.OnPropertyChanged(propertyName);
				return;
			}
			// The new value's Equals decides, so assigning an equal boxed value raises nothing.
			if (currentValue != null && newValue.Equals(currentValue))
			{
				return;
			}
			currentValue = newValue;
			this.OnPropertyChanged(propertyName);
		}
	}
}
