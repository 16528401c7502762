/*
 * Shows a success indicator, a failure indicator or neither, driven by the ValidationState
 * dependency property. Whenever the property changes, the WPF change callback routes to
 * UpdateResultVisibility, which sets the visibility of both named elements from the XAML. The
 * constructor applies the default state once because WPF raises no change callback for a default
 * value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Cognex.Launcher.Controls.ViewModels.Common;

namespace Cognex.Launcher.Controls.Wpf.Controls
{
    /// <summary>
    /// Interaction logic for ValidationResultControl.xaml
    /// </summary>
    public partial class ValidationResultControl : UserControl
    {
        /// <summary>
        /// The validation state dependency property.
        /// </summary>
        public static readonly DependencyProperty ValidationStateProperty =
            DependencyProperty.Register(nameof(ValidationState), typeof(CurrentValidationState),
                typeof(ValidationResultControl), new PropertyMetadata(CurrentValidationState.Unvalidated, HandleValidationStateChanged));

        /// <summary>
        /// Constructor.
        /// </summary>
        public ValidationResultControl()
        {
            // This must run first because it creates ValidationSuccess and ValidationFail, which
            // UpdateResultVisibility reads.
            InitializeComponent();

            // The default Unvalidated raises no callback, so both indicators are collapsed here
            // explicitly.
            UpdateResultVisibility();
        }

        /// <summary>
        /// Holds/sets the current state of validation.
        /// </summary>
        public CurrentValidationState ValidationState
        {
            get => (CurrentValidationState) GetValue(ValidationStateProperty);
            // Bindings and styles bypass this setter, so any logic belongs in
            // HandleValidationStateChanged, which WPF invokes only when the value actually
            // changes.
            set => SetValue(ValidationStateProperty, value);
        }

        /// <summary>
        /// Updates visibility of the control due to current state.
        /// </summary>
        private static void HandleValidationStateChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e)
        {
            ((ValidationResultControl) dependencyObject).UpdateResultVisibility();
        }

        /// <summary>
        /// Updates visibility of the control due to current state.
        /// </summary>
        private void UpdateResultVisibility()
        {
            // Each case sets both elements, so at most one is visible and no earlier state
            // lingers.
            switch (ValidationState)
            {
                case CurrentValidationState.Unvalidated:
                    ValidationSuccess.Visibility = Visibility.Collapsed;
                    ValidationFail.Visibility = Visibility.Collapsed;
                    break;
                case CurrentValidationState.Successful:
                    ValidationSuccess.Visibility = Visibility.Visible;
                    ValidationFail.Visibility = Visibility.Collapsed;
                    break;
                case CurrentValidationState.Errored:
                    ValidationSuccess.Visibility = Visibility.Collapsed;
                    ValidationFail.Visibility = Visibility.Visible;
                    break;
                default:
                    // Any value outside the three cases, such as an integer cast to the enum,
                    // throws instead of keeping the previous visibility.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
