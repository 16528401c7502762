namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
    using System;

    using Cognex.Designer.Controls;
    using Cognex.Designer.Core.Internal.TypeLoader;
    using Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.UI.Utils.Validation;

    /// <summary>
    /// Dialog window for configuring the pins of a Sequence.
    /// </summary>
    public partial class SequencePinConfigDialog
    {
        readonly SequenceConfigViewModel viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SequencePinConfigDialog"/> class.
        /// </summary>
        /// <param name="supportedTypes">Types supported when configuring the Sequence pins.</param>
        public SequencePinConfigDialog(ISupportedTypes supportedTypes)
        {
            // The view model must exist and be the DataContext before InitializeComponent, so
            // bindings in the XAML resolve against it as soon as they are created.
            this.viewModel = new SequenceConfigViewModel(supportedTypes);
            this.DataContext = this.viewModel;
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the Sequence being edited.
        /// </summary>
        public Sequence Sequence
        {
            get
            {
                return this.viewModel.Model;
            }
            set
            {
                this.viewModel.SetModel(value);
            }
        }

        /// <summary>
        /// Executed when the edit dialog's OK button is clicked
        /// </summary>
        /// <param name="sender">Object that sent the event.</param>
        /// <param name="e">Event arguments.</param>
        void PinConfigWindow_OkButtonClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Validation runs before anything is written back, so an invalid edit leaves the
            // Sequence unchanged and the dialog stays open.
            if (this.viewModel.HasError)
            {
                MessageBoxHelper.ShowError(this.viewModel.Error, Properties.Resources.ValidationFailed);
                return;
            }

            // Pending edits are pushed to the Sequence before DialogResult is set, because setting
            // it closes the dialog.
            this.viewModel.UpdateModel(true);
            this.DialogResult = true;
        }

        /// <summary>
        /// Executed when the edit dialog's Cancel button is clicked.
        /// </summary>
        /// <param name="sender">The object that marked the event.</param>
        /// <param name="e">The event data.</param>
        void PinConfigWindow_CancelButtonClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// Blocks editing of any row whose PinInfo reports CanEdit as false; rows bound to other
        /// item types are left editable.
        /// </summary>
        void DataGrid_BeginningEdit(object sender, System.Windows.Controls.DataGridBeginningEditEventArgs e)
        {
            PinInfo rowBinding = e.Row.Item as PinInfo;
            if (rowBinding == null)
            {
                return;
            }

            // CanEdit is compared with false explicitly, so only a false value cancels the edit.
            e.Cancel = rowBinding.CanEdit == false;
        }
    }
}
