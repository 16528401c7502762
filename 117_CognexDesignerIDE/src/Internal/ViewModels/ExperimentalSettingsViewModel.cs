/*
 * Edits a set of loading flags and a parallelism count as local copies of an ExperimentalSettings
 * model. RefreshFromModel copies the model's values into the bindable properties, and UpdateModel
 * copies them back onto the same model. The Apply command writes the edits through UpdateModel and
 * can run only while HasError is false. The Cancel command throws away unapplied edits by
 * reloading from the model. At design time no model is set, so these paths have nothing to work on
 * there.
 */
namespace Cognex.Designer.IDE.Internal.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Composition;
    using System.Windows.Input;
    using Cognex.Designer.Core;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// The view-model for the Experimental Settings view.
    /// </summary>
    [Export(typeof(ExperimentalSettingsViewModel))]
    internal class ExperimentalSettingsViewModel : ViewModelBase<ExperimentalSettings>, IApplyCancelCommands
    {
        /// <summary>
        /// Both commands are built lazily on first access and then reused, so every binding gets
        /// the same instance.
        /// </summary>
        private RelayCommand applyCommand;
        private RelayCommand cancelCommand;
        private bool shouldNotLoadDocsOnStart;
        private bool shouldIgnoreServicesLoadOrder;
        private bool shouldLoadGroupsConcurrently;
        private bool shouldParallelLoadServices;
        private bool shouldBackgroundLoadTasks;
        private bool shouldParallelLoadTasks;
        private int maxDegreeOfParallelism;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExperimentalSettingsViewModel"/> class.
        /// </summary>
        public ExperimentalSettingsViewModel()
        {
            // In the designer the constructor returns before any model is set.
            if (WpfApplication.IsInDesignMode())
            {
                return;
            }

            this.SetModel(new ExperimentalSettings());
        }

        /// <summary>
        /// Gets the <see cref="ICommand"/> that will perform Apply operation.
        /// </summary>
        /// <value>
        /// The <see cref="ICommand"/> that will perform Apply operation.
        /// </value>
        public ICommand ApplyCommand => this.applyCommand ?? (this.applyCommand = new RelayCommand(p0 => this.OnApply(), canExecute => !this.HasError));

        /// <summary>
        /// Gets the <see cref="ICommand"/> that will perform Cancel operation.
        /// </summary>
        /// <value>
        /// The <see cref="ICommand"/> that will perform Cancel operation.
        /// </value>
        public ICommand CancelCommand => this.cancelCommand ?? (this.cancelCommand = new RelayCommand(p0 => this.RefreshFromModel()));

        /// <summary>
        /// Each flag setter below stores through SetBackingField and, only when the stored value
        /// really changed, also raises a change notification for MaxDegreeOfParallelism, so
        /// anything bound to that count is re-evaluated after a flag toggles.
        /// </summary>
        public bool ShouldNotLoadDocsOnStart
        {
            get => this.shouldNotLoadDocsOnStart;
            set
            {
                if (this.SetBackingField(ref this.shouldNotLoadDocsOnStart, value))
                {
                    this.OnPropertyChanged(nameof(this.MaxDegreeOfParallelism));
                }
            }
        }

        public bool ShouldIgnoreServicesLoadOrder
        {
            get => this.shouldIgnoreServicesLoadOrder;
            set
            {
                if (this.SetBackingField(ref this.shouldIgnoreServicesLoadOrder, value))
                {
                    this.OnPropertyChanged(nameof(this.MaxDegreeOfParallelism));
                }
            }
        }

        public bool ShouldLoadGroupsConcurrently
        {
            get => this.shouldLoadGroupsConcurrently;
            set
            {
                if (this.SetBackingField(ref this.shouldLoadGroupsConcurrently, value))
                {
                    this.OnPropertyChanged(nameof(this.MaxDegreeOfParallelism));
                }
            }
        }

        public bool ShouldParallelLoadServices
        {
            get => this.shouldParallelLoadServices;
            set
            {
                if (this.SetBackingField(ref this.shouldParallelLoadServices, value))
                {
                    this.OnPropertyChanged(nameof(this.MaxDegreeOfParallelism));
                }
            }
        }

        public bool ShouldBackgroundLoadTasks
        {
            get => this.shouldBackgroundLoadTasks;
            set
            {
                // Same rule as the flags above, written with an early return: an unchanged value
                // raises no extra notification.
                if (!this.SetBackingField(ref this.shouldBackgroundLoadTasks, value))
                {
                    return;
                }

                this.OnPropertyChanged(nameof(this.MaxDegreeOfParallelism));
            }
        }

        public bool ShouldParallelLoadTasks
        {
            get => this.shouldParallelLoadTasks;
            set
            {
                if (!this.SetBackingField(ref this.shouldParallelLoadTasks, value))
                {
                    return;
                }

                this.OnPropertyChanged(nameof(this.MaxDegreeOfParallelism));
            }
        }

        public int MaxDegreeOfParallelism
        {
            get => this.maxDegreeOfParallelism;
            set
            {
                if (this.SetBackingField(ref this.maxDegreeOfParallelism, value))
                {
                    this.OnPropertyChanged(nameof(this.MaxDegreeOfParallelism));
                }
            }
        }

        /// <summary>
        /// Refreshes this ViewModel from the Model.
        /// </summary>
        public override void RefreshFromModel()
        {
            // These assignments go through the property setters, so each value that differs from
            // the current one raises its own notifications. The Cancel command runs this same
            // method to restore the model's values.
            this.ShouldNotLoadDocsOnStart = this.Model.ShouldNotLoadDocsOnStart;
            this.ShouldIgnoreServicesLoadOrder = this.Model.ShouldIgnoreServicesLoadOrder;
            this.ShouldLoadGroupsConcurrently = this.Model.ShouldLoadGroupsConcurrently;
            this.ShouldParallelLoadServices = this.Model.ShouldParallelLoadServices;
            this.ShouldBackgroundLoadTasks = this.Model.ShouldBackgroundLoadTasks;
            this.ShouldParallelLoadTasks = this.Model.ShouldParallelLoadTasks;
            this.MaxDegreeOfParallelism = this.Model.MaxDegreeOfParallelism;
        }

        /// <summary>
        /// Updates the Model from this ViewModel.
        /// </summary>
        public override ExperimentalSettings UpdateModel(bool updateOrCreate = true)
        {
            // With no model, updateOrCreate only decides which exception is thrown. True, the
            // default and the value used by Apply, gives NotImplementedException; false gives
            // NullReferenceException. Neither path creates a model.
            if (this.Model == null)
            {
                if (updateOrCreate)
                {
                    throw new NotImplementedException();
                }

                throw new NullReferenceException("Model cannot be null.");
            }

            // Writes onto the existing model instance and returns that same object.
            this.Model.ShouldNotLoadDocsOnStart = this.ShouldNotLoadDocsOnStart;
            this.Model.ShouldIgnoreServicesLoadOrder = this.ShouldIgnoreServicesLoadOrder;
            this.Model.ShouldParallelLoadServices = this.ShouldParallelLoadServices;
            this.Model.ShouldBackgroundLoadTasks = this.ShouldBackgroundLoadTasks;
            this.Model.ShouldParallelLoadTasks = this.ShouldParallelLoadTasks;
            this.Model.MaxDegreeOfParallelism = this.MaxDegreeOfParallelism;
            return this.Model;
        }

        /// <summary>
        /// The returned model is ignored; this runs only when the command's can-execute check
        /// passes, so not while HasError is true.
        /// </summary>
        private void OnApply()
        {
            this.UpdateModel();
        }
    }
}
