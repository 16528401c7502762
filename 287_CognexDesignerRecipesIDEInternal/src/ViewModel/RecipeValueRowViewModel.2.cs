/*
 * A row view model for one recipe ingredient, holding an address, a data type name and a value,
 * and keeping them in step with the component registered at that address (a tag or a recipe
 * content object). The constructors resolve the data type, fill the value from the system if none
 * was given, and then choose how the row can be edited. Changing Address swaps the component
 * reference whose connect, disconnect, rename and property events feed back into the row. Edits
 * follow the IEditableObject cycle: BeginEdit snapshots the state, CancelEdit restores it through
 * the setters, and EndEdit turns changes recorded since ClearDirtyFlag into IsDirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Input;
using Cognex.Designer.Controls.FieldEditor;
using Cognex.Designer.Controls.FieldEditor.Internal.UI;
using Cognex.Designer.Controls.Validation;
using Cognex.Designer.Controls.Validation.UI;
using Cognex.Designer.Core;
using Cognex.Designer.Core.EventAggregation;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Platform;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Events;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.Internal.Converter;
using Cognex.Designer.Recipes.Internal.Data;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel
{
	public partial class RecipeValueRowViewModel : ValidatedRow, ICloneable, IEditableObject
	{
		private static readonly ILogger _logger = LogManager.GetLogger(typeof(RecipeValueRowViewModel));

		private readonly IRecipeConverterProvider _converterProvider;
		private readonly IRegister _register;
		private readonly ISystemNavigationService _systemNavigationService;
		private readonly ITagValueProvider _tagValueProvider;
		private string _address;
		/// <summary>
		/// True only while CancelEdit restores the snapshot, so the Address setter does not
		/// re-register the component or reload the value.
		/// </summary>
		private bool _applyingOriginalValue;
		/// <summary>
		/// Turned on by ClearDirtyFlag and off again by the first EndEdit that finds changes; while
		/// on, the Address, DataTypeId and Value setters set _dirtyFlag.
		/// </summary>
		private bool _trackChanges;
		/// <summary>
		/// The component reference whose events this row currently handles;
		/// AttachRegistrationChanges is the only place that replaces or disposes it.
		/// </summary>
		private Reference<IApplicationComponent> _component;
		/// <summary>
		/// Snapshot taken by BeginEdit and read by CancelEdit; null when no edit is open.
		/// </summary>
		private RecipeValueRowViewModel _editCopy;
		private string _dataTypeId;
		private RecipeEditType _editType;
		private bool _dirtyFlag;
		private bool _isBusy;
		private object _value;
		private readonly ICommand _copyValueToAllConfigurationsCommand;
		private readonly ICommand _pullValueCommand;
		private readonly ICommand _pushValueCommand;
		private bool _isDirty;
		private bool _isEditing;
		private RecipeValueTableViewModel _parent;

		/// <summary>
		/// The data type is resolved before the value is loaded because the Value setter converts
		/// using DataTypeId, and UpdateIngredientRowRow needs both for the Navigable case.
		/// </summary>
		public RecipeValueRowViewModel(string address):
		  this()
		{
			_address = address;
			UpdateDataType();
			UpdateValueIfUnset();
			UpdateIngredientRowRow();
		}

		public RecipeValueRowViewModel(RecipeValueModel model) : this()
		{
			_address = model.Ingredient.Address;
			_value = model.Value;
			// A value not coming from the data service starts the row as dirty.
			IsDirty = model.IsNotFromDataService;
			UpdateDataType();
			UpdateValueIfUnset();
			UpdateIngredientRowRow();
		}

		public string Address
		{
			get => _address;
			set
			{
				// Returning early on an equal address avoids re-registering, reloading the value
				// and marking the row dirty.
				if (EqualityComparer<string>.Default.Equals(_address, value))
				{
					return;
				}
				_address = value;
				OnPropertyChanged(nameof(Address));
				if (!_applyingOriginalValue)
				{
					ChangeRegisteredAddress();
				}
				if (_trackChanges)
				{
					_dirtyFlag = true;
				}
				UpdateIngredientRowRow();
			}
		}

		public ICommand CopyValueToAllConfigurationsCommand => _copyValueToAllConfigurationsCommand;

		public ICommand PullValueCommand => _pullValueCommand;

		public ICommand PushValueCommand => _pushValueCommand;

		public string DataTypeId
		{
			get => _dataTypeId;
			set
			{
				if (String.Equals(_dataTypeId, value))
				{
					return;
				}

				_dataTypeId = value;
				OnPropertyChanged("DataTypeId");

				if (_trackChanges)
				{
					_dirtyFlag = true;
				}

				UpdateIngredientRowRow();
			}
		}

		/// <summary>
		/// True only when the address exists and its component is recipe content that supports
		/// batch updates; tags always give false.
		/// </summary>
		public bool SupportsBatchUpdate
		{
			get
			{
				IRecipeContent recipeContent = _register.GetComponent(Address) as IRecipeContent;
				return recipeContent != null && recipeContent.SupportsBatchUpdate ? CanPullValueFromSystem() : false;
			}
		}

		public RecipeEditType EditType
		{
			get => _editType;
			set
			{
				if (_editType == value)
				{
					return;
				}

				_editType = value;
				OnPropertyChanged(nameof(EditType));
			}
		}

		/// <summary>
		/// Raises PropertyChanged and logs on every set, even when the value does not change.
		/// </summary>
		public bool IsBusy
		{
			get => _isBusy;
			set
			{
				_isBusy = value;
				OnPropertyChanged("IsBusy");
				_logger.Trace("Changing busy status for ingredient " + Address + " " + IsBusy);
			}
		}

		public bool IsDirty
		{
			get => _isDirty;
			// Setting IsDirty raises no PropertyChanged.
			internal set => _isDirty = value;
		}

		public bool IsEditing
		{
			get => _isEditing;
			private set => _isEditing = value;
		}

		public RecipeValueTableViewModel Parent
		{
			get => _parent;
			set => _parent = value;
		}

		/// <summary>
		/// The equality check compares the stored value with the raw incoming value, but what is
		/// stored is the converter's result for the current DataTypeId, so a raw value that differs
		/// only before conversion still triggers conversion and a change notification.
		/// </summary>
		public object Value
		{
			get => _value;
			set
			{
				if(Object.Equals(_value, value))
				{
					return;
				}
				_value = _converterProvider.GetConverter().ConvertValueFromDeviceValue(DataTypeId, value);
				OnPropertyChanged("Value");
				if (_trackChanges)
				{
					_dirtyFlag = true;
				}
			}
		}

		/// <summary>
		/// Builds "recipe name:configuration name" from the two parent levels above the table; with
		/// no parent table both names are null and the result is just ":".
		/// </summary>
		string Path
		{
			get
			{
				var selectedConfiguration = Parent?.Parent;
				var selectedRecipe = selectedConfiguration?.Parent;
				var selectedRecipeName = selectedRecipe?.Name;

				return String.Concat(selectedRecipeName, ":", Parent?.Parent?.Name);
			}
		}

		/// <summary>
		/// The snapshot keeps a value only when DataTypeId resolves to a type compatible with the
		/// current value; the value is then converted and deep-cloned so later changes to a mutable
		/// value do not reach the snapshot. In every other case the snapshot value is null, and
		/// CancelEdit then leaves Value untouched.
		/// </summary>
		public void BeginEdit()
		{
			IsEditing = true;
			_editCopy = new RecipeValueRowViewModel();

			_editCopy._address = _address;

			_editCopy._dataTypeId = _dataTypeId;

			if (_value == null)
			{
				_editCopy._value = null;
				return;
			}

			Type valueType = String.IsNullOrEmpty(_dataTypeId) ? null : SystemTypeResolver.TypeFromName(_dataTypeId);

			if (valueType == null || !TypeHelper.IsTypeCompatible(_value.GetType(), valueType))
			{
				_logger.Warn("Conversion mismatch");
				_editCopy._value = null;
				return;
			}

			object target = ConvertForEditCopy(_value, valueType);
			_editCopy._value = CloneValue(target, valueType);
		}

		/// <summary>
		/// A null input gives the type's default, for example 0 for an int and null for a string; a
		/// failed conversion is logged and gives the same default.
		/// </summary>
		object ConvertForEditCopy(object fromValue, Type toType)
		{
			if (fromValue == null)
			{
				return toType.IsValueType ? Activator.CreateInstance(toType) : null;
			}

			object result;
			try
			{
				result = ConvertEx.ChangeType(fromValue, toType, null, false);
			}
			catch (Exception ex)
			{
				_logger.WarnException("Unable to convert value from type: " + fromValue.GetType()?.ToString() + " to " + toType?.ToString(), ex);
				// if the conversion fails, use the default value of the type
				result = toType.IsValueType ? Activator.CreateInstance(toType) : (object)null;
			}

			return result;
		}

		/// <summary>
		/// Values the large-object converter handles are round-tripped through a memory stream, and
		/// the position reset lets ToObject read from the start; all other values go through the
		/// default serializer's deep clone.
		/// </summary>
		static object CloneValue(object value, Type type)
		{
			if (value != null && LargeObjectConverters.DefaultConverter.CanConvert(value.GetType()))
			{
				using (var stream = new MemoryStream())
				{
					LargeObjectConverters.DefaultConverter.ToStream(value, stream);
					stream.Position = 0;
					return LargeObjectConverters.DefaultConverter.ToObject(type, stream);
				}
			}

			return ObjectSerialization.DefaultSerializer.DeepClone(value, type);
		}

		/// <summary>
		/// Restoring through the public setters still raises change notifications and recomputes
		/// EditType, but _applyingOriginalValue keeps the Address setter from re-registering and
		/// reloading the value.
		/// </summary>
		public void CancelEdit()
		{
			if (_editCopy == null)
			{
				return;
			}

			_applyingOriginalValue = true;
			Address = _editCopy._address;
			DataTypeId = _editCopy._dataTypeId;
			if (_editCopy._value != null)
			{
				Value = _editCopy._value;
			}
			if (_trackChanges)
			{
				_dirtyFlag = false;
			}
			_applyingOriginalValue = false;
			_editCopy = null;
			IsEditing = false;
		}

		/// <summary>
		/// Setting Value to null passes null through the converter; passing null to
		/// AttachRegistrationChanges only unsubscribes and disposes the current reference.
		/// </summary>
		public void Cleanup()
		{
			_editCopy = null;
			Value = null;
			AttachRegistrationChanges(null);
		}

		/// <summary>
		/// Resets dirty state and starts change tracking; EndEdit only reports changes made after
		/// this call.
		/// </summary>
		public void ClearDirtyFlag()
		{
			IsDirty = false;
			_trackChanges = true;
			_dirtyFlag = false;
		}

		/// <summary>
		/// The clone copies only the three fields and shares the same value object; it subscribes
		/// to no component events and tracks no changes.
		/// </summary>
		public object Clone() => new RecipeValueRowViewModel() { _address = _address, _dataTypeId = _dataTypeId, _value = _value };

		/// <summary>
		/// After changes are promoted to IsDirty, tracking stays off until ClearDirtyFlag is called
		/// again, so later edits do not mark the row.
		/// </summary>
		public void EndEdit()
		{
			_editCopy = null;

			if (_trackChanges && _dirtyFlag)
			{
				_trackChanges = false;
				IsDirty = true;
			}
			IsEditing = false;
		}

		/// <summary>
		/// IsDirty is set whenever the pull runs, even if the loaded value equals the current one.
		/// </summary>
		public bool PullValueFromSystem()
		{
			if (!CanPullValueFromSystem())
			{
				return false;
			}
			UpdateValueFromSystem(_register.GetComponent(Address));
			IsDirty = true;
			_logger.Info("Finished PullValueFromSystem ingredient " + Address + " to " + Path + ":");
			return true;
		}

		public bool CanPullValueFromSystem()
		{
			return _register.Exists(Address);
		}

		public bool PushValueToSystem()
		{
			if(!CanPushValueToSystem())
			{
				return false;
			}

			var result = UpdateSystemValue(_register.GetComponent(Address));
			if (result)
			{
				_logger.Info("Finished PushValueToSystem " + Path + " to " + Address + ":");
			}
			else
			{
				_logger.Error("Unable to push value from: " + Path + " to " + Address + ":");
			}

			return result;
		}

		public bool CanPushValueToSystem()
		{
			// Pushing needs both a registered address and a non-null value.
			return _register.Exists(Address) && Value != null;
		}

		/// <summary>
		/// Address errors are reported first; the type checks run only when DataTypeId is set. A
		/// null value is an error only for value types, so a null int gives "a value must be set"
		/// while a null string is accepted. A non-null value whose runtime type is incompatible
		/// with DataTypeId gives a mismatch error naming both types.
		/// </summary>
		protected override IEnumerable<TableError> GetRowLevelErrors()
		{
			string error = null;

			if (!RecipeValueModel.ValidateIngredientAddress(Address, ref error))
			{
				yield return new TableError(error, nameof(Address));
			}

			if (DataTypeId == null)
			{
				yield break;
			}

			// When DataTypeId names an unknown type, TypeFromName can return null; the
			// IsValueType check below then treats it as not a value type.
			Type selectedType = SystemTypeResolver.TypeFromName(DataTypeId);
			if (Value == null)
			{
				if (selectedType != null && selectedType.IsValueType)
				{
					yield return new TableError(Resources.AValueMustBeSet, nameof(Value));
				}
				yield break;
			}

			var objectType = Value.GetType();
			var typeDisplay = SystemTypeResolver.TypeToName(objectType);

			if (!TypeHelper.IsTypeCompatible(objectType, selectedType))
			{
				yield return new TableError(String.Format(Resources.MismatchBetweenConfigurationsType0AndThe, typeDisplay, DataTypeId), nameof(Value));
			}
		}

		/// <summary>
		/// The copy-to-all command needs a parent table that is valid and this row itself valid.
		/// </summary>
		bool IsParentValid()
		{
			if (Parent == null)
			{
				return false;
			}
			if (!Parent.IsValid)
			{
				return false;
			}
			if (IsValid)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Connected and Disconnected both route here; the data type is refreshed only when
		/// connected, while the Address notification is raised in both cases so bindings re-read
		/// the row.
		/// </summary>
		void OnApplicationComponentAddressChanged(object sender, EventArgs e)
		{
			var reference = sender as Reference<IApplicationComponent>;
			if(reference != null)
			{
				if (reference.IsConnected)
				{
					UpdateDataType();
				}
			}
			RaiseAddressChanged();
		}

		/// <summary>
		/// A rename writes the backing field directly, bypassing the setter so the reference is not
		/// replaced and the row is not marked dirty.
		/// </summary>
		void OnApplicationComponentNameChanged(object sender, NameChangedEventArgs e)
		{
			_address = (string)e.CurrentName;
			OnPropertyChanged("Address");
		}

		/// <summary>
		/// A DataType change refreshes DataTypeId; a Value change is surfaced as an Address
		/// notification instead of reloading Value.
		/// </summary>
		void OnApplicationComponentPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if((string)e.PropertyName == "DataType")
			{
				UpdateDataType();
				return;
			}
			if((string)e.PropertyName == "Value" || System.String.Equals((string)e.PropertyName, "Value"))
			{
				RaiseAddressChanged();
			}
		}

		void RaiseAddressChanged()
		{
			OnPropertyChanged(() => Address);
		}

		/// <summary>
		/// The command passes no cancellation token, so the copy always runs over every
		/// configuration.
		/// </summary>
		void OnUpdateAllConfigurationsHandler(object param)
		{
			UpdateValueForAllConfigurations(CancellationToken.None);
		}

		bool CanUpdateAllConfigurations(object param)
		{
			return IsParentValid();
		}

		void OnPullValue(object param)
		{
			PullValueFromSystem();
		}

		bool CanPullValue(object param)
		{
			return CanPullValueFromSystem();
		}

		void OnPushValue(object param)
		{
			PushValueToSystem();
		}

		bool CanPushValue(object param)
		{
			return CanPushValueToSystem();
		}

		/// <summary>
		/// The selected configuration is applied first and the copy stops if it is still dirty
		/// afterwards. Single requires exactly one ingredient with this address. For each other
		/// configuration its values are read, the entry for this ingredient id is updated or added
		/// with the row's DataTypeId, and the whole list is saved. Cancellation is checked before
		/// each read and before each save, so configurations already saved stay saved.
		/// </summary>
		void UpdateValueForAllConfigurations(CancellationToken token)
		{
			Parent.Parent.Apply(null);
			if (((ValidatableObject)Parent.Parent).IsDirty)
			{
				return;
			}

			var selectedConfiguration = Parent.Parent;
			var recipe = selectedConfiguration.Parent.Model;

			var configurationsOtherThanSelected = recipe.ConfigurationCollection.Where(r => r.Name != selectedConfiguration.Model.Name).Select(c => c.Name);

			var ingredient = recipe.Ingredients.Single(i => i.Address == this.Address);

			var id = ingredient.Id;
			foreach (var config in configurationsOtherThanSelected)
			{
				if (token.IsCancellationRequested)
				{
					return;
				}
				var values = recipe.ReadConfiguration(config).Values.ToList();
				var rv = values.SingleOrDefault(v => v.IngredientId == id);
				if (rv == null)
				{
					rv = new RecipeValue { IngredientId = id, TypeId = DataTypeId };
					values.Add(rv);
				}
				rv.Value = Value;

				if (token.IsCancellationRequested)
				{
					return;
				}
				recipe.SaveRecipeValues(config, values.ToArray());
			}
		}

		/// <summary>
		/// A tag's data type is checked before recipe content; any other component, or an
		/// unregistered address, leaves DataTypeId unchanged.
		/// </summary>
		void UpdateDataType()
		{
			if (!_register.Exists(Address))
			{
				return;
			}
			var component = _register.GetComponent(Address);
			var tag = component as ITag;
			var recipeContent = component as IRecipeContent;
			if(tag != null)
			{
				DataTypeId = SystemTypeResolver.TypeToName(tag.DataType);
			}
			else if(recipeContent != null)
			{
				DataTypeId = SystemTypeResolver.TypeToName(recipeContent.DataType);
			}
		}

		/// <summary>
		/// Tags edit in place, recipe content uses import/export, and any other component is
		/// Navigable only if the navigation service accepts the address and DataTypeId resolves to
		/// a type; an unregistered address gives None.
		/// </summary>
		void UpdateIngredientRowRow()
		{
			RecipeEditType editType = RecipeEditType.None;

			if (_register.Exists(_address))
			{
				var component = _register.GetComponent(_address);

				if (component is ITag)
				{
					editType = RecipeEditType.InPlaceEdit;
				}
				else if (component is IRecipeContent)
				{
					editType = RecipeEditType.ImportExport;
				}
				else if (component != null
					&& _systemNavigationService.CanNavigateTo(_address, "")
					&& _dataTypeId != null
					&& SystemTypeResolver.TypeFromName(_dataTypeId) != null)
				{
					editType = RecipeEditType.Navigable;
				}
			}

			EditType = editType;
		}

		/// <summary>
		/// The old reference is unsubscribed and disposed before the new one is attached. The
		/// source's PropertyChanged is hooked only if the source implements INotifyPropertyChanged
		/// when attached.
		/// </summary>
		void AttachRegistrationChanges(Reference<IApplicationComponent> component)
		{
			if(_component != null)
			{
				var lastObj = _component.Source as INotifyPropertyChanged;
				if(lastObj != null)
				{
					lastObj.PropertyChanged -= OnApplicationComponentPropertyChanged;
				}
				_component.Connected -= OnApplicationComponentAddressChanged;
				_component.Disconnected -= OnApplicationComponentAddressChanged;
				_component.NameChanged -= OnApplicationComponentNameChanged;
				_component.Dispose();
				_component = null;
			}
			if(component != null)
			{
				_component = component;
				_component.Connected += OnApplicationComponentAddressChanged;
				_component.Disconnected += OnApplicationComponentAddressChanged;
				_component.NameChanged += OnApplicationComponentNameChanged;
				var source = _component.Source as INotifyPropertyChanged;
				if (source != null)
				{
					source.PropertyChanged += OnApplicationComponentPropertyChanged;
				}
			}
		}

		/// <summary>
		/// After the new reference is attached, the data type and value are reloaded, so a
		/// registered component overwrites any value typed for the old address.
		/// </summary>
		void ChangeRegisteredAddress()
		{
			var component = new Reference<IApplicationComponent>((IRegister)null);
			component.Address = Address;
			AttachRegistrationChanges(component);
			UpdateDataType();
			UpdateValueFromSystem();
		}

		/// <summary>
		/// A value supplied by the model is kept; the system is read only when Value is null.
		/// </summary>
		void UpdateValueIfUnset()
		{
			if(Value != null)
			{
				return;
			}
			UpdateValueFromSystem();
		}

		void UpdateValueFromSystem()
		{
			if(!CanPullValueFromSystem())
			{
				return;
			}
			UpdateValueFromSystem(_register.GetComponent(Address));
		}

		/// <summary>
		/// For tags the tag value provider is tried first, falling back to the tag's own value when
		/// it returns null. An unknown component is logged as an error unless the row is being
		/// edited.
		/// </summary>
		void UpdateValueFromSystem(IApplicationComponent component)
		{
			var tag = component as ITag;
			var recipeWrapper = component as IRecipeContent;
			if (tag != null)
			{
				Value = _tagValueProvider.GetTagValue(component.Handle.Name) ?? tag.GetValue();
			}
			else if (recipeWrapper != null)
			{
				Value = recipeWrapper.GetValue();
			}
			else
			{
				if (IsEditing)
				{
					return;
				}
				_logger.Error("Unable to update the type of an unknown object with address: " + Address + ", __________________________________________");
			}

		}

		/// <summary>
		/// A tag push always reports success; recipe content returns its own SetValue result.
		/// </summary>
		bool UpdateSystemValue(IApplicationComponent component)
		{
			if (component is ITag)
			{
				_tagValueProvider.SetTagValue(component.Handle.Name, Value);

				return true;
			}

			var recipeWrapper = component as IRecipeContent;
			if(recipeWrapper != null)
			{
				return recipeWrapper.SetValue(Value);
			}
			_logger.Error("Unable to update the value of an unknown object from: " + Path + " to " + Address + ", __________________________________________");
			return false;
		}
	}
}
