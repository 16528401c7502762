using Cognex.Designer.Core.ObjectModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Text;

namespace Cognex.Designer.Recipes.IDE.Internal.Utils
{
    public abstract class ValidatableObject : NotifyObject, IValidatableObject, INotifyDataErrorInfo
    {
        /// <summary>
        /// Holds the property-level errors for the current entity
        /// </summary>
        private readonly Dictionary<string, List<ValidationResult>> _errorCache;

        /// <summary>
        /// Holds the entity-level errors for the current entity
        /// </summary>
        private readonly List<ValidationResult> _entityLevelErrors;

        private bool _isDirty;

        /// <summary>
        /// Caches, per type, the public properties that have one or more <see cref="ValidationAttribute"/>s.
        /// </summary>
        private static readonly Dictionary<Type, Dictionary<string, PropertyInfo>> _typesValidatePropertiesCache;

        static ValidatableObject()
        {
            _typesValidatePropertiesCache = new Dictionary<Type, Dictionary<string, PropertyInfo>>();
        }

        protected ValidatableObject()
        {
            _errorCache = new Dictionary<string, List<ValidationResult>>();
            _entityLevelErrors = new List<ValidationResult>();
        }

        #region Implementation of INotifyDataErrorInfo

        /// <summary>
        /// Aggregates the property-level errors from the cache, followed by any entity-level errors.
        /// </summary>
        /// <returns></returns>
        public string Error
        {
            get
            {
                // Returns null rather than an empty string when the object has no errors.
                if (HasErrors == false)
                {
                    return null;
                }

                StringBuilder result = new StringBuilder();

                // property-level errors
                foreach (KeyValuePair<string, List<ValidationResult>> errors in _errorCache)
                {
                    var errorMessages = errors.Value.Select(vr => vr.ErrorMessage);
                    result.AppendLine(string.Join(Environment.NewLine, errorMessages));
                }

                // entity-level errors
                if (_entityLevelErrors.Any())
                {
                    foreach (ValidationResult vr in _entityLevelErrors)
                    {
                        result.AppendLine(string.Join(Environment.NewLine, vr));
                    }
                }

                // Trim removes the trailing newline that the last AppendLine leaves behind.
                return result.ToString().Trim();
            }
        }

