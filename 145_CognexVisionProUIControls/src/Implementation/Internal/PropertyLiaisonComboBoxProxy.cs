/*
 * Adapts a WinForms ComboBox to the liaison control contract for three kinds of property.
 * Enumerations are shown as ComboBoxEnumItem entries from Enum.GetValues, which a Hashtable in the
 * combo's Tag can rename and filter. Bool is shown as a fixed true/false list. For other types,
 * values are added to the list as they are written. SetValidationParameters picks the mode from
 * the metadata, and Value and ValueType follow it; only committed user selections are reported as
 * changes.
 */
using System;
using System.Collections;
using Hashtable = System.Collections.Hashtable;
using System.Windows.Forms;
using MivaNix.Meta;
using Cognex.VisionProUI.Implementation.Internal;


namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	#region PropertyLiaisonComboBoxProxy Class

	class PropertyLiaisonComboBoxProxy : PropertyLiaisonControlProxy
	{
		//
		//***********************************************************
		//* Private methods, enumerations, data.
		//***********************************************************
		//

		#region Private Section

		internal class ComboBoxEnumItem
		{
			/// <summary>
			/// Pairs the text shown in the list with the enum value written to the property;
			/// ToString returns Name, so the combo displays that text.
			/// </summary>
			public ComboBoxEnumItem(string name, Enum value)
			{
				Name = name;
				Value = value;
			}

			public override string ToString()
			{
				return Name;
			}

			public string Name { get; }

			public Enum Value { get; }
		}

		#endregion


		//
		//***********************************************************
		//* Protected methods, enumerations, data.
		//***********************************************************
		//

		#region Protected Section

		protected override void Dispose() => _comboBox.SelectionChangeCommitted -= _comboBox_SelectionChangeCommitted;

		protected override object Value
		{
			get
			{
				if (_enumType != null)
				{
					// In enum mode the value is null when nothing is selected.
					ComboBoxEnumItem comboBoxEnumItem = (ComboBoxEnumItem)_comboBox.SelectedItem;
					return comboBoxEnumItem?.Value;
				}

				// Otherwise the selected item is converted to the property's .NET type, e.g. a
				// selected string "5" becomes Int32 5 for an int property.
				if (_propertyDescriptor != null)
					return Convert.ChangeType(_comboBox.SelectedItem, _propertyDescriptor.PropertyType.GetNetType());
				else
					return _comboBox.SelectedItem;
			}
			set
			{
				if (_enumType != null)
				{
					foreach (ComboBoxEnumItem cboxItem in _comboBox.Items)
					{
						// An item matches either by its enum value or, when a string is given, by
						// its display name, so a localized name also selects its item.
						if (Equals(cboxItem.Value, value))
						{
							_comboBox.SelectedItem = cboxItem;
							return;
						}
						else if ((value.GetType() == typeof(string)) && Equals(cboxItem.Name, value))
						{
							_comboBox.SelectedItem = cboxItem;
							return;
						}
					}

					// A valid value that is not in the list, e.g. one filtered out by the Tag map,
					// is appended under its ToString name.
					if (_enumType.IsInstanceOfType(value))
					{
						ComboBoxEnumItem cboxItem = new ComboBoxEnumItem(value.ToString(), (Enum)value);
						_comboBox.Items.Add(cboxItem);
						_comboBox.SelectedItem = cboxItem;
					}
					else
						throw new NotSupportedException(string.Format("{0} is not a valid enumeration value for type {1}.", value, _enumType));
				}
				else
				{
					Type valueType = value.GetType();

					Type propType = _propertyDescriptor != null ? _propertyDescriptor.PropertyType.GetNetType() : null;

					// Non-enum values are matched with Equals and appended when absent, so the
					// list grows with each new value written.
					foreach (object item in _comboBox.Items)
					{
						if (Equals(item, value))
						{
							_comboBox.SelectedItem = item;
							return;
						}
					}

					_comboBox.Items.Add(value);
					_comboBox.SelectedItem = value;
				}
			}
		}

		protected override Type ValueType
		{
			get
			{
				if (_enumType != null)
					return _enumType;

				// With no metadata, the type reported is Int64.
				if (_propertyDescriptor == null)
					return typeof(Int64);

				return _propertyDescriptor.PropertyType.GetNetType();
			}
		}

		protected override void ResetToInitialState() => _comboBox.SelectedItem = null;

		protected override void SetAccessMode(AccessModeConstants state) => _comboBox.Enabled = (state == AccessModeConstants.ReadWrite);

		protected override void SetValidationParameters(IPropertyMeta propertyDescriptor)
		{
			_propertyDescriptor = propertyDescriptor;

			if (propertyDescriptor == null || propertyDescriptor.IsReadOnly)
				IsInDesignMode(_comboBox);

			// Bool properties get a fixed true/false list that cannot be typed into.
			if (propertyDescriptor != null && propertyDescriptor.PropertyType.GetNetType() == typeof(bool))
			{
				_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
				_comboBox.Items.Clear();

				_comboBox.Items.Add(true);
				_comboBox.Items.Add(false);
			}

			Type enumType = propertyDescriptor != null ? propertyDescriptor.PropertyType.GetNetType() : null;

			// The list is rebuilt only when the property type or the Tag reference changed. For
			// non-enum types _enumType is stored as null, so this block runs on every call.
			if (enumType != _enumType || _hashTableMap != _comboBox.Tag)
			{
				_enumType = (enumType != null && enumType.IsEnum) ? enumType : null;
				_hashTableMap = _comboBox.Tag as Hashtable;

				_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

				if (_enumType != null)
				{
					_comboBox.Items.Clear();

					foreach (Enum item in Enum.GetValues(_enumType))
					{
						// With a map, only enum values present as keys are listed, under the
						// mapped text; e.g. an enum A, B, C with Tag {A: "Alpha"} lists one item,
						// "Alpha".
						if (_hashTableMap != null)
						{
							if (_hashTableMap.Contains(item))
							{
								ComboBoxEnumItem cboxItem = new ComboBoxEnumItem(_hashTableMap[item] as string, item);
								_comboBox.Items.Add(cboxItem);
							}
						}
						else
						{
							ComboBoxEnumItem cboxItem = new ComboBoxEnumItem(item.ToString(), item);
							_comboBox.Items.Add(cboxItem);
						}
					}
				}
				else if (_hashTableMap != null && propertyDescriptor != null)
				{
					// A map is allowed only for enum properties; when there is no metadata it is
					// ignored.
					throw new NotSupportedException("Cannot supply a localization hashtable when attached to non-enumeration properties.");
				}
			}
		}

		#endregion


		//
		//***********************************************************
		//* Public members and constructors.
		//***********************************************************
		//

		#region Public Section

		public PropertyLiaisonComboBoxProxy(ComboBox comboBox)
		{
			_comboBox = comboBox ?? throw new ArgumentNullException(nameof(comboBox));

			_hashTableMap = null;
			_propertyDescriptor = null;

			// SelectionChangeCommitted follows user selection, not code that sets SelectedItem, so
			// Value writes do not come back as changes.
			_comboBox.SelectionChangeCommitted += _comboBox_SelectionChangeCommitted;
		}

		#endregion


		//
		//***********************************************************
		//* Private methods, enumerations, data.
		//***********************************************************
		//

		#region Private

		private void _comboBox_SelectionChangeCommitted(object sender, EventArgs e) => OnValueChanged(new ValueChangedEventArgs());

		private readonly ComboBox _comboBox;
		/// <summary>
		/// Enum type of the bound property, or null outside enum mode.
		/// </summary>
		private Type _enumType;
		/// <summary>
		/// The Tag Hashtable seen at the last rebuild, compared by reference to notice a new map.
		/// </summary>
		private Hashtable _hashTableMap;
		private IPropertyMeta _propertyDescriptor;
		#endregion Private
	}

	#endregion
}
