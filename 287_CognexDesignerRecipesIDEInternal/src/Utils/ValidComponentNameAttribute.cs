/*
 * Validates a string property as a component name through ObjectRegister, checking either the
 * short or the fully qualified form as chosen in the constructor, and keeps the error text that
 * the check reports.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Recipes.IDE.Internal.Utils
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ValidComponentNameAttribute : ValidationAttribute
    {
        private readonly bool _fullyQualifiedName;
        private string _errorMessage;

        public ValidComponentNameAttribute(bool fullyQualifiedName = false)
        {
            _fullyQualifiedName = fullyQualifiedName;
        }

        public override bool IsValid(object value)
        {
            // A non-string value makes this cast throw, while null is passed on as a null string.
            string valueString = (string)value;
            // Cleared first so a message left from an earlier failed check does not carry over.
            _errorMessage = null;

            if (_fullyQualifiedName)
            {
                return ObjectRegister.IsFullyQualifiedNameValid(valueString, ref _errorMessage);
            }
            else
            {
                return ObjectRegister.IsShortNameValid(valueString, ref _errorMessage);
            }
        }
    }
}
