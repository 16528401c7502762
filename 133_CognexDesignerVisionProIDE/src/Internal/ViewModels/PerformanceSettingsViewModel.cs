/*
 * Combines two child view models, one for garbage-collection settings and one for core assignment,
 * into a single performance settings page with apply and cancel commands. MEF creates it through
 * the importing constructor, which passes an IRegister to the core-assignment child. The
 * parameterless constructor works only in the WPF designer and throws otherwise. Apply runs each
 * child's apply command and is enabled only when both children allow it. Cancel reloads the
 * children, handing the GC child this view model's Model. Validation maps each child property name
 * to that child's Error text.
 */
using System;
using System.ComponentModel;
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Diagnostics.Logging;
using System.Windows.Input;
using Cognex.Designer.VisionPro.IDE;
namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    // The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;

    [Export(typeof(PerformanceSettingsViewModel))]
    internal class PerformanceSettingsViewModel : ViewModelBase<TaskSettings>, IApplyCancelCommands
    {
        /// <summary>
        /// Used only to record the exception when applying fails; the user sees a localized error
        /// dialog instead.
        /// </summary>
        private readonly ILogger _logger = LogManager.GetLogger("Designer - Performance");

        public PerformanceSettingsViewModel()
        {
            // Builds children without a register so the designer gets non-null bindings.
            if (WpfApplication.IsInDesignMode())
            {
                this.GcSettings = new GcSettingsViewModel();
                this.CoreAssignmentSettings = new CoreAssignmentViewModel();
            }
            else
            {
                throw new NotSupportedException("Can only load default constructor in Design Mode.");
            }
        }

        [ImportingConstructor]
        public PerformanceSettingsViewModel(IRegister register)
        {
            this.GcSettings = new GcSettingsViewModel();
            this.CoreAssignmentSettings = new CoreAssignmentViewModel(register);

            // apply and cancel
            //  - apply updates our model
            //  - cancel refreshes us from the model
            this.ApplyCommand = new RelayCommand(p =>
            {
                // Any exception from either child's apply is caught here, logged at debug level
                // and shown in an error dialog, so the command does not throw to the UI.
                try
                {
                    this.UpdateModel(false);
                }
                catch (Exception ex)
                {
                    this._logger.DebugException("Unable to apply performance settings changes.", ex);
                    MessageBoxHelper.ShowError(Resources.UnableToApplyPerformanceSettingsChanges, Resources.Error);
                }
            },
            p =>    (this.GcSettings.ApplyCommand.CanExecute(p) 
                    && this.CoreAssignmentSettings.ApplyCommand.CanExecute(p)));

            // Cancel is always enabled and discards edits by reloading both children.
            this.CancelCommand = new RelayCommand(p => this.RefreshFromModel(), p => true);
        }
        public ICommand ApplyCommand { get; }
        public ICommand CancelCommand { get; }


        public CoreAssignmentViewModel CoreAssignmentSettings
        {
            get { return this._coreAssignmentSettings; }
            set { SetBackingField(ref this._coreAssignmentSettings, value); }
        }

        private CoreAssignmentViewModel _coreAssignmentSettings;

        public GcSettingsViewModel GcSettings
        {
            get { return this._gcSettings; }
            set { SetBackingField(ref this._gcSettings, value); }
        }
        private GcSettingsViewModel _gcSettings;

        /// <inheritdoc/>
        public override void RefreshFromModel()
        {
            this.GcSettings.SetModel(this.Model);
            // The core-assignment child gets no model here; its own cancel command reloads it.
            this.CoreAssignmentSettings.CancelCommand.Execute(null);
        }

        /// <inheritdoc/>
        public override TaskSettings UpdateModel(bool updateOrCreate = true)
        {
            // GC settings are applied before core assignment, so if the GC apply throws, core
            // assignment is not applied. The updateOrCreate argument is not used, and the same
            // Model instance is returned.
            this.GcSettings.ApplyCommand.Execute(null);
            this.CoreAssignmentSettings.ApplyCommand.Execute(null);
            return this.Model;
        }

        /// <inheritdoc/>
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = null;

            // Names are matched by exact string, and any other name leaves null and counts as
            // valid. For example, GcSettings with Error "" returns true, since IsNullOrEmpty
            // treats empty as no error.
            if (propertyName == "CoreAssignmentSettings")
            {
                errorMessage = this.CoreAssignmentSettings.Error;
            }
            else if (propertyName == "GcSettings")
            {
                errorMessage = this.GcSettings.Error;
            }

            return string.IsNullOrEmpty(errorMessage);
        }

    }
}
