using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Recipes.IDE.Internal.Utils
{
    public abstract class ValidatableObject : NotifyObject, IValidatableObject, INotifyDataErrorInfo
    {
        private readonly Dictionary<string, List<ValidationResult>> _errors;
        private readonly List<ValidationResult> _entityLevelErrors;

        /// <summary>Gets or sets whether or not this instance is "dirty".</summary>
        private bool _isDirty;

        /// <summary>
        /// Per-type cache of validated properties, shared by all instances. It is filled on first
        /// use for each concrete type and never refreshed, so attributes are read once per type.
        /// Access is not locked.
        /// </summary>
        private static readonly Dictionary<Type, Dictionary<string, PropertyInfo>> KnownProperties =
            new Dictionary<Type, Dictionary<string, PropertyInfo>>();

        protected ValidatableObject()
        {
            _errors = new Dictionary<string, List<ValidationResult>>();
            _entityLevelErrors = new List<ValidationResult>();
        }

        #region INotifyDataErrorInfo Members

        /// <summary>Gets all validation errors joined together.</summary>
        public string Error
        {
            get
            {
                if (!HasErrors)
                    return null;

                var sb = new StringBuilder();
                foreach (var kvp in _errors)
                {
                    var errors = kvp.Value.Select(vr => vr.ErrorMessage);

                    sb.AppendLine(string.Join(Environment.NewLine, errors));
                }

                foreach (var vr in _entityLevelErrors)
                    sb.AppendLine(string.Join(Environment.NewLine, $"{vr}"));

                // Trim removes the trailing newline left by the last AppendLine.
                return sb.ToString().Trim();
            }
        }

        /// <summary>Gets whether or not this instance has validation errors.</summary>
        public bool HasErrors
            => _errors.Any() || _entityLevelErrors.Any();

        /// <summary>Gets whether or not the properties of this instance have been modified without saving.</summary>
        public bool IsDirty
        {
            get => _isDirty;
            protected set
            {
                // The notification is raised only when the flag really changes.
                if (_isDirty == value)
                    return;

                _isDirty = value;
                OnPropertyChanged(nameof(IsDirty));
            }
        }

        /// <summary>
        /// Gets the error(s) for the specified Property. If the Property is valid, this returns an empty List.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public IEnumerable GetErrors(string propertyName)
        {
            // A null or empty name asks for whole-object errors, as INotifyDataErrorInfo defines;
            // only entity-level errors are yielded, not property errors.
            if (string.IsNullOrEmpty(propertyName))
            {
                foreach (var error in _entityLevelErrors)
                    yield return error;
            }
            else
            {
                if (_errors.ContainsKey(propertyName))
                    foreach (var error in _errors[propertyName])
                        yield return error;
            }
        }

        public IEnumerable GetErrors(Expression<Func<object>> propertyExpression)
        {
            // A null expression is treated like an empty name and yields the entity-level errors.
            if (propertyExpression == null)
                return GetErrors(string.Empty);

            var propertyName = PropertyName(propertyExpression);
            return GetErrors(propertyName);
        }

        #endregion

        #region IValidatableObject Members

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            if (validationContext == null)
                throw new ArgumentNullException(nameof(validationContext));

            // A null or empty MemberName revalidates every attributed property and rebuilds the
            // entity-level errors.
            if (string.IsNullOrEmpty(validationContext.MemberName))
                ValidateAll();
            else
                ValidateProperty(validationContext.MemberName);

            // Returns every stored error, property-level and entity-level, not only those for
            // MemberName.
            return InternalValidateAll();
        }

        /// <summary>
        /// Override this to provide custom validation specific to this entire instance.
        /// </summary>
        /// <returns></returns>
        protected virtual IEnumerable<ValidationResult> GetEntityLevelErrors()
        {
            yield break;
        }

        #endregion

        /// <summary>Sets the provided property.</summary>
        /// <param name="propertyExpression">Expression representing the property that is changing.</param>
        /// <param name="field">Reference to the field holding the current value of the property.</param>
        /// <param name="newValue">The value that is intended to be set on the property.</param>
        /// <param name="ignoreIsDirty">Ignores setting isDirty on the base class if not modified until saved.</param>
        /// <param name="otherPropertiesToNotifyExpressions">Expressions of other properties to notify.</param>
        /// <typeparam name="T">The data type nof the property.</typeparam>
        /// <returns>True if the property was set.</returns>
        protected bool Set<T>(Expression<Func<object>> propertyExpression, ref T field, T newValue,
            bool ignoreIsDirty = false, params Expression<Func<object>>[] otherPropertiesToNotifyExpressions)
        {
            var propertyName = PropertyName(propertyExpression);
            var otherPropertiesToNotify =
                otherPropertiesToNotifyExpressions.Select(PropertyName).ToArray();

            return Set(propertyName, ref field, newValue, ignoreIsDirty, otherPropertiesToNotify);
        }

        /// <summary>
        /// Call this to set the property. This method will call OnPropertyChanged for the "propertyName" and any other
        /// names provided in the "otherPropertiesToNotify" array.
        /// </summary>
        /// <param name="propertyName">The name of the property to be set.</param>
        /// <param name="field">The backing field to store a potentially new value.</param>
        /// <param name="newValue">The new value of the property.</param>
        /// <param name="ignoreIsDirty">Ignores setting isDirty on the base class.</param>
        /// <param name="otherPropertiesToNotify">
        /// Additional property names to raise OnPropertyChanged for (e.g. calculated properties.)
        /// </param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        protected bool Set<T>(string propertyName, ref T field, T newValue, bool ignoreIsDirty = false,
            params string[] otherPropertiesToNotify)
        {
            // An equal value returns false before anything else, so no validation, no change
            // notification and no dirty flag are raised for it.
            if (EqualityComparer<T>.Default.Equals(field, newValue))
                return false;

            // Only public instance properties carrying at least one ValidationAttribute are found
            // here; any other name, including a calculated property, skips validation but is still
            // assigned and notified.
            var pi = GetProperty(GetType(), propertyName);
            if (pi != null)
                Validate(propertyName, newValue);

            // The field is written before OnPropertyChanged so that handlers reading the property
            // see the new value.
            field = newValue;
            OnPropertyChanged(propertyName);

            // With ignoreIsDirty set, IsDirty is left as it was; it is not cleared.
            if (!ignoreIsDirty)
                IsDirty = true;

            foreach (var opc in otherPropertiesToNotify)
                OnPropertyChanged(opc);

            return true;
        }

        #region Validation

        protected void Validate(string propertyName, object newValue)
        {
            var context = new ValidationContext(this) { MemberName = propertyName };
            var results = new List<ValidationResult>();

            if (Validator.TryValidateProperty(newValue, context, results))
            {
                // A valid property has no key at all, so HasErrors stays false once all properties
                // pass.
                if (_errors.ContainsKey(propertyName))
                    _errors.Remove(propertyName);
            }
            else
            {
                if (!_errors.ContainsKey(propertyName))
                    _errors.Add(propertyName, null);

                // The list from TryValidateProperty replaces any earlier errors for the property
                // rather than adding to them.
                _errors[propertyName] = results;
            }

            // Raised on every validation, even when the property was valid before and is still
            // valid.
            OnErrorsChanged(propertyName);
        }

        private static string PropertyName(Expression<Func<object>> propertyExpression)
        {
            // A value-type property inside Func<object> is wrapped in a Convert node, so the
            // member is unwrapped from the UnaryExpression. A body that is neither form fails with
            // an exception here.
            var body = propertyExpression.Body as MemberExpression ??
                       ((UnaryExpression)propertyExpression.Body).Operand as MemberExpression;
            return body.Member.Name;
        }

        /// <summary>Landing point for internally validating this instance.</summary>
        /// <remarks>Repackaged for IValidatableObject.</remarks>
        /// <returns></returns>
        private IEnumerable<ValidationResult> InternalValidateAll()
        {
            foreach (var e in _errors)
                foreach (var innerError in e.Value)
                    yield return innerError;

            foreach (var entityError in _entityLevelErrors)
                yield return entityError;
        }

        private static Dictionary<string, PropertyInfo> GetKnownProperties(Type t)
        {
            if (!KnownProperties.ContainsKey(t))
            {
                var knownProperties = new Dictionary<string, PropertyInfo>();

                var entityType = t.GetProperties(BindingFlags.Public | BindingFlags.Instance);

                foreach (var pi in entityType)
                {
                    // Check the property for at least one validation attribute, if there is at least one, add it the list of validation properties
                    if (pi.GetCustomAttributes(typeof(ValidationAttribute), true).Any())
                        knownProperties.Add(pi.Name, pi);
                }

                KnownProperties.Add(t, knownProperties);
            }

            return KnownProperties[t];
        }

        private static PropertyInfo GetProperty(Type t, string propertyName)
            => propertyName == null ? null :
                GetKnownProperties(t).ContainsKey(propertyName) ?
                    GetKnownProperties(t)[propertyName] : null;

        private void ValidateProperty(string propertyName)
        {
            var pi = GetProperty(GetType(), propertyName);
            if (pi == null)
                return;

            var newValue = pi.GetValue(this);
            Validate(propertyName, newValue);
        }

        private void ValidateAll()
        {
            foreach (var kvp in GetKnownProperties(GetType()))
                ValidateProperty(kvp.Key);

            // Entity-level errors are rebuilt only here, so they reflect the last whole-object
            // validation and are not refreshed by Set. No ErrorsChanged is raised for them.
            _entityLevelErrors.Clear();

            _entityLevelErrors.AddRange(GetEntityLevelErrors());
        }

        #endregion
    }
}
