/*
 * Holds an editable copy of one memory tag's settings for the designer and writes it back to a
 * MemoryTag model on request. Edits go to private fields through the Set helpers, which raise
 * change notifications only when a value really changes. HasChanged compares those fields with the
 * model, and GetErrors and IsValid check the type and name. CreateOrUpdateObject then creates the
 * model if needed and copies the fields into it. The extension dictionary is loaded from the model
 * and written back by SaveExtensions. A weak name-changed subscription keeps Name in step when the
 * tag is renamed elsewhere.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.IDE.Internal
{
	public class MemoryTagViewModel : ViewModelBase, IComparable
	{
		private string comment;

		private Type dataType;

		private object defaultValue;

		private bool isPersistent;

		private bool isReadOnly;

		private string name;

		private string selectedPath;

		/// <summary>
		/// Maps each extension property's FullName to its edited value. It is filled by
		/// LoadExtensionsFrom and read by SaveExtensions.
		/// </summary>
		private readonly Dictionary<string, object> extensionDictionary;

		private MemoryTag model;

		private Predicate<MemoryTagViewModel> uniqueNameValidator;

		public string Comment
		{
			get
			{
				return this.comment;
			}
			set
			{
				this.SetStringProperty(value, ref this.comment, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(7182));
			}
		}

		public Type DataType
		{
			get
			{
				return this.dataType;
			}
			set
			{
				// Setting the same type again does nothing, so the current default value is kept.
				bool flag = this.dataType == value;
				if (!flag)
				{
					this.dataType = value;
					bool flag2 = this.dataType == null;
					if (flag2)
					{
						// A null type is stored as UnsupportedType, which GetErrors then reports
						// as invalid.
						this.dataType = typeof(UnsupportedType);
					}
					else
					{
						// Any real type change replaces DefaultValue with a fresh default for that
						// type. Callers that also set DefaultValue must set DataType first, or
						// their value is overwritten.
						this.DefaultValue = TypeHelper.GenerateDefaultValueForType(this.dataType);
					}
					this.OnPropertyChanged(nameof(DataType));
					this.OnPropertyChanged(nameof(DataTypeId));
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
				this.SetObjectProperty(value, ref this.defaultValue, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(7596));
			}
		}

		public string DefaultValueString
		{
			get
			{
				// A null DefaultValue is shown as an empty string.
				return Convert.ToString(this.defaultValue);
			}
		}

		public bool IsPersistent
		{
			get
			{
				return this.isPersistent;
			}
			set
			{
				this.SetBoolProperty(value, ref this.isPersistent, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(19434));
				// Unlike most properties, this value is written to the model at once and is not
				// held back until CreateOrUpdateObject.
				bool flag = this.Model != null;
				if (flag)
				{
					this.Model.IsPersistent = this.isPersistent;
				}
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return this.isReadOnly;
			}
			set
			{
				this.SetBoolProperty(value, ref this.isReadOnly, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(19462));
				// Like IsPersistent, this value is written straight to the model when one is
				// attached.
				bool flag = this.Model != null;
				if (flag)
				{
					this.Model.IsTagReadOnly = this.isReadOnly;
				}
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
				this.SetStringProperty(value, ref this.name, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2646));
			}
		}

		public string SelectedPath
		{
			get
			{
				return this.selectedPath;
			}
			set
			{
				this.SetStringProperty(value, ref this.selectedPath, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(12324));
			}
		}

		public Dictionary<string, object> ExtensionDictionary
		{
			get
			{
				return this.extensionDictionary;
			}
		}

		public bool HasModel
		{
			get
			{
				return this.Model != null;
			}
		}

		public bool HasNameChanged
		{
			get
			{
				// The comparison ignores case, so a rename from "tag1" to "Tag1" is not reported
				// here. HasChanged does report it, because it compares names with case.
				return this.HasModel && !string.Equals(this.Model.Name, this.Name, StringComparison.OrdinalIgnoreCase);
			}
		}

		public string ModelName
		{
			get
			{
				return this.HasModel ? this.Model.Name : string.Empty;
			}
		}

		public MemoryTag Model
		{
			get
			{
				return this.model;
			}
			private set
			{
				this.model = value;
			}
		}

		public bool HasChanged
		{
			get
			{
				// With no model, everything counts as new, so the answer is true.
				bool flag = this.Model == null;
				bool result;
				if (flag)
				{
					result = true;
				}
				else
				{
					bool flag2 = ((Tag)this.Model).DataType != this.DataType;
					if (flag2)
					{
						result = true;
					}
					else
					{
						bool flag3 = this.Model.IsPersistent != this.IsPersistent;
						if (flag3)
						{
							result = true;
						}
						else
						{
							bool flag4 = this.Model.Name != this.Name;
							if (flag4)
							{
								result = true;
							}
							else
							{
								bool flag5 = ((Tag)this.Model).IsReadOnly != this.IsReadOnly;
								if (flag5)
								{
									result = true;
								}
								else
								{
									bool flag6 = this.Model.Comment != this.Comment;
									if (flag6)
									{
										result = true;
									}
									else
									{
										// Default values are checked in two steps: first whether
										// exactly one side is null, then Equals. For example,
										// model 5 against view-model null gives true in the first
										// step.
										object defaultValue = this.Model.DefaultValue;
										bool flag7 = defaultValue != null;
										if (flag7)
										{
											bool flag8 = this.DefaultValue == null;
											if (flag8)
											{
												return true;
											}
										}
										else
										{
											bool flag9 = this.DefaultValue != null;
											if (flag9)
											{
												return true;
											}
										}
										bool flag10 = defaultValue != null;
										if (flag10)
										{
											bool flag11 = !defaultValue.Equals(this.DefaultValue);
											if (flag11)
											{
												return true;
											}
										}
										bool flag12 = this.Model.SelectedPath != this.SelectedPath;
										result = flag12;
									}
								}
							}
						}
					}
				}
				return result;
			}
		}

		public Predicate<MemoryTagViewModel> UniqueNameValidator
		{
			get
			{
				return this.uniqueNameValidator;
			}
			set
			{
				this.uniqueNameValidator = value;
			}
		}

		public MemoryTag CreateOrUpdateObject()
		{
			bool flag = this.Model == null;
			if (flag)
			{
				// When there is no model yet, a new MemoryTag is resolved from the service
				// locator.
				this.Model = (Locator.Current.GetInstance<MemoryTag>(null) as MemoryTag);
			}
			bool flag2 = this.Model == null;
			if (flag2)
			{
				throw new NullReferenceException(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(19486));
			}
			Handle handle = ((ApplicationComponent)this.Model).Handle;
			// A registered component is renamed through the host register so the registry sees the
			// new name. Otherwise the name is assigned directly.
			if (handle != null && this.Model.Name != this.Name)
			{
				Host.Register.ChangeComponentName(handle, this.Name);
			}
			else
			{
				this.Model.Name = this.Name;
			}
			this.Model.Comment = this.Comment;
			this.Model.IsPersistent = this.IsPersistent;
			this.Model.IsTagReadOnly = this.IsReadOnly;
			this.Model.Name = this.Name;
			// DataTypeId is written only when it differs. On object operands, the != test for
			// DefaultValue compares references, so a boxed value counts as different unless it is
			// the same instance.
			bool flag5 = this.Model.DataTypeId != this.DataTypeId;
			if (flag5)
			{
				this.Model.DataTypeId = this.DataTypeId;
			}
			bool flag6 = this.Model.DefaultValue != this.DefaultValue;
			if (flag6)
			{
				this.Model.DefaultValue = this.DefaultValue;
			}
			this.Model.SelectedPath = this.SelectedPath;
			return this.Model;
		}

		public void SaveExtensions()
		{
			bool hasModel = this.HasModel;
			if (hasModel)
			{
				// Only properties whose FullName is in the dictionary are written back. Without a
				// model, nothing happens.
				foreach (TagExtensionProperty current in TagExtender.GetExtensionProperties(this.Model, false).GetProperties().OfType<TagExtensionProperty>())
				{
					if (this.ExtensionDictionary.ContainsKey(current.FullName))
					{
						current.Value = this.ExtensionDictionary[current.FullName];
					}
				}
			}
		}

		public void LoadExtensionsFrom(MemoryTag model)
		{
			// The dictionary is cleared first, so keys from an earlier model do not survive. If
			// the same FullName appears twice, the later value wins.
			this.ExtensionDictionary.Clear();
			foreach (TagExtensionProperty current in TagExtender.GetExtensionProperties(model, false).GetProperties().OfType<TagExtensionProperty>())
			{
				bool flag = !this.ExtensionDictionary.ContainsKey(current.FullName);
				if (flag)
				{
					this.ExtensionDictionary.Add(current.FullName, current.Value);
				}
				else
				{
					this.ExtensionDictionary[current.FullName] = current.Value;
				}
			}
		}

		public void RevertToModelOrDefault()
		{
			bool hasModel = this.HasModel;
			if (hasModel)
			{
				this.UpdatePropertiesFrom(this.Model);
			}
			else
			{
				// With no model, the view model returns to a blank bool tag. DataType comes before
				// DefaultValue so that the explicit false is not replaced by the generated
				// default.
				this.Comment = string.Empty;
				this.DataType = typeof(bool);
				this.DefaultValue = false;
				this.IsPersistent = false;
				this.IsReadOnly = false;
				this.Name = string.Empty;
				this.SelectedPath = string.Empty;
				this.ExtensionDictionary.Clear();
			}
		}

		public void UpdatePropertiesFrom(MemoryTag model)
		{
			this.Name = model.Name;
			this.Comment = model.Comment;
			// DataType is set before DefaultValue so that the model's default value is not
			// replaced by the generated one.
			this.DataType = ((Tag)model).DataType;
			this.DefaultValue = model.DefaultValue;
			this.IsPersistent = model.IsPersistent;
			this.IsReadOnly = ((Tag)model).IsReadOnly;
			this.SelectedPath = model.SelectedPath;
			this.LoadExtensionsFrom(model);
		}

		public void RemoveReferenceToModel()
		{
			this.Model = null;
			this.OnPropertyChanged(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(19536));
			this.OnPropertyChanged(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(19556));
			this.OnPropertyChanged(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(19588));
		}

		public override string ToString()
		{
			bool hasModel = this.HasModel;
			string result;
			if (hasModel)
			{
				// With a model, both the edited name and the model's current name go into the
				// formatted text.
				result = string.Format(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(19610), this.Name, this.ModelName);
			}
			else
			{
				result = this.Name;
			}
			return result;
		}

		public MemoryTagViewModel Clone()
		{
			// The clone gets no Model, so its HasModel is false and its HasChanged is true. Its
			// extensions are reloaded from the model rather than copied, so edits not yet saved to
			// the dictionary are lost.
			MemoryTagViewModel memoryTagViewModel = new MemoryTagViewModel();
			memoryTagViewModel.Comment = this.Comment;
			memoryTagViewModel.DataType = this.DataType;
			memoryTagViewModel.DefaultValue = this.DefaultValue;
			memoryTagViewModel.IsPersistent = this.IsPersistent;
			memoryTagViewModel.IsReadOnly = this.IsReadOnly;
			memoryTagViewModel.Name = this.Name;
			memoryTagViewModel.SelectedPath = this.SelectedPath;
			bool flag = this.Model != null;
			if (flag)
			{
				memoryTagViewModel.LoadExtensionsFrom(this.Model);
			}
			return memoryTagViewModel;
		}

		public int CompareTo(object obj)
		{
			// Any argument that is not a MemoryTagViewModel, null included, throws.
			bool flag = !(obj is MemoryTagViewModel);
			if (flag)
			{
				throw new ArgumentException(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(19652), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(19740));
			}
			MemoryTagViewModel memoryTagViewModel = (MemoryTagViewModel)obj;
			// Both names are upper-cased and then compared ordinally, so the order ignores case. A
			// null Name would throw here.
			return string.Compare(this.Name.ToUpper(), memoryTagViewModel.Name.ToUpper(), StringComparison.Ordinal);
		}

		public MemoryTagViewModel()
		{
			this.extensionDictionary = new Dictionary<string, object>();
			// The constructor has no model yet, so this always sets the blank defaults.
			this.RevertToModelOrDefault();
		}

		public MemoryTagViewModel(MemoryTag model)
		{
			this.extensionDictionary = new Dictionary<string, object>();
			// The defaults are applied before Model is assigned, so the properties are not loaded
			// from the model here. Callers use UpdatePropertiesFrom for that. The model must be
			// non-null, since its Handle is read next.
			this.RevertToModelOrDefault();
			this.Model = model;
			// The weak event manager holds this listener only weakly, so the subscription does not
			// keep the view model alive.
			WeakEventManager<Handle, NameChangedEventArgs>.AddHandler(((ApplicationComponent)this.Model).Handle, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(17626), new EventHandler<NameChangedEventArgs>(this.OnModelNameChanged));
		}

		private void SetBoolProperty(bool newValue, ref bool field, string propertyName)
		{
			bool flag = newValue == field;
			if (!flag)
			{
				field = newValue;
				this.OnPropertyChanged(propertyName);
			}
		}

		public IEnumerable GetErrors(string propertyName)
		{
			// Only two property names get checks. Any other name returns an empty array.
			bool flag = propertyName == dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(7550);
			if (flag)
			{
				bool flag2 = this.DataType == null || this.DataType == typeof(UnsupportedType);
				if (flag2)
				{
					return new string[]
					{
						Resources.TheGivenTypeIsNotAValidType
					};
				}
			}
			bool flag3 = propertyName == dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2646);
			if (flag3)
			{
				string text = string.Empty;
				// The validation message comes back through the ref argument, and the boolean
				// result is ignored. An empty message means the name passed.
				ObjectRegister.IsFullyQualifiedNameValid(this.Name, ref text);
				List<string> list = new List<string>();
				list.Add(text);
				bool flag4 = this.UniqueNameValidator != null && !this.UniqueNameValidator(this);
				if (flag4)
				{
					list.Add(Resources.TheGivenNameAlreadyExistsAsATag);
				}
				// Blank messages are filtered out, so a valid, unique name gives an empty
				// sequence.
				return (from p in list
						where !string.IsNullOrWhiteSpace(p)
						select p);
			}
			return new object[0];
		}

		public bool IsValid
		{
			get
			{
				// Union merges the type errors and name errors and drops duplicates. Any remaining
				// entry makes the tag invalid.
				return !this.GetErrors(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(7550)).Cast<object>().Union(from object error in this.GetErrors(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2646))
																																select error).Any<object>();
			}
		}

		protected override void OnModelChanged()
		{
			// If the base model is not a MemoryTag, the as cast gives null and this view model
			// drops its model.
			this.Model = (base.InternalModel as MemoryTag);
		}

		private void OnModelNameChanged(object sender, NameChangedEventArgs e)
		{
			// After RemoveReferenceToModel, the name event can still arrive, so it is ignored
			// then.
			if (this.Model == null)
			{
				return;
			}
			this.Name = this.Model.Name;
		}

		private void SetStringProperty(string newValue, ref string field, string propertyName)
		{
			bool flag = newValue == null;
			if (flag)
			{
				bool flag2 = field != null;
				if (flag2)
				{
					field = null;
					this.OnPropertyChanged(propertyName);
				}
			}
			else
			{
				bool flag3 = field == null;
				if (flag3)
				{
					field = newValue;
					this.OnPropertyChanged(propertyName);
				}
				else
				{
					// String.Equals is ordinal and case-sensitive, so a change in case alone still
					// raises a notification.
					bool flag4 = !newValue.Equals(field);
					if (flag4)
					{
						field = newValue;
						this.OnPropertyChanged(propertyName);
					}
				}
			}
		}

		private void SetObjectProperty(object newValue, ref object field, string propertyName)
		{
			bool flag = newValue == null;
			if (flag)
			{
				bool flag2 = field != null;
				if (flag2)
				{
					field = null;
					this.OnPropertyChanged(propertyName);
				}
			}
			else
			{
				bool flag3 = field == null;
				if (flag3)
				{
					field = newValue;
					this.OnPropertyChanged(propertyName);
				}
				else
				{
					// The virtual Equals decides equality, so a boxed int 0 and a boxed double 0
					// count as different and raise a notification.
					bool flag4 = !newValue.Equals(field);
					if (flag4)
					{
						field = newValue;
						this.OnPropertyChanged(propertyName);
					}
				}
			}
		}
	}
}
