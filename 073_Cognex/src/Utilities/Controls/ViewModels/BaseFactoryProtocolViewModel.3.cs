using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Linq;
using Cognex.Foundations.Mvvm.Common;
using Cognex.Mvvm;
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels
{
    /// <summary>
    /// A base class for view models representing various factory protocol configurations.
    /// </summary>
    public abstract partial class BaseFactoryProtocolViewModel : AttachedViewModel, INotifyDataErrorInfo
    {
        /// <summary>
        /// Gets the protocol type of the view model.
        /// </summary>
        public FfpType ProtocolType { get; }

        /// <summary>
        /// Gets the error validation aggregator.
        /// </summary>
        /// <remarks>
        /// Accessible by derived view models that need to do their own validation as well.
        /// </remarks>
        protected ErrorValidation Errors { get; } = new ErrorValidation();

        /// <summary>
        /// Returns the active configuration as the result of the last applied changes.
        /// </summary>
        public FfpSettings AppliedSettings { get; set; }

        /// <summary>
        /// Raises validation needed event.
        /// </summary>
        /// <remarks>
        /// Accessible by derived view models that need to do their own validation as well.
        /// </remarks>
        protected void NotifyValidationNeeded()
        {
            // Raised with no arguments, so listeners are expected to run a validation pass and
            // call Validate with a fresh result; derived models fire it after every property
            // change.
            ValidationNeeded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when validation is required.
        /// </summary>
        public event EventHandler ValidationNeeded;

        /// <summary>
        ///     Triggers pending validation and invokes revised <see cref="ErrorsChanged" /> where appropriate.
        /// </summary>
        /// <param name="validationResult">The validation result.</param>
        public void Validate(FfpValidation validationResult)
        {
            // revalidate

            var prevProperties = new HashSet<string>(Errors.GetErroredPropertyNames());
            // Names that had errors are captured before clearing so that fields whose errors have
            // just gone away are still notified and the view can remove their error display.
            Errors.ClearErrors();

            // custom validation
            ValidateProtocolProperties(validationResult);

            // notify
            foreach (var propertyName in Errors.GetErroredPropertyNames())
            {
                // The notified set is the union of old and new errored names, e.g. old {A, B} and
                // new {B, C} notifies A, B and C.
                prevProperties.Add(propertyName);
            }
            // One notification pass after validation finishes, so the view never sees the cleared
            // state between clearing and re-adding.
            Errors.RaiseErrorChanged(prevProperties);
        }


        // INotifyDataErrorInfo Members

        /// <summary>
        /// Gets the errors for the specified property.
        /// </summary>
        /// <param name="propertyName">Name of the property to retrieve validation errors for; or
        /// null or <see cref="F:System.String.Empty" />, to retrieve entity-level errors.</param>
        /// <returns>
        /// The errors for the property.
        /// </returns>
        public IEnumerable GetErrors(string propertyName)
        {
            // Forwards to the aggregator, which also answers entity-level queries for a null or
            // empty name.
            return Errors.GetErrors(propertyName);
        }

        /// <summary>
        /// Gets a value indicating whether the entity has validation errors.
        /// </summary>
        /// <value>
        /// <c>true</c> if the entity currently has validation errors; otherwise, <c>false</c>.
        /// </value>
        public bool HasErrors => Errors.HasErrors;

        /// <summary>
        /// Occurs when the validation errors have changed for a property or for the entire entity.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            // Handlers attach straight to the aggregator, so its RaiseErrorChanged reaches view
            // subscribers without being raised again here.
            add => Errors.ErrorsChanged += value;
            remove => Errors.ErrorsChanged -= value;
        }
    }
}
