using System;
using System.Globalization;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Data.Implementation
{
	/// <summary>
	/// Represents a data binding between two dynamic values.
	/// </summary>
	public class TelvarenBinding : ITelvarenBinding, IDisposable
	{
		private ITelvarenDynamicValue _target;
		private ITelvarenDynamicValue _source;
		private readonly TelvarenBindingMode _mode;
		private readonly bool _typeCoersionNeeded;
		private bool _settingValue;

		/// <summary>
		/// Initializes a new <see cref="TelvarenBinding"/> instance.
		/// </summary>
		public TelvarenBinding(ITelvarenDynamicValue target, ITelvarenDynamicValue source, TelvarenBindingMode mode)
		{
			_target = target;
			_source = source;
			_mode = mode;

			if (target != null && source != null)
			{
				// Decided once from the declared types. When the target type cannot take the
				// source type, every update goes through CoerceAndSetValue.
				_typeCoersionNeeded = !_target.PropertyType.IsAssignableFrom(_source.PropertyType);

				// The constructor pushes the initial value and subscribes, so the binding is live
				// once constructed. OneWay subscribes to the source as TwoWay does; it only omits
				// the reverse direction. OneTime pushes the initial value and subscribes to nothing.
				switch (mode)
				{
				case TelvarenBindingMode.OneTime:
					Source_ValueChanged(null, null);
					break;

				case TelvarenBindingMode.OneWay:
					Source_ValueChanged(null, null);
					this.SinkSourceChanged();
					break;

				case TelvarenBindingMode.TwoWay:
					Source_ValueChanged(null, null);
					this.SinkSourceChanged();
					SinkTargetChanged();
					break;

				// Copies target to source first, so the source starts with the target's current
				// value.
				case TelvarenBindingMode.OneWayToSource:
					Target_ValueChanged(null, null);
					SinkTargetChanged();
					break;

				// Any other mode, including Default, is rejected. Callers must resolve Default
				// beforehand, as SetBinding does.
				default:
					throw new ArgumentException("mode");
				}
			}
		}

		/// <summary>
		/// The source value in the binding.
		/// </summary>
		public ITelvarenDynamicValue Source
		{
			get { return _source; }
		}

		/// <summary>
		/// The target value in the binding.
		/// </summary>
		public ITelvarenDynamicValue Target
		{
			get { return _target; }
		}

		/// <summary>
		/// The binding mode of this data binding.
		/// </summary>
		public TelvarenBindingMode Mode
		{
			get { return _mode; }
		}
		
		private void SinkSourceChanged()
		{
			_source.ValueChanged += this.Source_ValueChanged;
		}

		
		private void SinkTargetChanged()
		{
			_target.ValueChanged += this.Target_ValueChanged;
		}

		/// <summary>
		/// The _settingValue flag stops the echo: setting the target raises its ValueChanged, and
		/// without the flag TwoWay would loop back into the source.
		/// </summary>
		private void Source_ValueChanged(object sender, EventArgs e)
		{
			if (!_settingValue && _target != null && _source != null)
			{
				_settingValue = true;
				try
				{
					if (!_typeCoersionNeeded)
					{
						if (_target.IsWritable)
						{
							_target.SetValue(_source.GetValue());
						}
					}
					else
					{
						this.CoerceAndSetValue(_target, _source);
					}
				}
				catch (Exception err)
				{
					TelvarenTrace.TraceError("Error updating bound property " + _target.BrowseName + " <- " + _source.BrowseName + ": " + err.Message);
				}
				_settingValue = false;
			}
		}

		private void Target_ValueChanged(object sender, EventArgs e)
		{
			if (!_settingValue && _target != null && _source != null)
			{
				_settingValue = true;
				try
				{
					if (!_typeCoersionNeeded && _source.PropertyType.IsAssignableFrom(_target.PropertyType))
					{
						if (_source.IsWritable)
						{
							_source.SetValue(_target.GetValue());
						}
					}
					else
					{
						this.CoerceAndSetValue(_source, _target);
					}
				}
				catch (Exception err)
				{
					TelvarenTrace.TraceError("Error updating bound property " + _target.BrowseName + " -> " + _source.BrowseName + ": " + err.Message);
				}
				_settingValue = false;
			}
		}
		/// <summary>
		/// A null value, or one already assignable, passes through unconverted. bool and
		/// TelvarenCondition are mapped to each other explicitly; any other value is handed to
		/// IConvertible. Non-convertible values are set as they are, and SetValue may throw.
		/// </summary>
		private void CoerceAndSetValue(ITelvarenDynamicValue output, ITelvarenDynamicValue input)
		{
			if (output.IsWritable)
			{
				object value = input.GetValue();
				if (value != null && !output.PropertyType.IsAssignableFrom(value.GetType()))
				{
					if (output.PropertyType == typeof(TelvarenCondition) && value is bool)
					{
						value = ((bool)value) ? TelvarenCondition.True : TelvarenCondition.False;
					}
					else if (output.PropertyType == typeof(bool) && value is TelvarenCondition)
					{
						value = ((TelvarenCondition)value == TelvarenCondition.True) ? true : false;
					}
					else if (output.PropertyType == typeof(string))
					{
						// Uses the dynamic value's ToString, which yields "null" for a null value.
						value = input.ToString();
					}
					else
					{
						IConvertible conv = value as IConvertible;
						if (conv != null)
						{
							value = conv.ToType(output.PropertyType, CultureInfo.InvariantCulture);
						}
					}
				}
				output.SetValue(value);
			}
		}

		/// <summary>
		/// Disconnects the data binding.
		/// </summary>
		public void Dispose()
		{
			// Detaches both handlers and nulls the fields, so any late event fails the null checks
			// in the handlers and updates nothing.
			if (_source != null)
			{
				_source.ValueChanged -= Source_ValueChanged;
				if (_source is ITelvarenDynamicValueDisposable)
					((ITelvarenDynamicValueDisposable)_source).Dispose();
				_source = null;
			}

			if (_target != null)
			{
				_target.ValueChanged -= Target_ValueChanged;
				if (_target is ITelvarenDynamicValueDisposable)
					((ITelvarenDynamicValueDisposable)_target).Dispose();
				_target = null;
			}
		}
	}
}
