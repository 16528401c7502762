/*
 * A dialog for choosing templates to import: the constructor adds a row validation rule to the
 * items grid that defers to each item's ValidateAll and brings the window to the foreground once
 * loaded. OK runs view-model-wide validation, lists any errors in an error box and leaves the
 * dialog open; otherwise it runs the import command and closes with a true result. Cancel closes
 * with false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Templates.IDE.Internal.View
{
	/// <summary>
	/// Interaction logic for TemplateImportWizardWindow.xaml
	/// </summary>
	public partial class TemplateImportWizardWindow : DesignerDialogWindow
	{
		private readonly DynamicValidationRule<TemplateImportItem> _itemValidationRule = new DynamicValidationRule<TemplateImportItem>();

		/// <summary>
		/// Initializes a new instance of the <see cref="TemplateImportWizardWindow"/> class.
		/// </summary>
		public TemplateImportWizardWindow()
		{
			InitializeComponent();

			ItemsGrid.RowValidationRules.Add(_itemValidationRule);

			Loaded += (_, __) =>
			{
				WindowHelper.SetWindowToForeground(this);
			};

			// Each row's verdict and message come from that item's ValidateAll and become the
			// ValidationResult.
			_itemValidationRule.ValidateObject = delegate(TemplateImportItem item)
			{
				string message;
				bool isValid = item.ValidateAll(out message);

				return new ValidationResult(isValid, message);
			};
		}

		private void OnOkButtonClicked(object sender, RoutedEventArgs e)
		{
			TemplateImportWizardViewModel viewModel = DataContext as TemplateImportWizardViewModel;
			if (viewModel != null)
			{
				List<ErrorItem> validationErrors = viewModel.ValidateAll();
				if (validationErrors.Any())
				{
					const string messageSeparator = "\u2022";
					// With errors "A" and "B", the message is the heading, then "•A" and "•B" on
					// separate lines.
					string separator = Environment.NewLine + messageSeparator;
					string message = Properties.Resources.ErrorsDetectedWhileValidatingItemsToImport + separator +
									 string.Join(separator, validationErrors.Select(error => error.Message));

					MessageBoxHelper.ShowError(message, Properties.Resources.ValidationError);
					// Returning here keeps the dialog open and skips the import, so the user can
					// correct the items.
					return;
				}

				viewModel.ImportCommand.Execute(null);
			}

			// Reached also when DataContext is not the import view model, which closes with true
			// without importing.
			DialogResult = true;
			Close();
		}

		private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}
	}
}
