using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Validations;

namespace Cognex.InSight.Spreadsheet.AutoLearn.WPF.AutoLearn
{
    /// <summary>
    /// The dialog that names a new class of the classifier: the name must be given and differ (ignoring case) from every
    /// class the classifier has; OK adds the class (an undoable edit) and closes the dialog.
    /// </summary>
    public partial class NewClassName : Window
    {
        private readonly AutoLearnClassifier _classifier;

        public NewClassName(AutoLearnClassifier classifier)
        {
            this.InitializeComponent();
            _classifier = classifier;
        }

        private async void Ok_Click(object sender, RoutedEventArgs e)
        {
            if (_classifier == null)
            {
                this.Close();
                return;
            }

            var name = this.ClassNameTextBox.Text;
            var rules = new ValidateRuleCollection
            {
                Rules = new List<ValidationRule>
                {
                    new NotInitialized(),
                    new UniqueNameInArrayValidationRule { Classes = _classifier.Classes.ToList() },
                },
            };
            var result = rules.Validate(name, CultureInfo.CurrentCulture);
            if (!result.IsValid)
            {
                this.ErrorText.Text = result.ErrorContent as string;
                return;
            }

            await _classifier.AddClass(name);
            this.DialogResult = true;
        }
    }
}