        /// <summary>
        /// Returns <c>true</c> if there are any property-level or entity-level errors, otherwise <c>false</c>.
        /// </summary>
        /// <returns></returns>
        public bool HasErrors
        {
            get
            {
                // return false if there are no property or entity level errors
                if (_errorCache.Any(kvp => kvp.Value != null && kvp.Value.Any()) || _entityLevelErrors.Any())
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Indicates a flag set when an instance becomes dirty (e.g. when setting a value inside a
        /// <see cref="Set{T}(string, ref T, T, bool, string[])"/> method).
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
            protected set
            {
                // PropertyChanged fires only on an actual transition, so repeated edits raise
                // IsDirty once.
                if (_isDirty != value)
                {
                    _isDirty = value;
                    OnPropertyChanged("IsDirty");
                }
            }
        }

        /// <summary>
        /// Gets the specified <paramref name="propertyName"/>'s errors, or the entity-level errors
        /// if no property name is supplied.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns><c>IEnumerable</c></returns>
        public IEnumerable GetErrors(string propertyName)
        {
            // Following the INotifyDataErrorInfo convention, a null or empty name requests the
            // entity-level errors. A name with no cached errors yields an empty sequence.
            if (string.IsNullOrEmpty(propertyName))
            {
                // return the entity-level errors
                foreach (ValidationResult vr in _entityLevelErrors)
                {
                    yield return vr;
                }
            }
            else
            {
                // return the errors for the property
                if (_errorCache.ContainsKey(propertyName) && _errorCache[propertyName] != null &&
                    _errorCache[propertyName].Any())
                {
                    foreach (ValidationResult vr in _errorCache[propertyName])
                    {
                        yield return vr;
                    }
                }
            }
        }

        public IEnumerable GetErrors(Expression<Func<object>> propertyExpression)
        {
            // A null expression is treated the same as an empty name and returns the entity-level
            // errors.
            if (propertyExpression == null)
                return GetErrors(string.Empty);
            else
            {
                var propertyName = GetPropertyName(propertyExpression);
                return GetErrors(propertyName);
            }
        }

        #endregion

        #region Implementation of IValidatableObject

        /// <summary>
        /// Determines whether the specified object is valid using the validation context. Also adds any validation errors to the <see cref="_errorCache"/>
        /// and raises the errors changed notification.
        /// </summary>
        /// <param name="validationContext"></param>
        /// <returns></returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            if (validationContext == null)
                throw new ArgumentNullException("ValidationContext");

            // With no member name, every attributed property is revalidated and entity-level
            // errors are recomputed. With a member name, only that property is checked and the
            // entity-level errors are left unchanged.
            if (string.IsNullOrEmpty(validationContext.MemberName))
            {
                // validate ALL properties
                // property-level validations
                // iterate over each property (by name) in the type (through reflection)
                foreach (KeyValuePair<string, PropertyInfo> kvp in GetPropertiesWithValidationAttributes(GetType()))
                {
                    ValidateProperty(kvp.Key);
                }

                // entity-level validation       
                _entityLevelErrors.Clear();
                _entityLevelErrors.AddRange(GetEntityLevelErrors());
            }
            else
            {
                // validate SPECIFIC property
                ValidateProperty(validationContext.MemberName);
            }

            // This sequence is lazy and reads the live collections when enumerated. Changing the
            // errors while it is being enumerated throws InvalidOperationException.
            return GetErrors();
        }

        /// <summary>
        /// Returns a <c>list of <see cref="ValidationResult"/>s</c> holding the any entity level (non-property) errors..
        /// </summary>
        /// <returns>IEnumerable&lt;System.ComponentModel.DataAnnotations.ValidationResult&gt;.</returns>
        protected virtual IEnumerable<ValidationResult> GetEntityLevelErrors()
        {
            // implement this method in derived classes to check any entity level errors
            yield break;
        }

        #endregion

        #region Validation

        /// <summary>
        /// Attempts to set the property and call OnPropertyChanged, which will also trigger validation.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyExpression"></param>
        /// <param name="field"></param>
        /// <param name="newValue"></param>
        /// <param name="ignoreIsDirty"></param>
        /// <param name="otherPropertiesToNotifyExpressions"></param>
        /// <returns></returns>
        protected bool Set<T>(Expression<Func<object>> propertyExpression, ref T field, T newValue, bool ignoreIsDirty = false, params Expression<Func<object>>[] otherPropertiesToNotifyExpressions)
        {
            string propertyName = GetPropertyName(propertyExpression);
            // Each expression must take the form () => Property, as required by GetPropertyName.
            string[] otherPropertiesToNotify = otherPropertiesToNotifyExpressions.Select(expr => GetPropertyName(expr)).ToArray();
            return Set(propertyName, ref field, newValue, ignoreIsDirty, otherPropertiesToNotify);
        }

        /// <summary>
        /// Attemtps to set the property and call OnPropertyChanged, which will also trigger validation.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyName"></param>
        /// <param name="field"></param>
        /// <param name="newValue"></param>
        /// <param name="ignoreIsDirty"></param>
        /// <param name="otherPropertiesToNotify"></param>
        /// <returns></returns>
        protected bool Set<T>(string propertyName, ref T field, T newValue, bool ignoreIsDirty = false, params string[] otherPropertiesToNotify)
        {
            // An equal value is a no-op. It returns false and raises no notification, no
            // validation and no dirty flag.
            if (EqualityComparer<T>.Default.Equals(field, newValue))
                return false;

            // Only properties carrying a ValidationAttribute are validated here, so other
            // properties never raise ErrorsChanged. The check runs before the field is assigned
            // and receives newValue explicitly, because the backing field still holds the old
            // value at this point. ErrorsChanged is therefore raised before PropertyChanged.
            if (GetValidationPropertyInfo(GetType(), propertyName) != null)
                Validate(propertyName, newValue);
            field = newValue;

            OnPropertyChanged(propertyName);
            // Passing ignoreIsDirty leaves the flag as it was. It does not reset the flag to
            // false.
            if (!ignoreIsDirty)
            {
                IsDirty = true;
            }

            // Dependent properties are notified after the dirty flag is set, so handlers see the
            // updated IsDirty.
            foreach (var i in otherPropertiesToNotify)
            {
                OnPropertyChanged(i);
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Validate the property
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="newValue">The new value.</param>
        protected void Validate(string propertyName, object newValue)
        {
            var context = new ValidationContext(this) { MemberName = propertyName };

            var results = new List<ValidationResult>();
            bool isValid = Validator.TryValidateProperty(newValue, context, results);
            if (isValid)
            {
                // the property is valid; clear any previous errors for it
                if (_errorCache.ContainsKey(propertyName))
                {
                    _errorCache.Remove(propertyName);
                }
            }
            else
            {
                // The new results replace any earlier list for this property rather than merging
                // with it.
                _errorCache[propertyName] = results;
            }

            // Raised whether the property passed or failed, so bound views also clear errors that
            // have just been fixed.
            OnErrorsChanged(propertyName);
        }

        /// <summary>
        /// Alternative syntax for retrieving property name from an expression
        /// property definition: () => PropertyName
        /// </summary>
        /// <param name="propertyExpression"></param>
        /// <returns></returns>
        private static string GetPropertyName(Expression<Func<object>> propertyExpression)
        {
            // A reference-type property such as () => Name gives a MemberExpression directly. A
            // value-type property such as () => Count is boxed to object, which wraps the member
            // in a Convert UnaryExpression. Any other expression shape throws.
            var memberExpression = propertyExpression.Body as MemberExpression;
            if (memberExpression == null)
                memberExpression = ((UnaryExpression)propertyExpression.Body).Operand as MemberExpression;

            return memberExpression.Member.Name;
        }

        /// <summary>
        /// Returns the entity-level errors followed by the property-level errors
        /// currently held for this instance.
        /// </summary>
        /// <returns><c>IEnumerable of <see cref="ValidationResult"/>s</c>, which contain the error message as well as which properties had errors.</returns>
        private IEnumerable<ValidationResult> GetErrors()
        {
            // return entity-level errors
            foreach (ValidationResult entityErrors in _entityLevelErrors)
            {
                yield return entityErrors;
            }

            // return property-level errors
            foreach (KeyValuePair<string, List<ValidationResult>> errors in _errorCache)
            {
                foreach (ValidationResult propertyError in errors.Value)
                {
                    yield return propertyError;
                }
            }
        }

        private static Dictionary<string, PropertyInfo> GetPropertiesWithValidationAttributes(Type type)
        {
            // Results are cached per runtime type, so each derived type is reflected over only
            // once. Attributes inherited from overridden base properties count as well.
            if (!_typesValidatePropertiesCache.ContainsKey(type))
            {
                // query all public properties and return just the ones with validation attributes
                var props = new Dictionary<string, PropertyInfo>();

                foreach (var propertyInfo in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    var attributes = propertyInfo.GetCustomAttributes(typeof(ValidationAttribute), inherit: true);
                    if (attributes.Any())
                    {
                        props.Add(propertyInfo.Name, propertyInfo);
                    }
                }

                _typesValidatePropertiesCache.Add(type, props);
            }

            return _typesValidatePropertiesCache[type];
        }

        private static PropertyInfo GetValidationPropertyInfo(Type type, string propertyName)
        {
            // Dictionary lookups throw on a null key, so a null name is treated as "not
            // validated".
            if(propertyName == null)
            {
                return null;
            }

            var valProps = GetPropertiesWithValidationAttributes(type);

            return valProps.ContainsKey(propertyName) ? valProps[propertyName] : null;
        }

        private void ValidateProperty(string propertyName)
        {
            PropertyInfo propInfo = GetValidationPropertyInfo(GetType(), propertyName);

            if (propInfo == null)
            {
                return;
            }

            // Validates the value currently stored, read through reflection, rather than a pending
            // value.
            var newValue = propInfo.GetValue(this);

            Validate(propertyName, newValue);
        }
    }
}
