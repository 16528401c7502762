/*
 * Wraps one notification argument for editing, built either from a NotificationArgumentSetup or
 * from a Pin. Both constructors write the backing fields directly, so no change notifications fire
 * during construction. After that, each property setter ignores an equal value and raises a change
 * notification otherwise. Setting DataType also resets Value to that type's default.
 */
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Helpers;
using Cognex.Designer.Sequences;
using System;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
	public class NotificationArgumentViewModel : ThreadAwareNotificationObject
	{
		#region private members

		private Type _dataType;
		private bool _locallyEditable;
		private string _name;
		private bool _showAsPin;
		private string _typeEditorID;
		private string _typeName;
		private Object _value;

		#endregion

		#region public properties

		public string TypeEditorID
		{
			get => _typeEditorID;
			set
			{
				if (_typeEditorID == value)
					return;
				_typeEditorID = value;
				OnPropertyChanged(() => TypeEditorID);
			}
		}

		public string Name
		{
			get => _name;
			set
			{
				if (_name == value)
					return;
				_name = value;
				OnPropertyChanged(() => Name);
			}
		}

		public string TypeName
		{
			get => _typeName;
			set
			{
				if (_typeName == value) return;
				_typeName = value;
				OnPropertyChanged(() => TypeName);
			}
		}

		public Type DataType
		{
			get => _dataType;
			set
			{
				if (_dataType == value) return;
				_dataType = value;
				// Value is reset before DataType is announced, so listeners see the Value change
				// first and any old value of the previous type is dropped.
				Value = DataType.GetDefault();
				OnPropertyChanged(() => DataType);
			}
		}

		public bool ShowAsPin
		{
			get => _showAsPin;
			set
			{
				if (_showAsPin == value)
					return;
				_showAsPin = value;
				OnPropertyChanged(() => ShowAsPin);
			}
		}

		public Object Value
		{
			get => _value;
			set
			{
				// Because Value is typed Object, this is reference equality: two boxed value types
				// with equal content compare unequal and still raise a notification.
				if (_value == value) return;
				_value = value;
				OnPropertyChanged(() => Value);
			}
		}

		public Boolean LocallyEditable
		{
			get => _locallyEditable;
			set
			{
				if (_locallyEditable == value)
					return;
				_locallyEditable = value;
				OnPropertyChanged(() => LocallyEditable);
			}
		}

		#endregion

		#region ctor
		public NotificationArgumentViewModel(NotificationArgumentSetup model)
		{
			_name = model.ArgumentName;
			_typeName = model.ArgumentType.ToString().StripNameSpaces();
			_dataType = model.ArgumentType;
			_showAsPin = model.ShowAsPin;
			_value = model.Value;
			// Only bool arguments get a dedicated editor ID; every other type gets an empty ID.
			_typeEditorID = model.ArgumentType == typeof(bool) ? TypeEditorConstants.BoolEditor : string.Empty;
			// byte[] is the only argument type marked as not locally editable.
			_locallyEditable = model.ArgumentType != typeof(byte[]);
		}

		public NotificationArgumentViewModel(Pin pin)
		{
			_name = pin.Name;
			_dataType = pin.Type;
			_showAsPin = true;
			// A pin carries no value, so Value starts at the type's default, and the argument is
			// always shown as a pin.
			_value = pin.Type.GetDefault();
			_typeName = pin.Type.ToString().StripNameSpaces();
			_typeEditorID = pin.Type == typeof(bool) ? TypeEditorConstants.BoolEditor : string.Empty;
			_locallyEditable = pin.Type != typeof(byte[]);
		}
		#endregion
	}
}
