using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>
    /// <para>
    /// This ViewModel handles displaying and modifying factory protocol settings.
    /// </para>
    /// </summary>
    [SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
    public abstract partial class BaseFactoryProtocolViewModel : AttachedViewModel, INotifyDataErrorInfo
    {
        /// <summary>
        /// Indicates this object's FfpType.
        /// </summary>
        public FfpSettings.FfpType ProtocolType { get; }

        /// <summary>
        /// Holds validation errors.
        /// </summary>
        protected ErrorValidation Errors { get; }

        /// <summary>
        /// Lets anyone listening know that validation is needed.
        /// </summary>
        protected void NotifyValidationNeeded() => ValidationNeeded?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// <para>
        /// Raised after this viewModel has changed state that would affect validation (a property changing).
        /// </para>
        /// </summary>
        /// <remarks>
        /// <para>
        /// <see cref="NotifyValidationNeeded()"/> must be caled after performing the action so this event will get raised.
        /// </para>
        /// </remarks>
        public event EventHandler ValidationNeeded;

        /// <summary>
        /// Performs the validation, storing errors in <see cref="Errors" /> so they can be accessed via <see cref="GetErrors" />.
        /// Raises <see cref="ErrorsChanged"/> for every property with errors in <see cref="Errors"/> or with invalid validation errors.
        /// </summary>
        /// <param name="validationResult"> The validation results. </param>
        public void Validate(FfpValidation validationResult)
        {
            // first, we need to clear any errors we had previously
            var erroredPropertyNames = new HashSet<string>(Errors.GetErroredPropertyNames());

            // The previously errored names were captured first so that properties whose errors are
            // now gone still get ErrorsChanged raised and the form clears their old messages.
            Errors.ClearErrors();
            ValidateProtocolProperties(validationResult);

            // The union of old and new errored names is raised once, so a property that stays
            // errored is not notified twice.
            foreach (var propertyName in Errors.GetErroredPropertyNames())
            {
                erroredPropertyNames.Add(propertyName);
            }

            // finally raise the errors changed for the properties with validation errors
            Errors.RaiseErrorChanged(erroredPropertyNames);
        }

        /// <inheritdoc />
        public IEnumerable GetErrors(string propertyName) => Errors.GetErrors(propertyName);

        /// <inheritdoc />
        public bool HasErrors => Errors.HasErrors;

        /// <summary>
        /// Raised if an error in a property changes.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            // Handlers are attached directly to Errors, so RaiseErrorChanged reaches form
            // subscribers without this class re-raising the event.
            add => Errors.ErrorsChanged += value;
            remove => Errors.ErrorsChanged -= value;
        }

        /// <summary>Initializes the protocol view model of <paramref name="type"/> for its dialog.</summary>
        protected BaseFactoryProtocolViewModel(FactoryProtocolsViewModel parent, FfpSettings.FfpType type) : base(parent)
        {
            ProtocolType = type;
            Errors = new ErrorValidation(this);
        }

        /// <summary>Writes this protocol's fields into the settings.</summary>
        public abstract void StoreSettings(FfpSettings settings);

        /// <summary>Reads this protocol's fields from the settings.</summary>
        public abstract void LoadSettings(FfpSettings settings);

        /// <summary>Adds to <see cref="Errors"/> the errors of this protocol's fields.</summary>
        protected abstract void ValidateProtocolProperties(FfpValidation validationResult);
    }

    /// <summary>
    /// A ViewModel for profinet settings.
    /// </summary>
    public class ProfinetViewModel : BaseFactoryProtocolViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfinetViewModel"/> class.
        /// </summary>
        /// <param name="parent">Gets or sets the parent <see cref="FactoryProtocolsViewModel"/>.</param>
        public ProfinetViewModel(FactoryProtocolsViewModel parent) : base(parent, FfpSettings.FfpType.ProfiNet)
        {
        }

        /// <summary>
        /// Gets or sets whether the station name should be used.
        /// </summary>
        public bool UseProfiStationName
        {
            // Values live in the bag under the property name, so renaming the property changes its
            // storage key.
            get => GetBaggedField<bool>(nameof(this.UseProfiStationName));
            set => SetBaggedField(value, name: nameof(this.UseProfiStationName));
        }

        /// <summary>
        /// Gets or sets the station name.
        /// </summary>
        public string ProfiStationName
        {
            get => GetBaggedField<string>(nameof(ProfiStationName));
            set => SetBaggedField(value, name: nameof(ProfiStationName));
        }

        /// <summary>
        /// Notifies the control that validation is needed after a property changes.
        /// </summary>
        /// <param name="propertyName">The updated property's name.</param>
        protected override void OnAfterPropertyChanged(string propertyName)
        {
            base.OnAfterPropertyChanged(propertyName);
            // Every property change, including those made by LoadSettings, raises
            // ValidationNeeded, so loading both fields triggers two validation requests.
            NotifyValidationNeeded();
        }

        /// <inheritdoc />
        public override void StoreSettings(FfpSettings settings)
        {
            // The protocol section is replaced with a new instance rather than edited in place, so
            // nothing from earlier settings survives.
            settings.ProtocolType = FfpSettings.FfpType.ProfiNet;
            var protocolSettings = new ProfinetSettings();
            protocolSettings.UseStationName = this.UseProfiStationName;
            // Blank or whitespace-only names are stored as null, so an empty text box and a
            // missing name produce the same settings.
            protocolSettings.StationName = string.IsNullOrWhiteSpace(this.ProfiStationName)
                ? null
                : this.ProfiStationName;

            settings.ProfinetSettings = protocolSettings;
        }

        /// <inheritdoc />
        public override void LoadSettings(FfpSettings settings)
        {
            // When the settings carry no Profinet section, the current field values are kept
            // rather than reset.
            if (settings.ProfinetSettings != null)
            {
                this.UseProfiStationName = settings.ProfinetSettings.UseStationName;
                // The name is copied as stored, so a null saved by StoreSettings loads back as
                // null rather than an empty string.
                this.ProfiStationName = settings.ProfinetSettings.StationName;
            }
        }

        /// <inheritdoc />
        protected override void ValidateProtocolProperties(FfpValidation ffpValidation)
        {
            if (ffpValidation.InvalidStationName)
            {
                // The error is keyed on ProfiStationName so the form shows it beside the station
                // name field, not on the use-name checkbox.
                Errors.Add(nameof(this.ProfiStationName), Properties.Resources.InvalidStationName);
            }
        }
    }

    /// <summary>
    /// ViewModel for protocols with only one setting.
    /// </summary>
    public class SimpleProtocolViewModel : BaseFactoryProtocolViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleProtocolViewModel" /> class.
        /// </summary>
        /// <param name="parent"> The parent <see cref="FactoryProtocolsViewModel"/>. </param>
        /// <param name="type">The type of factory protocol this is.</param>
        public SimpleProtocolViewModel(FactoryProtocolsViewModel parent, FfpSettings.FfpType type) : base(parent, type)
        {
        }

        /// <inheritdoc />
        public override void StoreSettings(FfpSettings settings)
        {
            // Only the protocol type is written; any protocol-specific sections already in
            // settings are left untouched.
            settings.ProtocolType = this.ProtocolType;
        }

        /// <inheritdoc />
        public override void LoadSettings(FfpSettings settings)
        {
            // No extra settings to load
        }

        /// <inheritdoc/>
        protected override void ValidateProtocolProperties(FfpValidation validationResult) {
            // No properties to validate
        }
    }
}
