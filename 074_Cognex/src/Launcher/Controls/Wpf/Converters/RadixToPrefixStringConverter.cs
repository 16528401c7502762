using System;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    /// <summary>
    /// <see cref="BaseOneWayConverter{TClassType,TFromType,TToType}"/> that
    /// converts a <see cref="int"/> representing a radix to the radix prefix
    /// for that value, where the mapped values are:
    /// <list type="bullet">
    /// <item>
    /// <description>8 maps to ⍓</description>
    /// </item>
    /// <item>
    /// <description>10 maps to <see langword="null"/></description>
    /// </item>
    /// <item>
    /// <description>16 maps to 0x</description>
    /// </item>
    /// </list>
    /// </summary>
    public class RadixToPrefixStringConverter :
        BaseOneWayConverter<RadixToPrefixStringConverter, int, string>
    {
        #region Overrides of BaseConverter<RadixToPrefixStringConverter,int,string>

        /// <inheritdoc />
        /// <remarks>
        /// <para>
        /// Converts an <see cref="int"/> representing a radix to the radix prefix
        /// for that value, where the mapped values are:
        /// <list type="bullet">
        /// <item>
        /// <description>8 maps to ⍓</description>
        /// </item>
        /// <item>
        /// <description>10 maps to <see langword="null"/></description>
        /// </item>
        /// <item>
        /// <description>16 maps to 0x</description>
        /// </item>
        /// </list>
        /// </para>
        /// <para>
        /// NOTE: If the provided value is anything else, returns
        /// <see langword="null"/>
        /// </para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string Convert(int radix, object parameter, CultureInfo culture)
        {
            // The result is a string resource, so the prefix text for 16 and 8 comes from
            // resources and can differ by culture.
            switch (radix)
            {
                case 16:
                    return Properties.Resources._00;

                case 8:
                    return Properties.Resources._major;

                // Decimal has no prefix. Returning null leaves the bound text empty, the same as
                // for any radix that is not listed.
                case 10:
                    return null;

                default:
                    return null;
            }
        }

        #endregion
    }
}
