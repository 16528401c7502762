using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Cognex.Extensions;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels.Common
{
    /// <summary>Provides the standard implementation for data validation.</summary>
    public class ErrorValidation : INotifyDataErrorInfo
    {
        private readonly BaseViewModel m_Owner;
        private readonly Dictionary<string, ICollection<string>> m_Errors;
        private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;

        /// <summary>Initializes a new instance of the validation.</summary>
        /// <param name="owner">The object requesting the validation.</param>
        public ErrorValidation(BaseViewModel owner)
        {
            m_Owner = owner;

            m_Errors = new Dictionary<string, ICollection<string>>();
        }

        
        #region INotifyDataErrorInfo Implementation
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            add
            {
                var eh = m_ErrorsChanged;
                EventHandler<DataErrorsChangedEventArgs> initial;

                // Lock-free subscribe: retry until no other thread swapped the delegate between
                // the read and the exchange, so no concurrent add is lost.
                do
                {
                    initial = eh;
                    var combined = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(initial, value);
                    eh = Interlocked.CompareExchange(ref m_ErrorsChanged, combined, initial);
                } while (eh != initial);
            }
            remove
            {
                var eh = m_ErrorsChanged;
                EventHandler<DataErrorsChangedEventArgs> initial;

                // Same retry loop as add, so a concurrent add or remove is never overwritten.
                do
                {
                    initial = eh;
                    var combined = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(initial, value);
                    eh = Interlocked.CompareExchange(ref m_ErrorsChanged, combined, initial);
                } while (eh != initial);
            }
        }

        /// <summary>Gets a value indicating if the underlying object has validation errors</summary>
        public bool HasErrors
        {
            // True as soon as any key exists, even a property whose list holds no errors.
            get { return m_Errors.Count > 0; }
        }

        /// <summary>Gets the validation errors for the given property.</summary>
        /// <param name="propertyName">The name of the property. If <see langword="null"/> or <see cref="string.Empty"/>, returns the entity-level errors.</param>
        /// <returns>A collection of errors, or <see langword="null"/> if there are no errors.</returns>
        public IEnumerable GetErrors(string propertyName)
        {
            ICollection<string> errors;
            // Whitespace-only names map to the entity-level key, matching how Add stores general
            // errors.
            if (string.IsNullOrWhiteSpace(propertyName))
                propertyName = string.Empty;

            // Returns null rather than an empty collection when the property has no entry.
            m_Errors.TryGetValue(propertyName, out errors);
            return errors;
        }

        /// <summary>Gets the names of properties that currently have errors.</summary>
        /// <returns>A collection of property names.</returns>
        /// <remarks>
        /// Includes <see cref="string.Empty"/> in the list if there are entity-level errors.
        /// </remarks>
        public IEnumerable<string> GetErroredPropertyNames()
        {
            // Live key collection; adding or clearing errors while enumerating it throws.
            return m_Errors.Keys;
        }

        /// <summary>Adds an entity-level validation error to the list.</summary>
        /// <param name="errorText">The validation error.</param>
        public void AddGeneralError(string errorText)
        {
            Add(string.Empty, errorText);
        }

        /// <summary>Adds a validation error to the list.</summary>
        /// <param name="name">The name of the property. If <see langword="null"/> or <see cref="string.Empty"/>, treats as an entity-level validation error.</param>
        /// <param name="errorText">The validation error.</param>
        public void Add(string name, string errorText)
        {
            // Only null is normalized here; a whitespace name gets its own key, which GetErrors
            // can never reach.
            if (name == null)
                name = string.Empty;

            // Duplicate texts are kept, so adding the same error twice reports it twice.
            var errors = m_Errors.GetOrAdd(name, () => new List<string>());
            errors.Add(errorText);
        }

        /// <summary>Clears all validation errors.</summary>
        public void ClearErrors()
        {
            // Raises no event; callers must call RaiseErrorChanged for the affected names
            // afterwards.
            m_Errors.Clear();
        }

        /// <summary>Fires the <see cref="ErrorsChanged"/> event for the given properties</summary>
        /// <param name="propertyNames">The names of the properties to fire notifications for.</param>
        public void RaiseErrorChanged(params string[] propertyNames)
        {
            RaiseErrorChanged((IEnumerable<string>)propertyNames);
        }

        /// <summary>Fires the <see cref="ErrorsChanged"/> event for the given properties</summary>
        /// <param name="propertyNames">The names of the properties to fire notifications for.</param>
        public void RaiseErrorChanged(IEnumerable<string> propertyNames)
        {
            // Snapshot the delegate so a concurrent unsubscribe cannot null it between check and
            // call.
            var eh = m_ErrorsChanged;
            if (eh == null)
                return;

            foreach (var propertyName in propertyNames)
            {
                // The owner view model is the sender, so bindings see errors on the object they
                // watch.
                eh(m_Owner, new DataErrorsChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
