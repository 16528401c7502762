using System;
using System.Globalization;
using System.Windows;
using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    /// <summary>
    /// Converts a <see cref="Cognex.Launcher.Controls.ViewModels.SingleOperationStatus"/> value
    /// to a <see cref="Visibility"/> value for use in UI. Only
    /// <see cref="Cognex.Launcher.Controls.ViewModels.SingleOperationStatus.OperatingRunning"/> or
    /// <see cref="Cognex.Launcher.Controls.ViewModels.SingleOperationStatus.OperationCompleted"/>
    /// operations should have a visible UI.
    /// </summary>
    public class PrimaryOperationStatusToVisibilityConverter : BaseConverter<PrimaryOperationStatusToVisibilityConverter,
                                                                                    object, Visibility>
    {
        #region Overrides of BaseConverter<PrimaryOperationStatusToVisibilityConverter,object,Visibility>

        /// <inheritdoc />
        /// <remarks>
        /// Returns <see cref="Visibility.Collapsed"/> if <paramref name="value"/> is
        /// <see cref="Cognex.Launcher.Controls.ViewModels.SingleOperationStatus.OperationNotStarted"/>; otherwise,
        /// returns <see cref="Visibility.Visible"/>.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Visibility Convert(object value, object parameter, CultureInfo culture)
        {
            // The value is typed as object, but this cast still needs a boxed
            // SingleOperationStatus; a null value throws here.
            var status = (ViewModels.SingleOperationStatus)value;

            // Every status other than None shows the control, CancellationPending included, so a
            // cancel that is still running stays visible.
            return (status != ViewModels.SingleOperationStatus.OperationNotStarted)
                       ? Visibility.Visible
                       : Visibility.Collapsed;
        }

        /// <inheritdoc />
        /// <remarks>
        /// Will always return <see cref="DependencyProperty.UnsetValue"/>.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object ConvertBack(Visibility value, object parameter,
                                           CultureInfo culture)
        {
            // UnsetValue tells the binding that no value is produced, so the source property is
            // never written back.
            return DependencyProperty.UnsetValue;
        }
        #endregion
    }
}
