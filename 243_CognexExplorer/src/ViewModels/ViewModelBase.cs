/*
 * Base for view models that supplies property change notification and per-property validation
 * errors for data binding. RaiseAndSetIfChanged stores a value and notifies only when it differs
 * under the default equality comparer. SetError keeps at most one message per property, replacing
 * it or, with a null message, clearing it. It then raises ErrorsChanged and a change of HasErrors.
 * GetErrors returns null for an empty or unknown property name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using Cognex.Explorer.Internal.TypeExtensions;

namespace Cognex.Explorer.ViewModels
{
    public class ViewModelBase : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        private readonly IDictionary<string, ICollection<string>> _errors = new Dictionary<string, ICollection<string>>();
        /// <summary>
        /// True while any property holds an entry; entries are removed when SetError gets a null
        /// message, so clearing the last error turns this false.
        /// </summary>
        public bool HasErrors => _errors.Count > 0;
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        public event PropertyChangedEventHandler PropertyChanged;
        public IEnumerable GetErrors(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName) ||
                !_errors.ContainsKey(propertyName))
            {
                return null;
            }

            return _errors[propertyName];
        }
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        protected bool RaiseAndSetIfChanged<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        protected void SetError<T>(Expression<Func<T>> propertyExpression, string errorMessage)
        {
            if (propertyExpression == null)
            {
                return;
            }

            var propertyName = propertyExpression.GetPropertyName();
            // Expressions that resolve to no name are ignored without raising any event.
            if (string.IsNullOrEmpty(propertyName))
            {
                return;
            }

            // The old entry is always dropped first, so a property never holds more than the
            // latest message.
            if (_errors.ContainsKey(propertyName))
            {
                _errors.Remove(propertyName);
            }

            if (errorMessage != null)
            {
                _errors.Add(propertyName, new List<string>
                {
                    errorMessage
                });
            }

            RaiseValidationError(propertyName);
            // The string argument binds to the private string overload, not the expression one.
            RaisePropertyChanged("HasErrors");
        }
        protected virtual void RaisePropertyChanged<T>(Expression<Func<T>> expression)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(expression.GetPropertyName()));
        }

        private void RaiseValidationError(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }
        private void RaisePropertyChanged(string propertyName)
        {
            // Copied to a local so a handler removed between the check and the call does not cause
            // a null invocation.
            var handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
