using System;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    /// <summary>
    /// <see cref="BaseConverter{TClassType}"/> for inverting <see cref="bool"/> values.
    /// <see cref="Convert(bool,object,CultureInfo)"/> and <see cref="ConvertBack(bool,object,CultureInfo)"/>
    /// will always return the opposite of the inputted value.
    /// </summary>
    public class InvertedBooleanConverter : BaseConverter<InvertedBooleanConverter, bool, bool>
    {
        #region Overrides of BaseConverter<InvertedBooleanConverter,bool,bool>

        /// <inheritdoc />
        /// <remarks>
        /// Returns the opposite of <paramref name="value"/>.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Convert(bool value, object parameter, CultureInfo culture)
        {
            // Inverting twice gives back the original value, so a two-way binding through this
            // converter round-trips without loss.
            return !value;
        }

        /// <inheritdoc />
        /// <remarks>
        /// Returns the opposite of <paramref name="value"/>.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool ConvertBack(bool value, object parameter, CultureInfo culture)
        {
            // Uses the same negation as Convert, which keeps Convert and ConvertBack exact
            // inverses of each other.
            return !value;
        }
        #endregion
    }
}
