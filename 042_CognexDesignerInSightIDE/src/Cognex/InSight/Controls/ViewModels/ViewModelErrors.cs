using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// The validation errors of a view model's properties, for its INotifyDataErrorInfo: one error a property,
    /// set or cleared, and ErrorsChanged raised (with the view model as sender) whenever a property's error changes.
    /// </summary>
    public class ViewModelErrors
    {
        private readonly object owner;
        private readonly Dictionary<string, string> errors = new Dictionary<string, string>();

        public ViewModelErrors(object owner)
        {
            this.owner = owner;
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public bool HasErrors => errors.Count > 0;

        /// <summary>
        /// The error of the property named, or of every property when no name is given.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                return errors.Values.ToList();
            return errors.TryGetValue(propertyName, out var error) ? new[] { error } : Enumerable.Empty<string>();
        }

        /// <summary>
        /// Records the error of the property named, or clears it when the error equals the sentinel (the value that means "no error").
        /// </summary>
        public void SetErrorOrClearIfErrorIsSentinal(string error, string sentinel, string propertyName)
        {
            bool changed;
            if (error == sentinel)
            {
                changed = errors.Remove(propertyName);
            }
            else
            {
                changed = !errors.TryGetValue(propertyName, out var old) || old != error;
                errors[propertyName] = error;
            }

            if (changed)
                ErrorsChanged?.Invoke(owner, new DataErrorsChangedEventArgs(propertyName));
        }
    }
}
