/*
 * Adapts a WinForms CheckBox to the property liaison control contract, exchanging its Checked
 * state as a bool and reporting user clicks as value changes.
 */
using System;
using System.Windows.Forms;
using MivaNix.Meta;


namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	using CheckBox = System.Windows.Forms.CheckBox;
	class PropertyLiaisonCheckBoxProxy : PropertyLiaisonControlProxy
	{
		private readonly CheckBox _checkBox;

		public PropertyLiaisonCheckBoxProxy(CheckBox checkBox)
		{
			_checkBox = checkBox ?? throw new ArgumentNullException(nameof(checkBox));

			// Click follows user action, not code that sets Checked, so writes through Value do
			// not come back as changes.
			_checkBox.Click += _checkBox_Click;
		}

		protected override void Dispose()
		{
			_checkBox.Click -= _checkBox_Click;
		}

		protected override object Value
		{
			get
			{
				return _checkBox.Checked;
			}
			set
			{
				// The value must be a boxed bool; anything else throws.
				_checkBox.Checked = (bool)value;
			}
		}

		protected override Type ValueType
		{
			get
			{
				return typeof(bool);
			}
		}

		protected override void ResetToInitialState()
		{
			_checkBox.Checked = false;
		}

		protected override void SetAccessMode(AccessModeConstants state)
		{
			// ReadOnly and both disabled modes disable the box; only ReadWrite enables it.
			_checkBox.Enabled = state == AccessModeConstants.ReadWrite;
		}

		protected override void SetValidationParameters(IPropertyMeta propertyDescriptor)
		{
			if (propertyDescriptor == null || propertyDescriptor.IsReadOnly)
				IsInDesignMode(_checkBox);
		}

		#region Private Members

		private void _checkBox_Click(object sender, EventArgs e)
		{
			OnValueChanged(new ValueChangedEventArgs());
		}

		#endregion Private Members
	}
}
