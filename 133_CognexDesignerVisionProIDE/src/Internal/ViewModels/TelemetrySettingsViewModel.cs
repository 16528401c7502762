/*
 * Keeps one telemetry setting in sync between an editable property and a TelemetrySettings model,
 * with apply and cancel commands for a settings page. Apply copies the property into the model,
 * while cancel reloads the property from the model and drops unsaved edits.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    using System;
    using System.Composition;
    using System.Windows.Input;
    using Cognex.Designer.Implementation;
    using Cognex.Designer.UI.Utils;
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;

    [Export(typeof(TelemetrySettingsViewModel))]
    public class TelemetrySettingsViewModel : ViewModelBase<TelemetrySettings>, IApplyCancelCommands
    {
        private bool isTelemetryEnabled;
        private ICommand commandApply;
        private ICommand commandCancel;

        public bool IsTelemetryEnabled
        {
            get
            {
                return this.isTelemetryEnabled;
            }
            set
            {
                this.SetBackingField(ref this.isTelemetryEnabled, value, nameof(IsTelemetryEnabled));
            }
        }

        public override void RefreshFromModel()
        {
            // Reads Model with no null check, so the model must be set before a refresh or cancel.
            this.IsTelemetryEnabled = Model.IsTelemetryEnabled;
        }

        public override TelemetrySettings UpdateModel(bool updateOrCreate = true)
        {
            // Without a model there is nothing to update: asking to create one is not supported,
            // and a plain update reports the missing model, so both paths throw.
            if (this.Model == null)
            {
                if (updateOrCreate)
                {
                    throw new NotSupportedException();
                }
                else
                {
                    throw new NullReferenceException(Resources.ExceptionNullModel);
                }
            }

            this.Model.IsTelemetryEnabled = this.IsTelemetryEnabled;
            return this.Model;
        }
        /// <summary>
        /// Each command is built on first read and reused afterwards.
        /// </summary>
        public ICommand ApplyCommand
        {
            get
            {
                if (this.commandApply == null)
                {
                    // Apply runs only while HasError is false, and the updated model it returns is
                    // discarded.
                    this.commandApply = new RelayCommand(arg => this.UpdateModel(), arg => !this.HasError);
                }

                return this.commandApply;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (this.commandCancel == null)
                {
                    this.commandCancel = new RelayCommand(arg => this.RefreshFromModel());
                }

                return this.commandCancel;
            }
        }
    }
}
