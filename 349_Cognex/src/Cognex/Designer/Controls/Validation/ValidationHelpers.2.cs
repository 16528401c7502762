/*
 * Defines WPF attached properties that show per-control validation state. A change to
 * ValidationErrors runs a callback that asks the element's DataContext, if it implements
 * IDataValidation, for a message keyed by the element's ValidationPath. The callback stores that
 * message in ValidationToolTip and sets IsControlValid from it. ValidationPath must be set before
 * ValidationErrors changes, because it is read when the callback runs.
 */
using System.Windows;

namespace Cognex.Designer.Controls.Validation
{
    public abstract class ValidationHelpers
    {
        public static bool GetIsControlValid(UIElement element)
        {
            return (bool)element.GetValue(IsControlValidProperty);
        }

        public static string GetValidationErrors(UIElement element)
        {
            return (string)element.GetValue(ValidationErrorsProperty);
        }

        public static string GetValidationPath(UIElement element)
        {
            return (string)element.GetValue(ValidationPathProperty);
        }

        public static string GetValidationToolTip(UIElement element)
        {
            return (string)element.GetValue(ValidationToolTipProperty);
        }

        public static void SetIsControlValid(UIElement element, bool value)
        {
            element.SetValue(IsControlValidProperty, value);
        }

        public static void SetValidationErrors(UIElement element, string value)
        {
            element.SetValue(ValidationErrorsProperty, value);
        }

        public static void SetValidationPath(UIElement element, string value)
        {
            element.SetValue(ValidationPathProperty, value);
        }

        public static void SetValidationToolTip(UIElement element, string value)
        {
            element.SetValue(ValidationToolTipProperty, value);
        }

        private static string GetErrorMessage(DependencyObject e)
        {
            // An element that is not a FrameworkElement, or whose DataContext lacks
            // IDataValidation, yields an empty message, which the callback treats as valid.
            IDataValidation dataValidation = (e as FrameworkElement)?.DataContext as IDataValidation;
            if (dataValidation == null)
            {
                return string.Empty;
            }
            // This cast cannot fail, because only FrameworkElements get past the null check above.
            return dataValidation.GetErrorMessage(GetValidationPath((UIElement)e));
        }

        private static void ValidationErrorsPropertyChangedCallback(DependencyObject e, DependencyPropertyChangedEventArgs o)
        {
            // The new ValidationErrors value is not used; the message always comes from the
            // DataContext lookup.
            string errorMessage = GetErrorMessage(e);
            UIElement uIElement = e as UIElement;
            if (uIElement == null)
            {
                return;
            }
            SetValidationToolTip(uIElement, errorMessage);
            // For example, a message "Required" becomes the tooltip and sets IsControlValid false,
            // while null or "" clears the tooltip and sets it true.
            if (string.IsNullOrEmpty(errorMessage))
            {
                SetIsControlValid(uIElement, true);
            }
            else
            {
                SetIsControlValid(uIElement, false);
            }
        }

        /// <summary>
        /// Defaults to true, so controls count as valid until ValidationErrors first changes.
        /// </summary>
        public static readonly DependencyProperty IsControlValidProperty = DependencyProperty.RegisterAttached("IsControlValid", typeof(bool), typeof(ValidationHelpers), new PropertyMetadata((object)true));
        public static readonly DependencyProperty ValidationPathProperty = DependencyProperty.RegisterAttached("ValidationPath", typeof(string), typeof(ValidationHelpers), new PropertyMetadata((object)null));
        public static readonly DependencyProperty ValidationToolTipProperty = DependencyProperty.RegisterAttached("ValidationToolTip", typeof(string), typeof(ValidationHelpers), new PropertyMetadata((object)null));
        /// <summary>
        /// This is the only property with a change callback: changing ValidationPath alone does not
        /// re-evaluate, and setting an equal value does not re-run it.
        /// </summary>
        public static readonly DependencyProperty ValidationErrorsProperty = DependencyProperty.RegisterAttached("ValidationErrors", typeof(string), typeof(ValidationHelpers), new PropertyMetadata((object)null, new PropertyChangedCallback(ValidationErrorsPropertyChangedCallback)));
    }
}
