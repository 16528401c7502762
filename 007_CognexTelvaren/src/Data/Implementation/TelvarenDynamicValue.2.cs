/*
 * Holds a typed value that can also be set as an untyped object: the object passes through a
 * converter and then an optional validator. ValueChanged is raised only when the new value differs
 * from the current one by Equals. Without a supplied converter, a shared one casts values already
 * of type T and otherwise calls TelvarenConvert.ChangeType with the invariant culture.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;
using Microsoft.Win32;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{
	[ComVisible(false)]
	public class TelvarenDynamicValue<T> : TelvarenDynamicValue, ITelvarenDynamicValue<T>
	{
		private T _value;
		private bool _isReadOnly;

		private Converter<object, T> _converter;
		private Predicate<T> _validator;

		/// <summary>
		/// One static instance exists for each closed type T.
		/// </summary>
		private static Converter<object, T> __universalConverter = new Converter<object, T>(
			delegate(object value)
			{
				// If it's the right type, just cast it.
				if (value is T)
				{
					// A null value is never "is T", so null goes to ChangeType.
					return (T)value;
				}

				// Otherwise, try to change the type
				else
				{
					Type toType = typeof(T);
					return (T)TelvarenConvert.ChangeType(value, toType, CultureInfo.InvariantCulture);
				}
			});

		public TelvarenDynamicValue(string browseName, T initialValue, Converter<object, T> converter, Predicate<T> validator)
			: base(browseName)
		{
			if (converter == null)
				converter = (Converter<object, T>)__universalConverter;
			_converter = converter;
			_validator = validator;
			// The initial value skips the validator and raises no event.
			SetValueWithoutEvent(initialValue);
		}

		public TelvarenDynamicValue(string browseName)
			: this(browseName, default(T), null, null) { }
		public TelvarenDynamicValue(string browseName, T initialValue)
			: this(browseName, initialValue, null, null) { }


		protected internal Converter<object, T> Converter
		{
			get { return _converter; }
			set { _converter = value; }
		}

		protected internal Predicate<T> Validator
		{
			get { return _validator; }
			set { _validator = value; }
		}

		public override Type PropertyType
		{
			get { return typeof(T); }
		}

		public override bool IsReadOnly
		{
			get
			{
				return _isReadOnly;
			}
		}

		protected override object InternalGetValue()
		{
			return Value;
		}

		protected override void InternalSetValue(object value)
		{
			// Untyped writes are converted and then pass through the Value setter, so writability
			// and validation still apply.
			Value = _converter(value);
		}

		public virtual T Value
		{
			get
			{
				return _value;
			}
			set
			{
				if (!IsWritable)
					throw new InvalidOperationException("Attempted to set a value that is read-only.");
				ChangeValue(value);
			}
		}

		/// <summary>
		/// Unlike the Value setter, this does not check IsWritable, so it can update a value that
		/// reports itself read-only.
		/// </summary>
		public virtual void ChangeValue(T value)
		{
			if (_validator != null && !_validator(value))
				throw new ArgumentException();
			// Example: null to null and "a" to an equal "a" raise nothing, while null to "a"
			// stores the value and raises ValueChanged.
			if (_value != null && !_value.Equals(value) || _value == null && value != null)
			{
				SetValueWithoutEvent(value);
				OnValueChanged();
			}
		}

		public void ChangeReadOnly(bool isReadOnly)
		{
			// Changing the flag raises no event.
			_isReadOnly = isReadOnly;
		}

		protected virtual void SetValueWithoutEvent(T newValue)
		{
			_value = newValue;
		}
	}
}
