/*
 * Holds one recipe value row (an address, a data type name and a value) and keeps it in step with
 * the application component that the register resolves from that address. The constructors set the
 * address and value, then read the type and any missing value from the component and choose an
 * edit mode. IEditableObject edits work in order: BeginEdit stores a coerced copy for rollback,
 * CancelEdit restores it without re-reading the system, and EndEdit turns tracked changes into the
 * dirty flag and stops tracking until ClearDirtyFlag. Commands pull or push the value between the
 * row and its component, or write it into every other configuration of the recipe group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Cognex.Designer.Controls.Validation;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.IDE.Internal.Services;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.Internal.Data;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel
{
    using Resources = Cognex.Designer.Recipes.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	// View model for one row of a recipe value table. Each row is one recipe value of the parent configuration.
	public class RecipeValueRowViewModel : ValidatedRow, ICloneable, IEditableObject
	{
		private static readonly ILogger log = LogManager.GetLogger(typeof(RecipeValueRowViewModel));

		/// <summary>
		/// Comes from the locator or falls back to a LocalTagValueProvider. Tag reads prefer its
		/// value, and tag pushes write only to it.
		/// </summary>
		private readonly ITagValueProvider _LocalTagValueProvider;

		private readonly ISystemNavigationService _SystemNavigationService;

		/// <summary>
		/// Resolves addresses to components. Every existence check and lookup in the row goes
		/// through it.
		/// </summary>
		private readonly IRegister _Register;

		private string _address;

		/// <summary>
		/// True only inside CancelEdit, so the Address setter skips Create_reference, which would
		/// overwrite the restored value with the component's current one.
		/// </summary>
		private bool _isCancelingEdit;

		/// <summary>
		/// Starts true. EndEdit turns it off after recording a change so later setter calls leave
		/// _hasChanges alone; ClearDirtyFlag turns it back on.
		/// </summary>
		private bool _isTrackingChanges = true;

		/// <summary>
		/// The current subscription. NoteReference owns its event handlers and disposes it when it
		/// is replaced.
		/// </summary>
		private Reference<IApplicationComponent> _reference;

		/// <summary>
		/// Rollback snapshot taken by BeginEdit; it is null outside an edit, and CancelEdit does
		/// nothing then.
		/// </summary>
		private RecipeValueRowViewModel _sourceClone;

		private string _systemDataTypeId;

		/// <summary>
		/// Set by the Address, DataTypeId and Value setters while tracking; EndEdit converts it
		/// into IsDirty.
		/// </summary>
		private bool _hasChanges;

		private object _systemValue;

		private bool _isBusy;

		private RecipeEditType _editType;

		private readonly ICommand _copyValueToAllConfigurationsCommand;
		private readonly ICommand _pullValueCommand;
		private readonly ICommand _pushValueCommand;

		/// <summary>
		/// Set at construction for values not from the data service, by EndEdit after tracked
		/// changes and by PullValueFromSystem; cleared by ClearDirtyFlag.
		/// </summary>
		private bool _isDirty;
		private bool _isEditing;

		private RecipeValueTableViewModel _parent;

		public RecipeValueRowViewModel()
		{
			// The copy command is enabled only while can_CopyValue holds, and it runs with a token
			// that never cancels.
			_copyValueToAllConfigurationsCommand = new RelayCommand(o => CopyValueToAllConfigurations(CancellationToken.None), _ => this.can_CopyValue);
			_LocalTagValueProvider = Locator.Current.GetInstanceOrDefault<ITagValueProvider>(null) ?? new LocalTagValueProvider();
			_Register = Locator.Current.GetInstance<IRegister>(null);
			_SystemNavigationService = Locator.Current.GetInstance<ISystemNavigationService>(null);
			_pullValueCommand = new RelayCommand(o => this.PullValueFromSystem(), _ => this.CanPullValueFromSystem());
			_pushValueCommand = new RelayCommand(o => this.PushValueToSystem(), _ => this.CanPushValueToSystem());
		}

		// The row of a value model (the other copy's constructor, on this copy's names): values that did not come
		// from the data service start dirty.
		public RecipeValueRowViewModel(RecipeValueModel model): this()
		{
			// Address and value are stored first because the calls below read them. Since tracking
			// starts on, the DataTypeId and Value setters reached from those calls can already set
			// _hasChanges.
			_address = model.Ingredient.Address;
			_systemValue = model.Value;
			IsDirty = model.IsNotFromDataService;
			UpdateDataTypeFromSystem();
			// Reads from the component only when the model brought no value.
			LoadValueIfMissing();
			UpdateEditType();
		}

		public RecipeValueRowViewModel(string address): this()
		{
			// With no value given, LoadValueIfMissing always tries to read one from the component
			// at this address.
			_address = address;
			UpdateDataTypeFromSystem();
			LoadValueIfMissing();
			UpdateEditType();
		}

		public string Address
		{
			get
			{
				return _address;
			}
			set
			{
				if (EqualityComparer<string>.Default.Equals(_address, value))
				{
					return;
				}
				_address = value;
				OnPropertyChanged("Address");
				// During a cancel the reference is not rebuilt, so the value restored from the
				// snapshot survives.
				if (!_isCancelingEdit)
				{
					Create_reference();
				}
				if (_isTrackingChanges)
				{
					_hasChanges = true;
				}
				// Recomputed on every change, because the edit mode depends on the kind of
				// component at the new address.
				UpdateEditType();
			}
		}

		public ICommand CopyValueToAllConfigurationsCommand
		{
			get
			{
				return _copyValueToAllConfigurationsCommand;
			}
		}

		public ICommand PullValueCommand
		{
			get
			{
				return _pullValueCommand;
			}
		}

		public ICommand PushValueCommand
		{
			get
			{
				return _pushValueCommand;
			}
		}

		public string DataTypeId
		{
			get
			{
				return _systemDataTypeId;
			}
			set
			{
				if (string.Equals(_systemDataTypeId, value))
				{
					return;
				}
				_systemDataTypeId = value;
				OnPropertyChanged("DataTypeId");
				if (_isTrackingChanges)
				{
					_hasChanges = true;
				}
				UpdateEditType();
			}
		}

		public bool SupportsBatchUpdate
		{
			get
			{
				// Tags and unregistered addresses give false; recipe content must report batch
				// support and its address must exist.
				IRecipeContent recipeContent = _Register.GetComponent(Address) as IRecipeContent;
				if (recipeContent != null && recipeContent.SupportsBatchUpdate)
				{
					return CanPullValueFromSystem();
				}
				return false;
			}
		}

		public RecipeEditType EditType
		{
			get
			{
				return _editType;
			}
			set
			{
				if (_editType != value)
				{
					_editType = value;
					OnPropertyChanged("EditType");
				}
			}
		}

		public bool IsBusy
		{
			get
			{
				return _isBusy;
			}
			set
			{
				// Raises the notification and logs even when the value is unchanged.
				_isBusy = value;
				OnPropertyChanged("IsBusy");
				log.Trace("IsBusy for recipe value " + Address + " set to " + IsBusy.ToString());
			}
		}

		public bool IsDirty
		{
			get
			{
				return _isDirty;
			}
			internal set
			{
				// Internal setter with no change notification.
				_isDirty = value;
			}
		}

		public bool IsEditing
		{
			get
			{
				return _isEditing;
			}
			private set
			{
				_isEditing = value;
			}
		}

		public RecipeValueTableViewModel Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}

		public object Value
		{
			get
			{
				return _systemValue;
			}
			set
			{
				// Uses object.Equals, so an equal boxed number counts as unchanged and raises
				// nothing.
				if (object.Equals(_systemValue, value))
				{
					return;
				}
				_systemValue = value;
				OnPropertyChanged("Value");
				if (_isTrackingChanges)
				{
					_hasChanges = true;
				}
			}
		}

		// Recipe group name and configuration name of the parent configuration.
		private string ConfigurationName
		{
			get
			{
				// For group "G" and configuration "C" this gives "G.C"; with no Parent, both parts
				// are null and the result is just ".".
				return Parent?.Parent?.Parent?.Name + "." + Parent?.Parent?.Name;
			}
		}

		private void Create_reference()
		{
			// Replaces the old subscription with one built for the current address, then re-reads
			// type and value so the row reflects the component now addressed.
			NoteReference(new Reference<IApplicationComponent>((IRegister)null)
			{
				Address = Address
			});
			UpdateDataTypeFromSystem();
			Store_systemValueFromSystem();
		}

		private void LoadValueIfMissing()
		{
			if (Value == null)
			{
				Store_systemValueFromSystem();
			}
		}

		private void NoteReference(Reference<IApplicationComponent> reference)
		{
			// Handlers are detached before disposal so the old component no longer calls back into
			// this row. Passing null, as Cleanup does, only detaches.
			if (_reference != null)
			{
				INotifyPropertyChanged inotifyPropertyChanged = _reference.Source as INotifyPropertyChanged;
				if (inotifyPropertyChanged != null)
				{
					inotifyPropertyChanged.PropertyChanged -= OnReferencedComponentPropertyChanged;
				}
				_reference.Connected -= OnComponentConnectivityChanged;
				_reference.Disconnected -= OnComponentConnectivityChanged;
				_reference.NameChanged -= OnReferencedComponentNameChanged;
				_reference.Dispose();
				_reference = null;
			}
			if (reference!= null)
			{
				_reference = reference;
				_reference.Connected += OnComponentConnectivityChanged;
				_reference.Disconnected += OnComponentConnectivityChanged;
				_reference.NameChanged += OnReferencedComponentNameChanged;
				INotifyPropertyChanged notifyPropertyChanged = _reference.Source as INotifyPropertyChanged;
				if (notifyPropertyChanged != null)
				{
					notifyPropertyChanged.PropertyChanged += OnReferencedComponentPropertyChanged;
				}
			}
		}

		private void OnComponentConnectivityChanged(object sender, EventArgs e)
		{
			Reference<IApplicationComponent> reference = (sender as Reference<IApplicationComponent>);
			if (reference != null)
			{
				// The type is refreshed only on connect, but the Address notification is raised on
				// both connect and disconnect so bound views re-read it.
				if (reference.IsConnected)
				{
					UpdateDataTypeFromSystem();
				}
			}
			NotifyAddressChanged();
		}

		private void OnReferencedComponentNameChanged(object sender, NameChangedEventArgs e)
		{
			// Writes the field directly, so a rename neither rebuilds the reference, marks the row
			// changed nor recomputes the edit type.
			this._address = e.CurrentName;
			this.OnPropertyChanged("Address");
		}

		/// <summary>
		/// Event handler for tag or recipe content property changes
		/// </summary>
		private void OnReferencedComponentPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "DataType")
			{
				UpdateDataTypeFromSystem();
				return;
			}
			// These raise only an Address notification; the row's stored Value is not re-read from
			// the component.
			if (e.PropertyName == "Value" || e.PropertyName == "IsActive")
			{
				NotifyAddressChanged();
			}
		}

		private void NotifyAddressChanged()
		{
			this.OnPropertyChanged(() => Address);
		}

		private void CopyValueToAllConfigurations(CancellationToken cancellationToken)
		{
			// Pending edits of the parent configuration are applied first. If it is still dirty
			// afterwards, nothing is copied.
			this.Parent.Parent.Apply(null);
			if (this.Parent.Parent.IsDirty)
			{
				return;
			}
			RecipeConfigurationViewModel parentConfiguration = this.Parent.Parent;
			RecipeGroup recipeGroup = (RecipeGroup)parentConfiguration.Parent.Model;
			// The current configuration is excluded by name, so only the others receive the value.
			IEnumerable<string> names = from r in recipeGroup.ConfigurationCollection
			where r.Name != parentConfiguration.Model.Name
			select r.Name;
			// Single throws unless exactly one ingredient of the group has this address.
			Guid ingredientId = recipeGroup.Ingredients.Single((RecipeIngredient i) => i.Address == this.Address).Id;
			foreach (var name in names)
			{
				// Cancellation is checked before reading and again before saving. A cancelled
				// configuration is left unsaved, and configurations saved earlier stay saved.
				if (cancellationToken.IsCancellationRequested)
				{
					break;
				}
				Recipes.Internal.Data.RecipeConfiguration recipeConfiguration = recipeGroup.ReadConfiguration(name);
				List<RecipeValue> list = recipeConfiguration.Values.ToList<RecipeValue>();
				// A configuration with no value for this ingredient gets a new one carrying the
				// row's type id.
				RecipeValue recipeValue = list.SingleOrDefault((RecipeValue rv) => rv.IngredientId == ingredientId);
				if (recipeValue == null)
				{
					recipeValue = new RecipeValue
					{
						IngredientId = ingredientId,
						TypeId = this.DataTypeId
					};
					list.Add(recipeValue);
				}
				// The row's Value object itself is assigned to each configuration, not a copy of
				// it.
				recipeValue.Value = Value;
				if (cancellationToken.IsCancellationRequested)
				{
					break;
				}
				recipeGroup.SaveRecipeValues(name, list.ToArray());
			}
		}

		/// <summary>
		/// Makes an independent copy of the value as the given type.
		/// </summary>
		private static object CloneValue(object value, Type type)
		{
			object result;
			try
			{
				ILargeObjectConverter converter = LargeObjectConverters.DefaultConverter;
				// Values the large object converter handles are round-tripped through a memory
				// stream; everything else goes through the serializer's deep clone.
				if (value != null && converter.CanConvert(value.GetType()))
				{
					using (MemoryStream stream = new MemoryStream())
					{
						converter.ToStream(value, stream);
						// The stream must be rewound before reading back, or the converter would
						// start at the end.
						stream.Position = 0L;
						result = converter.ToObject(type, stream);
					}
				}
				else
				{
					result = ObjectSerialization.DefaultSerializer.DeepClone(value, type);
				}
			}
			catch (Exception e)
			{
				// Any failure is logged and yields null instead of an exception.
				log.WarnException("Could not clone value " + value.GetType()?.ToString() + " to " + type?.ToString(), e);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Converts the value to the given type, or returns the type's default value.
		/// </summary>
		private static object CoerceValueWhenEditing(object value, Type type)
		{
			// A null value becomes the type's default: for Int32 that is 0, and for a reference
			// type it is null.
			if (value == null)
			{
				if (type.IsValueType)
				{
					return Activator.CreateInstance(type);
				}
				return null;
			}

			object innerwork;
			try
			{
				innerwork = ConvertEx.ChangeType(value, type, null, false);
			}
			catch (Exception e)
			{
				log.WarnException("Could not convert value " + value.GetType()?.ToString() + " to " + type?.ToString(), e);
				// A failed conversion falls back to the same default as a null value.
				if (type.IsValueType)
				{
					innerwork = Activator.CreateInstance(type);
				}
				else
					innerwork = null;
			}

			return innerwork;
		}

		private void Store_systemValueFromSystem()
		{
			// An unregistered address leaves Value untouched.
			if (this._Register.Exists(this.Address))
			{
				this.ReadValueFromComponent(this._Register.GetComponent(this.Address));
			}
		}

		private void ReadValueFromComponent(IApplicationComponent component)
		{
			ITag tag = component as ITag;
			IRecipeContent recipeContent = component as IRecipeContent;
			if (tag != null)
			{
				// The local provider's value by handle name wins; the tag's own value is used only
				// when the provider returns null.
				this.Value = this._LocalTagValueProvider.GetTagValue(component.Handle.Name) ?? tag.GetValue();
				return;
			}
			if (recipeContent != null)
			{
				this.Value = recipeContent.GetValue();
				return;
			}
			// Unsupported component kinds are logged only outside an edit.
			if (!this.IsEditing)
			{
				log.Error("Could not read value of " + this.Address + " because the application component type is not supported.");
			}
		}

		private bool StoreValueInSystem(IApplicationComponent obj)
		{
			ITag tag = obj as ITag;
			if (tag != null)
			{
				// Tag writes go only to the local provider and always report success; recipe
				// content returns the result of its own SetValue.
				string tag1 = obj.Handle.Name;

				this._LocalTagValueProvider.SetTagValue(tag1, this.Value);
				return true;
			}
			IRecipeContent recipeContent = obj as IRecipeContent;
			if (recipeContent != null)
			{
				return recipeContent.SetValue(this.Value);
			}
			log.Error("Could not write value from " + this.ConfigurationName + " to " + this.Address + " because the application component type is not supported.");

			return false;
		}

		private void UpdateDataTypeFromSystem()
		{
			// A missing address or another component kind leaves DataTypeId unchanged.
			if (!this._Register.Exists(this.Address))
			{
				return;
			}
			IApplicationComponent target = this._Register.GetComponent(this.Address);
			ITag tag = target as ITag;
			IRecipeContent recipeContent = target as IRecipeContent;
			if (tag != null)
			{
				this.DataTypeId = SystemTypeResolver.TypeToName(tag.DataType);
				return;
			}
			if (recipeContent != null)
			{
				this.DataTypeId = SystemTypeResolver.TypeToName(recipeContent.DataType);
				return;
			}
		}

		private void UpdateEditType()
		{
			// Priority: a tag gives InPlaceEdit and recipe content gives ImportExport. Any other
			// component is Navigable only if the navigation service can reach it and its type name
			// resolves; otherwise the mode is None.
			RecipeEditType editType = RecipeEditType.None;
			if (this._Register.Exists(this._address))
			{
				IApplicationComponent applicationComponent = this._Register.GetComponent(this._address);
				if (applicationComponent != null)
				{
					bool flag = applicationComponent is ITag;
					bool flag2 = applicationComponent is IRecipeContent;
					if (flag)
					{
						editType = RecipeEditType.InPlaceEdit;
					}
					else if (flag2)
					{
						editType = RecipeEditType.ImportExport;
					}
					else if (this._SystemNavigationService.CanNavigateTo(this._address, "")
						&& this._systemDataTypeId != null
						&& SystemTypeResolver.TypeFromName(this._systemDataTypeId) != null)
					{
						editType = RecipeEditType.Navigable;
					}
				}
			}
			this.EditType = editType;
		}

		#region Implementation of IEditableObject

		/// <summary>
		/// Begins an edit on an object. 
		/// </summary>
		public void BeginEdit()
		{
			IsEditing = true;
			// The snapshot is a new row with its fields set directly, so no setter raises events
			// or change flags on it.
			_sourceClone = new RecipeValueRowViewModel
			{
				_address = this._address,
				_systemDataTypeId = this._systemDataTypeId
			};
			if (_systemValue == null)
			{
				_sourceClone._systemValue = null;
			}
			else
			{
				Type type = string.IsNullOrEmpty(_systemDataTypeId) ? null : SystemTypeResolver.TypeFromName(_systemDataTypeId);
				// With an unknown type or an incompatible value, the snapshot holds null, and
				// CancelEdit then keeps the current value.
				if (ReferenceEquals(type, null) || !TypeHelper.IsTypeCompatible(this._systemValue.GetType(), type, false))
				{
					log.Warn("Rollback data will not be clean because the value does not match its data type.");
					_sourceClone._systemValue = null;
				}
				else
				{
					// Coerced and then cloned so that later changes inside the edited value object
					// cannot alter the rollback copy.
					object value = CoerceValueWhenEditing(_systemValue, type);
					_sourceClone._systemValue = CloneValue(value, type);
				}
			}
		}

		/// <summary>
		/// Discards changes since the last <see cref="M:System.ComponentModel.IEditableObject.BeginEdit"/> call.
		/// </summary>
		public void CancelEdit()
		{
			if (_sourceClone == null)
			{
				return;
			}
			// Must be set before the Address setter runs so that it skips rebuilding the
			// reference.
			_isCancelingEdit = true;
			Address = _sourceClone._address;
			DataTypeId = _sourceClone._systemDataTypeId;
			// A null snapshot value leaves the current Value as it is.
			if (_sourceClone._systemValue != null)
			{
				Value = _sourceClone._systemValue;
			}
			// After EndEdit has turned tracking off, _hasChanges is left as it was.
			if (_isTrackingChanges)
			{
				_hasChanges = false;
			}
			_isCancelingEdit = false;
			_sourceClone = null;
			IsEditing = false;
		}

		public void Cleanup()
		{
			_sourceClone = null;
			// Goes through the setter, so it raises a Value notification and may set _hasChanges
			// while tracking.
			Value = null;
			NoteReference(null);
		}

		public void ClearDirtyFlag()
		{
			IsDirty = false;
			// Tracking resumes, so the next EndEdit with changes can mark the row dirty again.
			_isTrackingChanges = true;
			_hasChanges = false;
		}

		public object Clone()
		{
			var result = new RecipeValueRowViewModel
			{
				_address = _address,
				_systemDataTypeId = _systemDataTypeId
			};
			// Value is shared by reference, unlike the BeginEdit snapshot; no reference, dirty
			// state or edit state is carried over.
			result._systemValue = _systemValue;
			return result;
		}

		/// <summary>
		/// Pushes changes since the last <see cref="M:System.ComponentModel.IEditableObject.BeginEdit"/> call.
		/// </summary>
		public void EndEdit()
		{
			// Dropping the snapshot makes a later CancelEdit a no-op.
			this._sourceClone = null;
			if (this._isTrackingChanges && this._hasChanges)
			{
				// Once a change is recorded, tracking stops, and further edits leave the flags
				// alone until ClearDirtyFlag.
				this._isTrackingChanges = false;
				this.IsDirty = true;
			}
			this.IsEditing = false;
		}

		#endregion

		public bool PullValueFromSystem()
		{
			if (!this.CanPullValueFromSystem())
			{
				return false;
			}
			this.ReadValueFromComponent(this._Register.GetComponent(this.Address));
			// Marked dirty after the read even if the value came back equal or the component kind
			// was unsupported.
			this.IsDirty = true;
			log.Info("Pulled value of " + this.Address + " to " + this.ConfigurationName + ".");
			return true;
		}

		public bool CanPullValueFromSystem()
		{
			return this._Register.Exists(Address);
		}

		public bool PushValueToSystem()
		{
			if (!this.CanPushValueToSystem())
			{
				return false;
			}
			bool stored = this.StoreValueInSystem(this._Register.GetComponent(this.Address));
			if (stored)
			{
				log.Info("Pushed value from " + this.ConfigurationName + " to " + this.Address + ".");
			}
			else
			{
				log.Error("Could not push value from " + this.ConfigurationName + " to " + this.Address + ".");
			}
			return stored;
		}

		public bool CanPushValueToSystem()
		{
			if (!this._Register.Exists(this.Address))
			{
				return false;
			}
			// A null value is never pushed.
			return this.Value != null;
		}

		/// <summary>
		/// Validates the ingredient address and checks the value against the data type.
		/// </summary>
		protected override IEnumerable<TableError> GetRowLevelErrors()
		{
			string addressError = null;
			// The address check always runs; the type checks need a data type name.
			if (!RecipeValueModel.ValidateIngredientAddress(this.Address, ref addressError))
			{
				yield return new TableError(addressError, new string[] { "Address" });
			}
			if (this._systemDataTypeId == null)
			{
				yield break;
			}
			Type type = SystemTypeResolver.TypeFromName(this._systemDataTypeId);
			if (this._systemValue == null)
			{
				// Null is an error only for value types such as Int32, where no valid null exists.
				if (type != null && type.IsValueType)
				{
					yield return new TableError(Resources.AValueMustBeSet, new string[] { "Value" });
				}
				yield break;
			}
			Type valueType = this._systemValue.GetType();
			string valueTypeName = SystemTypeResolver.TypeToName(valueType);
			// Flags values whose runtime type does not fit the configured type, for example a
			// string stored under an integer type name.
			if (!TypeHelper.IsTypeCompatible(valueType, type, false))
			{
				string message = string.Format(Resources.MismatchBetweenConfigurationsType0AndThe, valueTypeName, this._systemDataTypeId);
				yield return new TableError(message, new string[] { "Value" });
			}
		}

		private bool can_CopyValue
		{
			get
			{
				// Copying needs both the parent table and this row to be valid.
				return Parent != null && Parent.IsValid && base.IsValid;
			}
		}
	}
}
