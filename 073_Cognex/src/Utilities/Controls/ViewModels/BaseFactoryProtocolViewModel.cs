/*
 * Tracks validation errors for a protocol view model in an ErrorValidation store and exposes them
 * through INotifyDataErrorInfo. Derived classes raise ValidationNeeded when their values change. A
 * listener then calls Validate with an FfpValidation result, which clears the store and lets the
 * derived ValidateProtocolProperties refill it and set fields on the result. ErrorsChanged is then
 * raised for every property that had errors before or after the call. AppliedSettings is a plain
 * stored value that derived classes set in LoadSettings and compare against their current values.
 */
using Cognex.Foundations.Mvvm.Common;
using Cognex.Utilities.Controls.ViewModels.Common;
using Cognex.Utilities.Sdk.InSightController;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Cognex.Utilities.Controls.ViewModels
{
    public abstract partial class BaseFactoryProtocolViewModel : Cognex.Mvvm.AttachedViewModel, INotifyDataErrorInfo
    {
        public Cognex.Utilities.Sdk.InSightController.FfpType ProtocolType
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.protocolType;
            }
        }

        /// <summary>
        /// Shared error store: GetErrors, HasErrors and ErrorsChanged all forward to it, so the
        /// interface reports exactly what Validate leaves here.
        /// </summary>
        protected Cognex.Foundations.Mvvm.Common.ErrorValidation Errors
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.errorValidation;
            }
        }

        /// <summary>
        /// The field is read once by the null-conditional call, so a handler removed on another
        /// thread between the check and the call cannot cause a null invocation. With no
        /// subscribers nothing happens.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void NotifyValidationNeeded()
        {
            this.validationNeeded?.Invoke(this, global::System.EventArgs.Empty);
        }

        /// <summary>
        /// Lock-free subscription: the new handler is combined with the current list, and the swap
        /// only succeeds if the field is unchanged. Otherwise the loop retries with the newer list,
        /// so concurrent subscriptions are not lost.
        /// </summary>
        public event global::System.EventHandler ValidationNeeded
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                global::System.EventHandler current, previous, combined;
                current = this.validationNeeded;
                do
                {
                    previous = current;
                    combined = (global::System.EventHandler)global::System.Delegate.Combine(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange<global::System.EventHandler>(ref this.validationNeeded, combined, previous);
                }
                while (!global::System.Object.ReferenceEquals(current, previous));
            }

            // Mirrors add with the same compare-exchange retry. Removing a handler that was never
            // added leaves the list unchanged.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                global::System.EventHandler current, previous, remaining;
                current = this.validationNeeded;
                do
                {
                    previous = current;
                    remaining = (global::System.EventHandler)global::System.Delegate.Remove(previous, value);
                    current = global::System.Threading.Interlocked.CompareExchange<global::System.EventHandler>(ref this.validationNeeded, remaining, previous);
                }
                while (!global::System.Object.ReferenceEquals(current, previous));
            }
        }

        /// <summary>
        /// The order matters: previously errored names are captured before ClearErrors. This lets a
        /// property whose error was just fixed still be notified. For example, errors on A before
        /// and on B after raise changes for both A and B.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Validate(Cognex.Utilities.Sdk.InSightController.FfpValidation validationResult)
        {
            global::System.Collections.Generic.HashSet<global::System.String> errors;
            // Snapshot taken before the store is cleared; after ClearErrors the old names would be
            // gone.
            errors = new System.Collections.Generic.HashSet<global::System.String>(this.Errors.GetErroredPropertyNames());
            this.Errors.ClearErrors();
            // Derived classes add their property errors here and set fields such as
            // RestartRequired on the passed result.
            this.ValidateProtocolProperties(validationResult);
            foreach (global::System.String propertyName in this.Errors.GetErroredPropertyNames())
            {
                errors.Add(propertyName);
            }
            // The HashSet union means a property that errored both before and after is passed only
            // once.
            this.Errors.RaiseErrorChanged(errors);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            return this.Errors.GetErrors(propertyName);
        }

        public bool HasErrors
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.Errors.HasErrors;
            }
        }

        public event global::System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                this.Errors.ErrorsChanged += value;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                this.Errors.ErrorsChanged -= value;
            }
        }

        /// <summary>
        /// The setter only assigns and raises no property change notification.
        /// </summary>
        public Cognex.Utilities.Sdk.InSightController.FfpSettings AppliedSettings
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.appliedSettings;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.appliedSettings = value;
            }
        }
    }
}
