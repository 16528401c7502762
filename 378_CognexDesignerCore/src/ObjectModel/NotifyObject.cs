/*
 * Supports property-change and data-error notification for bindable objects. Each property name
 * maps to at most one error string, and a null or empty name maps to the empty-string key, which
 * holds an object-level error. The error map is created lazily on the first non-empty error. Any
 * change to the map goes through OnErrorsChanged, which also raises PropertyChanged for "Item[]"
 * and HasErrors, so bindings on either are refreshed. SetBackingField gives property setters an
 * equality-checked assign-and-notify step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Core.ObjectModel
{
    public abstract class NotifyObject : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// It stays null until the first non-empty error is set. Null and an empty map both mean
        /// there are no errors.
        /// </summary>
        private IDictionary<string, string> propertyErrorMap;
		
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
		
        /// <summary>
        /// This reports false while the map has never been created.
        /// </summary>
        public virtual bool HasErrors
        {
            get
            {
                if (propertyErrorMap != null)
                {
                    return propertyErrorMap.Count > 0;
                }
                return false;
            }
        }
		
        /// <summary>
        /// The result holds at most one string, because only one error is stored per name.
        /// </summary>
        public virtual IEnumerable<string> GetErrors(string propertyName)
        {
            string propertyError = GetPropertyError(propertyName);
            if (propertyError == null)
            {
                return new string[0];
            }
            return new string[] { propertyError };
        }

        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            return GetErrors(propertyName);
        }

        protected string GetError()
        {
            return GetPropertyError(null);
        }

        /// <summary>
        /// Because of CallerMemberName, a call with no argument from inside a property getter looks
        /// up that property's own error.
        /// </summary>
        protected string GetPropertyError([CallerMemberName] string propertyName = null)
        {
            if (propertyErrorMap == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(propertyName))
            {
                propertyName = string.Empty;
            }
            string result;
            if (propertyErrorMap.TryGetValue(propertyName, out result))
            {
                return result;
            }
            return null;
        }

        protected void SetError(string error)
        {
            SetPropertyError(error, null);
        }

        /// <summary>
        /// A null or empty error clears the entry instead; for example, SetPropertyError("",
        /// "Width") removes Width's error and raises ErrorsChanged only if one existed.
        /// </summary>
        protected void SetPropertyError(string error, [CallerMemberName] string propertyName = null)
        {
            if (!string.IsNullOrEmpty(error))
            {
                if (string.IsNullOrEmpty(propertyName))
                {
                    propertyName = string.Empty;
                }
                if (propertyErrorMap == null)
                {
                    // This double-checked lock ensures only one dictionary is created; the lock
                    // covers only creation, not the write below it.
                    lock (this)
                    {
                        if (propertyErrorMap == null)
                        {
                            propertyErrorMap = new Dictionary<string, string>();
                        }
                    }
                }
                propertyErrorMap[propertyName] = error;
                OnErrorsChanged(propertyName);
                return;
            }
            ClearPropertyError(propertyName);
        }

        protected void ClearError()
        {
            ClearPropertyError(null);
        }

        protected void ClearPropertyError(string propertyName)
        {
            if (propertyErrorMap == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(propertyName))
            {
                propertyName = string.Empty;
            }
            if (propertyName == null)
            {
                return;
            }
            // ErrorsChanged is raised only when an entry was actually removed, so clearing an
            // absent error is silent.
            if (propertyErrorMap.Remove(propertyName))
            {
                OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// This raises a single ErrorsChanged with a null property name, and only when at least one
        /// error existed.
        /// </summary>
        protected void ClearErrors()
        {
            if (HasErrors)
            {
                propertyErrorMap.Clear();
                OnErrorsChanged();
            }
        }
        
        /// <summary>
        /// This returns false and raises nothing when EqualityComparer&lt;T&gt;.Default reports the
        /// values equal; for example, setting 3 over 3 gives false, while setting 4 over 3 assigns,
        /// notifies with the caller's property name and returns true.
        /// </summary>
        protected bool SetBackingField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
	protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// This takes an expression such as () =&gt; Width and raises the event for "Width".
        /// </summary>
        protected virtual void OnPropertyChanged(Expression<Func<object>> exp)
        {
            var propertyName = GetExpressionPropertyName(exp);
            OnPropertyChanged(propertyName);
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The handler is copied first, so a subscriber removed between the null check and the
            // call cannot cause a null invocation.
            var propertyChanged = PropertyChanged;
            if (propertyChanged == null)
            {
                return;
            }
            propertyChanged(this, e);
        }

        protected void OnErrorsChanged()
        {
            OnErrorsChanged(new DataErrorsChangedEventArgs(null));
        }

        protected void OnErrorsChanged(string propertyName)
        {
            OnErrorsChanged(new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The handler is captured first, then both PropertyChanged notifications fire, and only
        /// after that does ErrorsChanged fire.
        /// </summary>
        protected virtual void OnErrorsChanged(DataErrorsChangedEventArgs e)
        {
            var errorsChanged = ErrorsChanged;
            OnPropertyChanged("Item[]");
            OnPropertyChanged(nameof(HasErrors));
            if (errorsChanged != null)
            {
                errorsChanged(this, e);
            }
        }

        private static string GetExpressionPropertyName(Expression<Func<object>> exp)
        {
            // For a value-type property the lambda body is a conversion to object, so the member
            // access is unwrapped from the UnaryExpression below.
            var memberExpression = exp.Body as MemberExpression;

            if (memberExpression == null)
                memberExpression = ((UnaryExpression)exp.Body).Operand as MemberExpression;

            // If the body is neither a member access nor a conversion of one, the cast or this
            // dereference throws.
            return memberExpression.Member.Name;
        }
    }
}
