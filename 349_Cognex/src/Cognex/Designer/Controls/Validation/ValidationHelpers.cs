/*
 * Lets a view mark a WPF control as valid or invalid based on its data context, using four
 * attached properties. A control sets ValidationPath to name what it shows. When its
 * ValidationErrors value changes, a callback asks the data context, if it implements
 * IDataValidation, for the error message at that path. A non-empty message becomes the control's
 * ValidationToolTip and sets IsControlValid to false; an empty message sets IsControlValid to
 * true. The ValidationErrors value itself is never read and serves only as the trigger.
 */
using System.Windows;
using Cognex.Designer.Sequences.IDE.Internal.Windows.Validation;

namespace Cognex.Designer.Controls.Validation
{
    public abstract class ValidationHelpers
    {
        /// <summary>
        /// Static Get/Set pairs like this are what XAML needs to use each attached property.
        /// </summary>
        public static bool GetIsControlValid(UIElement element)
        {
            return (bool)element.GetValue(ValidationHelpers.IsControlValidProperty);
        }

        public static void SetIsControlValid(UIElement element, bool value)
        {
            element.SetValue(ValidationHelpers.IsControlValidProperty, value);
        }

        public static string GetValidationErrors(UIElement element)
        {
            return (string)element.GetValue(ValidationHelpers.ValidationErrorsProperty);
        }

        public static void SetValidationErrors(UIElement element, string value)
        {
            element.SetValue(ValidationHelpers.ValidationErrorsProperty, value);
        }

        public static string GetValidationPath(UIElement element)
        {
            return (string)element.GetValue(ValidationHelpers.ValidationPathProperty);
        }

        public static void SetValidationPath(UIElement element, string value)
        {
            element.SetValue(ValidationHelpers.ValidationPathProperty, value);
        }

        public static string GetValidationToolTip(UIElement element)
        {
            return (string)element.GetValue(ValidationHelpers.ValidationToolTipProperty);
        }

        public static void SetValidationToolTip(UIElement element, string value)
        {
            element.SetValue(ValidationHelpers.ValidationToolTipProperty, value);
        }

        public static readonly DependencyProperty IsControlValidProperty;
        public static readonly DependencyProperty ValidationPathProperty;
        public static readonly DependencyProperty ValidationToolTipProperty;
        public static readonly DependencyProperty ValidationErrorsProperty;

        /// <summary>
        /// Returns an empty string, which counts as valid, when e is not a FrameworkElement or its
        /// DataContext does not implement IDataValidation.
        /// </summary>
        private static string GetValidationProperty(DependencyObject e)
        {
            object dataContext = e is FrameworkElement frameworkElement ? frameworkElement.DataContext : null;
            IDataValidation dataValidation = dataContext as IDataValidation;
            if (dataValidation == null)
            {
                return string.Empty;
            }
            return dataValidation.GetErrorMessage(GetValidationPath((UIElement)e));
        }

        private static void ValidationErrorsPropertyChanged(DependencyObject e,
            DependencyPropertyChangedEventArgs o)
        {
            string property = (string)GetValidationProperty(e);
            UIElement element = e as UIElement;
            if (element == null)
            {
                return;
            }
            // The valid branch only sets IsControlValid, so the earlier ValidationToolTip value
            // stays on the element.
            if (!string.IsNullOrEmpty(property))
            {
                SetValidationToolTip(element, property);
                SetIsControlValid(element, false);
                return;
            }
            SetIsControlValid(element, true);
        }

        /// <summary>
        /// Only ValidationErrors has a change callback, so changing ValidationPath or the data
        /// context alone does not re-check. WPF also skips the callback when the new value equals
        /// the old one: setting ValidationErrors to "x" twice checks only once.
        /// </summary>
        static ValidationHelpers()
        {
            IsControlValidProperty = DependencyProperty.RegisterAttached("IsControlValid", typeof(bool),
                typeof(ValidationHelpers), new PropertyMetadata(true));
            ValidationPathProperty = DependencyProperty.RegisterAttached("ValidationPath", typeof(string),
                typeof(ValidationHelpers), new PropertyMetadata(null));
            ValidationToolTipProperty = DependencyProperty.RegisterAttached("ValidationToolTip", typeof(string),
                typeof(ValidationHelpers), new PropertyMetadata(null));
            ValidationErrorsProperty = DependencyProperty.RegisterAttached("ValidationErrors", typeof(string),
                typeof(ValidationHelpers), new PropertyMetadata(null, ValidationErrorsPropertyChanged));
        }
    }
}
