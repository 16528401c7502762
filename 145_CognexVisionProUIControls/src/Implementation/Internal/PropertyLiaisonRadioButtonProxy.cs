/*
 * Adapts a WinForms RadioButton to the liaison control contract, exchanging Checked as a bool and
 * reporting user clicks as value changes.
 */
using System;
using System.Windows.Forms;
using MivaNix.Meta;


namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	using RadioButton = System.Windows.Forms.RadioButton;
	class PropertyLiaisonRadioButtonProxy : PropertyLiaisonControlProxy
	{
		private readonly RadioButton _radioButton;

		public PropertyLiaisonRadioButtonProxy(RadioButton radioButton)
		{
			_radioButton = radioButton ?? throw new ArgumentNullException(nameof(radioButton));

			// Click follows user action, not code that sets Checked, so Value writes are not
			// reported back.
			_radioButton.Click += _radioButton_Click;
		}

		protected override void Dispose()
		{
			_radioButton.Click -= _radioButton_Click;
		}

		protected override object Value
		{
			get
			{
				return _radioButton.Checked;
			}
			set
			{
				// The value must be a boxed bool; anything else throws.
				_radioButton.Checked = (bool)value;
			}
		}

		protected override Type ValueType
		{
			get
			{
				return typeof(bool);
			}
		}

		/// <summary>
		/// Does nothing, so the button keeps its Checked state, unlike the check box proxy, which
		/// clears it.
		/// </summary>
		protected override void ResetToInitialState()
		{
		}

		protected override void SetAccessMode(AccessModeConstants state)
		{
			// Only ReadWrite leaves the button enabled.
			_radioButton.Enabled = state == AccessModeConstants.ReadWrite;
		}

		protected override void SetValidationParameters(IPropertyMeta propertyDescriptor)
		{
			if (propertyDescriptor == null || propertyDescriptor.IsReadOnly)
				IsInDesignMode(_radioButton);
		}

		#region Private Members

		private void _radioButton_Click(object sender, EventArgs e)
		{
			OnValueChanged(new ValueChangedEventArgs());
		}

		#endregion Private Members
	}
}
