/*
 * Keeps an editable copy of the model's telemetry flag for a settings view. RefreshFromModel
 * copies the flag from the model, and UpdateModel writes it back. Apply runs UpdateModel only
 * while HasError is false, and Cancel drops edits by reloading from the model.
 */
using System;
using System.Composition;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    [Export(typeof(TelemetrySettingsViewModel))]
    public class TelemetrySettingsViewModel: ViewModelBase<TelemetrySettings>, IApplyCancelCommands
    {
        #region private fields

        private bool isTelemetryEnabled;
        private ICommand applyCommand;
        private ICommand cancelCommand;
        #endregion

        #region properties

        public bool IsTelemetryEnabled
        {
            get => isTelemetryEnabled;
            set => SetBackingField(ref isTelemetryEnabled, value);
        }

        public override void RefreshFromModel()
        {
            IsTelemetryEnabled = Model.IsTelemetryEnabled;
        }

        public override TelemetrySettings UpdateModel(bool updateOrCreate = true)
        {
            // Fails before any write if no model is attached.
            if (Model == null)
                throw new NullReferenceException("Model");

            Model.IsTelemetryEnabled = IsTelemetryEnabled;
            return Model;
        }

        /// <summary>
        /// Each command is created on first access and the same instance is returned after that.
        /// </summary>
        public ICommand ApplyCommand => applyCommand ?? (applyCommand = new RelayCommand(obj => UpdateModel(), obj => !this.HasError));

        public ICommand CancelCommand => cancelCommand ?? (cancelCommand = new RelayCommand(obj => RefreshFromModel()));
        #endregion
    }
}
