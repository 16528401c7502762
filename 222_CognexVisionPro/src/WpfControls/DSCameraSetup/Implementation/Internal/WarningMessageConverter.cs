namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;
    using System;
    using System.Data;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Cognex.VisionPro.Implementation.Resources;

    /// <summary>
    /// Provides a localized warning text from an <see cref="ImageFifoStatus"/> value.
    /// </summary>
    [ValueConversion(typeof(CogMotionInputConstants), typeof(Visibility))]
    public class WarningMessageConverter : StrongTypedConverterBase<ImageFifoStatus, string>
    {
        #region Public Methods

        /// <summary>
        /// Backward conversion is not supported.
        /// </summary>
        /// <param name="value">The localized warning text.</param>
        /// <param name="targetType">The target <see cref="Type" />.</param>
        /// <param name="parameter">The optional parameter.</param>
        /// <param name="culture">The target <see cref="CultureInfo" />.</param>
        /// <returns>Never returns; always throws <see cref="NotSupportedException"/>.</returns>
        protected override ImageFifoStatus ConvertValueBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter only feeds display text, so a bound target that tries to write the
            // text back gets this exception.
            throw new NotSupportedException("Backward conversion is not supported.");
        }

        /// <summary>
        /// Converts an <see cref="ImageFifoStatus"/> value to its localized warning text.
        /// </summary>
        /// <param name="value">The <see cref="ImageFifoStatus"/> value to convert.</param>
        /// <param name="targetType">The target <see cref="Type" />.</param>
        /// <param name="parameter">The optional parameter.</param>
        /// <param name="culture">The target <see cref="CultureInfo" />.</param>
        /// <returns>The localized warning text for the given status.</returns>
        protected override string ConvertValue(ImageFifoStatus value, Type targetType, object parameter, CultureInfo culture)
        {
            // NetworkError is tested first, so a status that has both a network error and a full
            // queue shows only the network warning.
            if (value.HasFlag(ImageFifoStatus.NetworkError))
            {
                return CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkWarnNetworkError");
            }

            // Either queue-full flag gives the same text; a status with none of the checked flags,
            // including the zero value, falls through to the unknown warning.
            return (
                value.HasFlag(ImageFifoStatus.SoftwareQueueFull) ||
                value.HasFlag(ImageFifoStatus.HardwareQueueFull))
                ? CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkWarnQueueFull")
                : CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkWarnUnknown");
        }

        #endregion
    }
}
