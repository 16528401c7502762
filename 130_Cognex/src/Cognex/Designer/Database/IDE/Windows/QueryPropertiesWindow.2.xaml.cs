/*
 * A dialog that exposes query publishing options as typed properties backed directly by its check
 * boxes and numeric text boxes. Callers set the properties before showing it and read them after
 * it closes, and each read converts the control's current state. Input events all funnel into one
 * validation routine that enables or disables OK, so the integer getters parse reliably only after
 * that check has passed.
 */
using Cognex.Designer.Themes.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.Designer.Database.IDE.Windows
{
	internal partial class QueryPropertiesWindow : DesignerDialogWindow
	{
		public bool AutoPublishRows
		{
			get
			{
				// A null (indeterminate) IsChecked boxes to null, which Convert.ToBoolean turns
				// into false.
				return Convert.ToBoolean(this.chkAutoPublishRows.IsChecked);
			}
			set
			{
				this.chkAutoPublishRows.IsChecked = new bool?(value);
			}
		}

		public int ParameterChangedPeriod
		{
			get
			{
				// int.Parse throws on empty or non-numeric text; ValidateValues keeps OK disabled
				// in that case.
				return int.Parse(this.txtParameterChangedPeriod.Text);
			}
			set
			{
				this.txtParameterChangedPeriod.Text = value.ToString();
			}
		}

		public bool ReverseRowIndex
		{
			get
			{
				return Convert.ToBoolean(this.chkReverseRowIndex.IsChecked);
			}
			set
			{
				this.chkReverseRowIndex.IsChecked = new bool?(value);
			}
		}

		public int RowsToPublish
		{
			get
			{
				return int.Parse(this.txtRowsToPublish.Text);
			}
			set
			{
				this.txtRowsToPublish.Text = value.ToString();
			}
		}

		public bool UseParameterChanged
		{
			get
			{
				return Convert.ToBoolean(this.chkParameterChanged.IsChecked);
			}
			set
			{
				this.chkParameterChanged.IsChecked = new bool?(value);
			}
		}

		private void btnOk_Click(object sender, RoutedEventArgs e)
		{
			// Setting DialogResult on a modal WPF window closes it and makes ShowDialog return
			// true.
			base.DialogResult = new bool?(true);
		}

		private void txtValidateNumericRange_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Preview events fire before the keystroke changes the text, so this check sees the
			// old text; the KeyUp handler rechecks the result.
			this.ValidateValues();
		}

		private void txtValidateNumericRange_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			this.ValidateValues();
		}

		private void txtValidateNumericRange_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			this.ValidateValues();
		}

		private void txtValidateNumericRange_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			this.ValidateValues();
		}

		/// <summary>
		/// Enables OK only when the row count text parses as an int within the control's Minimum
		/// and Maximum (1 to 10000 as declared), so "0", "10001", empty or non-numeric text all
		/// disable it. The period must parse as an int too.
		/// </summary>
		private void ValidateValues()
		{
			int rowsValue;
			if (int.TryParse(this.txtRowsToPublish.Text, out rowsValue)
				&& this.txtRowsToPublish.Minimum <= rowsValue
				&& this.txtRowsToPublish.Maximum >= rowsValue
				&& int.TryParse(this.txtParameterChangedPeriod.Text, out _))
			{
				base.OkButtonIsEnabled = true;
				return;
			}
			base.OkButtonIsEnabled = false;
		}

		public QueryPropertiesWindow()
		{
			this.InitializeComponent();
			// Hooked up in code so that edits to the period box also re-run validation on key
			// release.
			this.txtParameterChangedPeriod.PreviewKeyUp += this.txtValidateNumericRange_PreviewKeyUp;
		}
	}
}
