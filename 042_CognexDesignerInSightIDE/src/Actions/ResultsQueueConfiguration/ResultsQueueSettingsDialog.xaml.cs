/*
 * Code-behind for the results queue settings dialog: it builds the XAML-defined controls first,
 * then binds them by making the supplied view model the data context.
 */
using System.Windows;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Wpf;

namespace Cognex.Designer.InSight.IDE.Actions.ResultsQueueConfiguration
{
    /// <summary>
    /// Interaction logic for ResultsQueueSettingsDialog.xaml
    /// </summary>
    public partial class ResultsQueueSettingsDialog : BaseSheetDialog
    {
        public ResultsQueueSettingsDialog(ResultsQueueSettingsViewModel viewModel)
        {
            this.InitializeComponent();

            this.DataContext = viewModel;
        }
    }
}
