/*
 * A WPF ValidationRule for a whole BindingGroup: it takes the group's first item, casts it to T,
 * runs the replaceable ValidateObject delegate on it, and raises ValidationSuccessful when the
 * result is valid. The default delegate accepts every object.
 */
using System;
using System.Windows.Controls;
using Cognex.Designer.IDE.Controls.Properties;

namespace Cognex.Designer.IDE.Controls.Common
{
    using Resources = Cognex.Designer.IDE.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public class DynamicValidationRule<T> : ValidationRule
                                            where T : class
    {
        public delegate ValidationResult ValidateObjectDelegate(T obj);
        public delegate void ValidationSuccessfulEventHandler(T obj);

        /// <summary>
        /// A public field that callers overwrite with their own check; Validate calls it directly,
        /// so setting it to null makes validation throw.
        /// </summary>
        public ValidateObjectDelegate ValidateObject;
        public event ValidationSuccessfulEventHandler ValidationSuccessful;

        public DynamicValidationRule()
        {
            ValidateObject = obj => new ValidationResult(true, string.Empty);
        }        

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            string message = string.Empty;

            var bindingGroup = value as System.Windows.Data.BindingGroup;

            if (bindingGroup == null)
            {
                // Fails when the rule is attached to a single binding, where value is not a
                // BindingGroup.
                return new ValidationResult(false, Resources.FailedToCreateABindingGroup.Trim());
            }
            
            if (bindingGroup.Items == null || bindingGroup.Items.Count <= 0)
            {
                return new ValidationResult(false, Resources.BindingGroupHasNoItems.Trim());
            }
          
            // Only the first item of the group is validated; any further items are ignored.
            var obj = bindingGroup.Items[0] as T;

            if (obj == null)
            {
                return new ValidationResult(false, ("Expected to find BindingGroup item of type " + typeof(T).Name + ".").Trim());
            }
                        
            var v = ValidateObject(obj);

            // The event fires only for a valid result, after the delegate has run and before that
            // result is returned.
            if (v.IsValid && ValidationSuccessful != null)
            {
                ValidationSuccessful(obj);
            }

            return v;
        }
    }
}
