using System;
using System.Windows.Forms;
using System.Reflection;
using MivaNix;
using ArgumentNullException = System.ArgumentNullException;
using EventArgs = System.EventArgs;
using MivaNix.Meta;
using Cognex.VisionProUI.Implementation.Internal;


namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	using NumericUpDown = System.Windows.Forms.NumericUpDown;
	/// <summary>
	/// Binds a NumericUpDown to a numeric property. The background colour shows the state: edited
	/// but not written, queued, or written.
	/// </summary>
	class PropertyLiaisonNumericUpDownProxy : PropertyLiaisonControlProxy
	{
		private readonly NumericUpDown _upDown;
		private bool _autoDecimalPlacesEnabled;
		private IPropertyMeta _propertyDescriptor;
		private decimal ? _savedIncrement;
		/// <summary>
		/// Last value known to match the property, as decimal. Null forces the next change to be
		/// sent.
		/// </summary>
		private object _validatedValue;

		//
		//***********************************************************
		//* Protected methods, enumerations, data.
		//***********************************************************
		//

		#region Protected Section

		protected override void Dispose()
		{
			_upDown.ValueChanged -= _upDown_ValueChanged;
			_upDown.MouseUp -= _upDown_MouseUp;
			_upDown.KeyUp -= _upDown_KeyUp;
			_upDown.KeyDown -= _upDown_KeyDown;
			_upDown.Validating -= _upDown_Validating;
			_upDown.Validated -= _upDown_Validated;
		}

		public bool AutoDecimalPlacesEnabled
		{
			get
			{
				return _autoDecimalPlacesEnabled;
			}
			set
			{
				_autoDecimalPlacesEnabled = value;
				// Only enabling recomputes DecimalPlaces; disabling keeps the current count.
				if (_autoDecimalPlacesEnabled)
				{
					_upDown.DecimalPlaces = ToolPropertyProvider.CalculateDecimalPlaces(_upDown.Value);
				}
			}
		}

		protected override object Value
		{
			get
			{
				if (_propertyDescriptor != null)
					return Convert.ChangeType(GetRawControlValue(), _propertyDescriptor.PropertyType.GetNetType());
				else
					return GetRawControlValue();
			}
			set
			{
				// Recorded before Value is set, so the ValueChanged this raises compares equal and
				// is not sent back as an edit. Values outside Minimum..Maximum make
				// NumericUpDown.Value throw ArgumentOutOfRangeException.
				_validatedValue = Convert.ChangeType(value, typeof(decimal));
				_upDown.Value = (decimal)_validatedValue;
				if (_autoDecimalPlacesEnabled)
				{
					_upDown.DecimalPlaces = ToolPropertyProvider.CalculateDecimalPlaces(_upDown.Value);
				}
				if (!_upDown.ReadOnly)
				{
					_upDown.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
				}
			}
		}

		protected override Type ValueType
		{
			get
			{
				if (_propertyDescriptor != null)
					return _propertyDescriptor.PropertyType.GetNetType();
				else
					return typeof(ValueType);
			}
		}

		protected override void OnValueChanged(ValueChangedEventArgs e)
		{
			if (_upDown.ReadOnly)
				return;

			ValueChangedEventHandler valueChanged = MValueChangedDelegate;

			if (valueChanged != null)
			{
				// Sends only when no value is recorded or the control differs from it.
				if (!(_validatedValue is decimal) || ((decimal)_validatedValue != GetRawControlValue()))
				{
					valueChanged(this, e);

					if (e.Queued)
					{
						// A queued write is not confirmed yet, so the next change must be sent
						// even if equal.
						_validatedValue = null;

						if (!_upDown.ReadOnly)
						{
							_upDown.BackColor = ToolPropertyProvider.UserChangeQueuedBackColor;
						}
					}
					else
					{
						_validatedValue = GetRawControlValue();

						if (!_upDown.ReadOnly)
						{
							_upDown.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
						}
					}
				}
				else
				{
					// Typing back the same value reverts the not-written colour.
					if ((decimal)_validatedValue == GetRawControlValue() && !_upDown.ReadOnly)
						_upDown.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
				}
			}
		}

		protected override void ResetToInitialState()
		{
			// Zero when in range, otherwise Minimum. A range of 5..10 gives 5; a range of -10..-5
			// gives -10.
			if (_upDown.Minimum <= 0 && _upDown.Maximum >= 0)
				_upDown.Value = 0;
			else
				_upDown.Value = _upDown.Minimum;

			_upDown.BackColor = ToolPropertyProvider.DefaultBackColor;
			_validatedValue = null;
		}

		protected override void SetAccessMode(AccessModeConstants state)
		{
			switch (state)
			{
				// Invalid means disabled and read-only. Disabled means disabled but still editable
				// once re-enabled. ReadOnly means enabled but not editable.
				case AccessModeConstants.DisabledAndReadOnly:
					_upDown.Enabled = false;
					_upDown.ReadOnly = true;
					break;
				case AccessModeConstants.Disabled:
					_upDown.Enabled = false;
					_upDown.ReadOnly = false;
					break;
				case AccessModeConstants.ReadOnly:
					_upDown.ReadOnly = true;
					_upDown.Enabled = true;
					break;
				default:
					_upDown.ReadOnly = false;
					_upDown.Enabled = true;
					break;
			}

			if (state == AccessModeConstants.ReadOnly)
			{
				// Save old value
				if(_savedIncrement == null)
					_savedIncrement = _upDown.Increment;

				// A zero increment keeps the spin buttons and arrow keys from changing a read-only
				// value.
				_upDown.Increment = 0;
				_upDown.BackColor = ToolPropertyProvider.DefaultBackColor;
			}
			else
			{
				// Restore old value, if any
				if(_savedIncrement != null)
				{
					_upDown.Increment = (decimal)_savedIncrement;
					_savedIncrement = null;
				}

				_upDown.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
			}
		}

		protected override void SetValidationParameters(IPropertyMeta propertyDescriptor)
		{
			// Without a descriptor the existing range is kept.
			_propertyDescriptor = propertyDescriptor;

			// Only check isReadOnly when we have a descriptor
			if (_propertyDescriptor != null)
			{
				bool isReadOnly = _propertyDescriptor.IsReadOnly;

				Type netType = _propertyDescriptor.PropertyType.GetNetType();

				// Only types exposing public static MinValue and MaxValue fields narrow the range.
				FieldInfo minInfo = netType.GetField("MinValue", BindingFlags.Public | BindingFlags.Static);
				FieldInfo maxInfo = netType.GetField("MaxValue", BindingFlags.Public | BindingFlags.Static);

				// If we can't obtain either of these then We can't use them to set the range
				if (minInfo == null || maxInfo == null)
					return;

				// The range is only narrowed, never widened. A byte property with a control range
				// of -10..1000 gives 0..255, while int leaves the default 0..100 as it is. A float
				// limit exceeds decimal's range, so OverflowException leaves that bound unchanged.
				// Setting a bound also clamps Value.
				try
				{
					// Ignore double, controlProxy.Maximum is a decimal and decimal isn't qualified to convert as the actual value of double.MaxValue when metaproperty data is propagated to the control.
					// Converting double.MaxValue to a decimal causes the value to become a 28-29 digit number which causes the error to occur.
					// Since double.MaxValue is too large to convert the standard conversion for decimal will throw an overflow and will not assign a value.
					// However, because the property descriptors for double contain a static field called MaxValue, double.MaxValue will be returned. 
					// Therefore it might be prompting us to fill decimal with double.maxValue because it's getting decimal's maximum value, using the reflection call to get the MaxValue of double
					if (netType != typeof(double) && decimal.Compare(_upDown.Minimum, ((decimal)Convert.ChangeType(minInfo.GetValue(null), typeof(decimal)))) == -1)
						_upDown.Minimum = (decimal)Convert.ChangeType(minInfo.GetValue(null), typeof(decimal));
				}
				catch (OverflowException)
				{
					// Since we are unable to convert the value to a decimal correctly, we don't need to assign a Minimum for the controlProxy as it already exists.
				}

				try
				{
					// Ignore double, controlProxy.Maximum is a decimal and decimal isn't qualified to convert as the actual value of double.MaxValue when metaproperty data is propagated to the control.
					// Converting double.MaxValue to a decimal causes the value to become a 28-29 digit number which causes the error to occur.
					// Since double.MaxValue is too large to convert the standard conversion for decimal will throw an overflow and will not assign a value.
					// However, because the property descriptors for double contain a static field called MaxValue, double.MaxValue will be returned. 
					// Therefore it might be prompting us to fill decimal with double.maxValue because it's getting decimals maximum value, using the reflection call to get the MaxValue of double
					if (netType != typeof(double) && decimal.Compare(_upDown.Maximum, ((decimal)Convert.ChangeType(maxInfo.GetValue(null), typeof(decimal)))) == 1)
						_upDown.Maximum = (decimal)Convert.ChangeType(maxInfo.GetValue(null), typeof(decimal));
				}
				catch (OverflowException)
				{
					// Since we are unable to convert the value to a decimal correctly, we don't need to assign a Maximum for the controlProxy as it already exists.
				}
			}
		}

		private void _upDown_KeyDown(object sender, KeyEventArgs e)
		{
			// Any key other than the arrows marks the text as edited but not written.
			if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right)
			{
				if (!_upDown.ReadOnly)
				{
					_upDown.BackColor = ToolPropertyProvider.UserChangeNotWrittenBackColor;
				}
			}
		}

		private void _upDown_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				if (!_upDown.ReadOnly)
				{
					// Enter always sends, even when the value has not changed.
					_validatedValue = null;
					OnValueChanged(new ValueChangedEventArgs());
				}
			}
		}

		private void _upDown_MouseUp(object sender, MouseEventArgs e)
		{
			if (_upDown.ReadOnly)
				return;

			// Completes a mouse spin by sending the value that the ValueChanged handler held back
			// during capture.
			if (!(_validatedValue is decimal) || ((decimal)_validatedValue != GetRawControlValue()))
				OnValueChanged(new ValueChangedEventArgs());
		}

		private void _upDown_Validated(object sender, EventArgs e)
		{
			// Once validation passes, the shown value becomes the last known value.
			_validatedValue = GetRawControlValue();
		}

		private void _upDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{

			if (_upDown.ReadOnly)
				return;

			ValueChangedEventArgs action = new ValueChangedEventArgs();
			OnValueChanged(action);
		}

		private void _upDown_ValueChanged(object sender, EventArgs e)
		{
			// We use AnyCapture() because we want the property to notice when we change from progamatically, after
			// a mouse click on the up/down, but we don't want to rip out the edit in the middle.
			if (!(AnyCapture(_upDown)) || (GetRawControlValue() == (decimal)_upDown.Minimum) || (GetRawControlValue() == (decimal)_upDown.Maximum))
			{
				OnValueChanged(new ValueChangedEventArgs());
			}
		}

		private bool AnyCapture(Control mainControl)
		{
			if (mainControl.Capture)
				return true;

			// Capture may sit on a child, such as the spin buttons or the text box, so children
			// are searched recursively.
			foreach (Control control in mainControl.Controls)
			{
				if (AnyCapture(control))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Get the value of the control without firing the events
		/// </summary>
		/// <returns>The raw control value</returns>
		private decimal GetRawControlValue()
		{
			// Reading Value can commit typed text and raise ValueChanged. Detaching the handler
			// stops that from re-entering OnValueChanged.
			_upDown.ValueChanged -= _upDown_ValueChanged;

			decimal result = _upDown.Value;

			_upDown.ValueChanged += _upDown_ValueChanged;
			return result;
		}

		#endregion Protected Section

		//
		//***********************************************************
		//* Public members and constructors.
		//***********************************************************
		//

		#region Public Section

		public PropertyLiaisonNumericUpDownProxy(NumericUpDown upDown)
		{
			if (upDown == null)
				throw new ArgumentNullException("upDown");

			_upDown = upDown;
			_upDown.ValueChanged += _upDown_ValueChanged;
			_upDown.MouseUp += _upDown_MouseUp;
			_upDown.KeyUp += _upDown_KeyUp;
			_upDown.KeyDown += _upDown_KeyDown;
			// Ensures Validating runs when focus leaves, which sends the edit.
			_upDown.CausesValidation = true;
			_upDown.Validating += _upDown_Validating;
			_upDown.Validated += _upDown_Validated;
		}

		#endregion Public Section
	}
}
