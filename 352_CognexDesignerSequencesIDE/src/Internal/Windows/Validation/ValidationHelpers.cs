/*
 * Defines WPF attached properties that tie a control to a validation path and show the outcome as
 * a validity flag and a tooltip. Any change to ValidationErrors on an element runs
 * ValidationErrorsChanged. That handler ignores the new value and asks the element's DataContext,
 * when it implements IDataValidation, for the message at the element's ValidationPath. An empty
 * message sets IsControlValid to true; otherwise the message becomes ValidationToolTip and
 * IsControlValid is set to false.
 */
using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.Validation
{
    public static class ValidationHelpers
    {
        public static readonly DependencyProperty ValidationPathProperty;

        public static readonly DependencyProperty ValidationToolTipProperty;

        public static readonly DependencyProperty IsControlValidProperty;

        public static readonly DependencyProperty ValidationErrorsProperty;

        /// <summary>
        /// Each property is registered under nameof of its field, so the registered names keep the
        /// "Property" suffix.
        /// </summary>
        static ValidationHelpers()
        {
            // Only this property has a change callback; the other three are plain storage that the
            // callback and bindings read or write.
            ValidationErrorsProperty = DependencyProperty.RegisterAttached(
                nameof(ValidationErrorsProperty),
                typeof(string),
                typeof(ValidationHelpers),
                new PropertyMetadata(null, ValidationHelpers.ValidationErrorsChanged));

            // Defaults to true, so an element counts as valid until a non-empty message is found.
            IsControlValidProperty = DependencyProperty.RegisterAttached(
                nameof(IsControlValidProperty),
                typeof(bool),
                typeof(ValidationHelpers),
                new PropertyMetadata(true));

            ValidationPathProperty = DependencyProperty.RegisterAttached(
                nameof(ValidationPathProperty),
                typeof(string),
                typeof(ValidationHelpers),
                new PropertyMetadata(null));

            ValidationToolTipProperty = DependencyProperty.RegisterAttached(
                nameof(ValidationToolTipProperty),
                typeof(string),
                typeof(ValidationHelpers),
                new PropertyMetadata(null));
        }

        public static void SetValidationErrors(UIElement element, string value)
        {
            element.SetValue(ValidationErrorsProperty, value);
        }

        public static string GetValidationErrors(UIElement element)
        {
            return (string)element.GetValue(ValidationErrorsProperty);
        }

        public static void SetValidationPath(UIElement element, string value)
        {
            element.SetValue(ValidationPathProperty, value);
        }

        public static string GetValidationPath(UIElement element)
        {
            return (string)element.GetValue(ValidationPathProperty);
        }

        public static void SetValidationToolTip(UIElement element, string value)
        {
            element.SetValue(ValidationToolTipProperty, value);
        }

        public static string GetValidationToolTip(UIElement element)
        {
            return (string)element.GetValue(ValidationToolTipProperty);
        }

        public static void SetIsControlValid(UIElement element, bool value)
        {
            element.SetValue(IsControlValidProperty, value);
        }

        public static bool GetIsControlValid(UIElement element)
        {
            return (bool)element.GetValue(IsControlValidProperty);
        }

        /// <summary>
        /// e.NewValue is not read; setting ValidationErrors only acts as a trigger to query the
        /// DataContext again.
        /// </summary>
        private static void ValidationErrorsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var message = GetValidationErrorMessage(d);
            if (!(d is UIElement element))
            {
                return;
            }

            // In the valid case only IsControlValid is changed, and ValidationToolTip keeps
            // whatever it held before.
            if (string.IsNullOrEmpty(message))
            {
                SetIsControlValid(element, true);
                return;
            }

            SetValidationToolTip(element, message);
            SetIsControlValid(element, false);
        }

        /// <summary>
        /// Returns an empty string when the element is not a FrameworkElement or its DataContext is
        /// not IDataValidation, and the caller treats that result as valid.
        /// </summary>
        private static string GetValidationErrorMessage(DependencyObject d)
        {
            if (!(d is FrameworkElement frameworkElement))
            {
                return string.Empty;
            }

            if (!(frameworkElement.DataContext is IDataValidation dataValidation))
            {
                return string.Empty;
            }

            // The path comes from ValidationPath on the same element and is null when that
            // property was never set.
            return (string)dataValidation.GetErrorMessage(GetValidationPath(d as UIElement));
        }
    }
}
