/*
 * Dialog for a standalone sheet's properties. The constructor builds a view model from the sheet
 * and device service and makes it the data context. Each trigger-mode radio button's Checked
 * handler then sets the view model's selected task trigger to the entry whose generator matches
 * that mode.
 */
using System.Windows;

using Cognex.Designer.Themes.Controls;
using Cognex.Designer.Utils;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal;
using System.Linq;

namespace Cognex.Designer.InSight.IDE.StandaloneSpreadsheet
{
	/// <summary>
	/// Interaction logic for StandaloneSheetPropertiesWindow.xaml.
	/// </summary>
	public partial class StandaloneSheetPropertiesWindow : DesignerDialogWindow
    {
        /// <summary>
        /// Created once in the constructor and shared by every handler through ViewModel.
        /// </summary>
        private readonly StandaloneSheetPropertiesViewModel viewModel;

        internal StandaloneSheetPropertiesViewModel ViewModel => viewModel;

        public StandaloneSheetPropertiesWindow(StandaloneSheet sheet, IDeviceService deviceService)
        {
            InitializeComponent();

            viewModel = new StandaloneSheetPropertiesViewModel(sheet, deviceService);
            // Bindings in the XAML resolve against this view model only after this assignment.
            this.DataContext = this.ViewModel;
        }

        private void TriggerModeEventsRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Matches the trigger that has no generator. Because of the null-conditional, a null
            // entry in TaskTriggers also matches. First throws InvalidOperationException when
            // nothing matches.
            ViewModel.TriggerSelectionViewModel.SelectedTaskTrigger = ViewModel.TriggerSelectionViewModel.TaskTriggers.First(model => model?.TriggerGenerator == null);
        }

        private void TriggerModeMultiEventsRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // The type test is false for null entries, so only a trigger whose generator is a
            // MultiEventGenerator is chosen.
            ViewModel.TriggerSelectionViewModel.SelectedTaskTrigger = ViewModel.TriggerSelectionViewModel.TaskTriggers.First(model => model?.TriggerGenerator is MultiEventGenerator);
        }

        private void TriggerModeEventsLimitedRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            ViewModel.TriggerSelectionViewModel.SelectedTaskTrigger = ViewModel.TriggerSelectionViewModel.TaskTriggers.First(model => model?.TriggerGenerator is SingleEventGenerator);
        }

        private void TriggerModeTimerRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            ViewModel.TriggerSelectionViewModel.SelectedTaskTrigger = ViewModel.TriggerSelectionViewModel.TaskTriggers.First(model => model?.TriggerGenerator is TimerGenerator);
        }

        private void TriggerModeIdleRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // As in the other handlers, the first match wins if several triggers share this
            // generator type.
            ViewModel.TriggerSelectionViewModel.SelectedTaskTrigger = ViewModel.TriggerSelectionViewModel.TaskTriggers.First(model => model?.TriggerGenerator is ContinuousEventGenerator);
        }
    }
}
