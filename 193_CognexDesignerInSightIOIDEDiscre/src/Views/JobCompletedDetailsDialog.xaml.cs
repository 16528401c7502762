namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.Views
{
    using System;

    using Cognex.Designer.Themes.Controls;
    using Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels;
    using Cognex.Designer.UI.Utils;
    using System.Windows;

    /// <summary>code-behind for the <see cref="JobCompletedDetailsDialog"/> class.</summary>
    public partial class JobCompletedDetailsDialog : DesignerDialogWindow
    {
        /// <summary>Initializes a new instance of the <see cref="JobCompletedDetailsDialog"/> class.</summary>
        /// <param name="viewModel">The view model.</param>
        public JobCompletedDetailsDialog(JobCompletedDetailsViewModel viewModel)
        {
            this._viewModel = viewModel;
            this.InitializeComponent();
            this._viewModel.RequestClose += this.OnRequestClose;
            this.DataContext = this._viewModel;
            // The check box has no bound value of its own; it starts checked only when a positive
            // time after trigger is already stored, so a value of zero shows as unchecked.
            this.chkTimeAfterTrigger.IsChecked = _viewModel.Model.TimeAfterTriggerMs > 0;
        }

        /// <summary>Occurs before the window closes.</summary>
        /// <param name="e">The event data.</param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            this._viewModel.RequestClose -= this.OnRequestClose;
        }

        /// <summary>
        /// Unchecking the box writes zero into the up-down control, which is the value that marks
        /// the option as off when the dialog next opens.
        /// </summary>
        private void TimeAfterTrigger_OnUnchecked(object sender, RoutedEventArgs e) => this.integerUpDown.Value = 0;

        /// <summary>
        /// Closes the window with the result chosen in the view model.
        /// </summary>
        private void OnRequestClose(object sender, RequestCloseEventArgs e)
        {
            this.DialogResult = e.DialogResult;
            this.Close();
        }

        /// <summary>the view model.</summary>
        private readonly JobCompletedDetailsViewModel _viewModel;
    }
}
