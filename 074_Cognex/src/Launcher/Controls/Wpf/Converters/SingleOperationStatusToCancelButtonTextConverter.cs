/*
 * Picks the text for an operation status control's button in a one-way binding. A status that has
 * not started shows the plain cancel text, and a completed one shows the close text. A running
 * status shows the cancel text, or, when the binding parameter is a non-blank string, a formatted
 * cancel text built from that string.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using Cognex.Launcher.Controls.ViewModels;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    /// <summary>
    /// Converts a <see cref="SingleOperationStatus"/> to an
    /// appropriate <see cref="string"/> to be used on the
    /// button's content in an <see cref="OperationStatusControl"/>.
    /// </summary>
    public class SingleOperationStatusToCancelButtonTextConverter :
        BaseOneWayConverter<SingleOperationStatusToCancelButtonTextConverter,
                            SingleOperationStatus, string>
    {
        #region Overrides of BaseOneWayConverter<SingleOperationStatusToCancelButtonTextConverter,SingleOperationStatus,string>

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string Convert(SingleOperationStatus value, object parameter, CultureInfo culture)
        {
            // A null or non-string parameter becomes an empty prefix, so the running case never
            // formats with null.
            if (!(parameter is string prefix))
            {
                prefix = string.Empty;
            }
            switch (value)
            {
                case SingleOperationStatus.OperationNotStarted:
                    return Properties.Resources._Cancel;
                case SingleOperationStatus.OperatingRunning:
                    // A whitespace-only prefix counts as blank, so "  " still gives the plain
                    // cancel text.
                    if (string.IsNullOrWhiteSpace(prefix))
                    {
                        return Properties.Resources._Cancel;
                    }
                    else
                    {
                        return string.Format(Properties.Resources._Cancel0, prefix);
                    }
                case SingleOperationStatus.OperationCompleted:
                    return Properties.Resources._Close;
                default:
                    // Any other value, such as an integer cast to the enum, throws instead of
                    // returning text.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
        #endregion
    }
}
