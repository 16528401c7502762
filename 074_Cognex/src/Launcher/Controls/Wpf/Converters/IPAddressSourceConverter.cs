using System;
using System.Globalization;
using System.Windows;
using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    /// <summary>
    /// <see cref="BaseConverter{TClassType}"/> for converting <see cref="IPAddressSource"/>
    /// values to and from <see cref="bool"/> values. 
    /// </summary>
    public class IPAddressSourceConverter : BaseConverter<IPAddressSourceConverter,
                                                                ViewModels.IPAddressSource, bool>
    {
        #region Overrides of BaseConverter<IPAddressSourceConverter,IPAddressSource,bool>

        // Convert if the value's source is the same as the value
        // provided in the parameter
        /// <inheritdoc />
        /// <remarks>
        /// Returns <see langword="true" /> if <paramref name="value"/> is equal to the
        /// <see cref="IPAddressSource"/> in <paramref name="parameter"/>.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Convert(ViewModels.IPAddressSource value, object parameter, CultureInfo culture)
        {
            // The unboxing cast needs the parameter to be an IPAddressSource; a null or a plain
            // string from markup throws here.
            var expectedValue = (ViewModels.IPAddressSource)parameter;

            // Each radio option binds with its own parameter, so exactly one option reads true for
            // any given source.
            return value == expectedValue;
        }
        // If the result is false, the source of the IP address selected
        // is the other one than the source in the parameter
        /// <inheritdoc />
        /// <remarks>
        /// If <paramref name="value"/> is <see langword="true"/>, returns the value from
        /// <paramref name="parameter"/>. Otherwise, returns the opposite value from
        /// <paramref name="parameter"/>.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ViewModels.IPAddressSource ConvertBack(bool value, object parameter,
                                                               CultureInfo culture)
        {
            // Like Convert, this unboxing throws unless the parameter holds an IPAddressSource.
            var newSource = (ViewModels.IPAddressSource)parameter;
            if (value)
            {
                return newSource;
            }

            // Only Constant and Automatic are assumed. Clearing the Constant option selects
            // Automatic, and clearing any other source selects Constant.
            return (newSource == ViewModels.IPAddressSource.Static)
                       ? ViewModels.IPAddressSource.Dynamic
                       : ViewModels.IPAddressSource.Static;
        }
        #endregion
    }
}
