/*
 * Dialog that shows the items to import in a grid and validates each row through a
 * DynamicValidationRule that calls the item's own ValidateAll. OK runs the view model's validation
 * over all items. If any errors are found, it lists them in an error box and keeps the dialog
 * open. Otherwise it executes ImportCommand and closes with a true result. Cancel closes with
 * false and imports nothing.
 */
namespace Cognex.Designer.Templates.IDE.Internal.View
{
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using Cognex.Designer.IDE.Controls.Common;
  using Cognex.Designer.Templates.IDE.Internal.ViewModel;
  using Cognex.Designer.Templates.IDE.Properties;
  using Cognex.Designer.Themes.Controls;
  using Cognex.Designer.UI.Utils;

  /// <summary>
  /// Interaction logic for TemplateImportWizardWindow.xaml.
  /// </summary>
  public partial class TemplateImportWizardWindow : DesignerDialogWindow
  {
    private DynamicValidationRule<TemplateImportItem> validationRule;

    /// <summary>
    /// Initializes a new instance of the <see cref="TemplateImportWizardWindow"/> class.
    /// </summary>
    public TemplateImportWizardWindow()
    {
      this.InitializeComponent();

      this.validationRule = new DynamicValidationRule<TemplateImportItem>();
      // The rule delegates to HandleValidateObject, so row validation in the grid and the item's
      // own checks share one implementation.
      this.validationRule.ValidateObject = this.HandleValidateObject;
      this.ItemsGrid.RowValidationRules.Add(this.validationRule);

      this.Loaded += this.DesignerWindow_Loaded;
    }

    private ValidationResult HandleValidateObject(TemplateImportItem item)
    {
      string error;
      // ValidateAll returns whether the item is valid and gives its message through the out
      // parameter, and both values go into the grid's ValidationResult.
      return new ValidationResult(item.ValidateAll(out error), error);
    }

    private void DesignerWindow_Loaded(object sender, RoutedEventArgs e)
    {
      WindowHelper.SetWindowToForeground(this);
    }

    private void HandleOkButtonClicked(object sender, RoutedEventArgs e)
    {
      var viewModel = this.DataContext as TemplateImportWizardViewModel;
      if (viewModel != null)
      {
        var errors = viewModel.ValidateAll();
        if (errors.Any())
        {
          // The message is the resource header followed by each error's Message on its own line.
          var nl = System.Environment.NewLine;
          MessageBoxHelper.ShowError(
            Resources.ErrorsDetectedWhileValidatingItemsToImport + nl + string.Join(nl, errors.Select(error => error.Message)),
            Resources.ValidationError);
          return;
        }

        viewModel.ImportCommand.Execute(null);
      }

      // When the DataContext is not the wizard view model, the dialog still closes with true, but
      // no import runs.
      this.DialogResult = true;
      this.Close();
    }

    private void HandleCancelButtonClicked(object sender, RoutedEventArgs e)
    {
      this.DialogResult = false;
      this.Close();
    }
  }
}
