/*
 * Converts between WPF System.Windows.Media.Color and CjsColor by copying the four byte channels.
 * ConvertFrom builds a CjsColor from a Color, and ConvertTo rebuilds the Color.
 */
using System;
using System.Windows.Media;
using System.Globalization;
using System.ComponentModel;
namespace Cognex.Designer.WebHMI.Controls
{
    internal class ColorTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, global::System.Type sourceType)
        {
            return sourceType == typeof(Color);
        }
        
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A null input gives a fresh CjsColor instead of failing the unboxing cast below.
            if (value == null)
            {
                return new CjsColor();
            }
            Color v0 = (Color)value;
            CjsColor v1 = new CjsColor();
            v1.R = v0.R;
            v1.G = v0.G;
            v1.B = v0.B;
            v1.A = v0.A;
            return v1;
        }
        
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(Color);
        }
        
        /// <summary>
        /// destinationType is not checked here, and any value that is not a CjsColor, null
        /// included, gives null.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            CjsColor cjsColor = value as CjsColor;
            if (cjsColor == null)
            {
                return null;
            }
            // FromArgb takes alpha first, so the channels are reordered. For example, R 255, G 0,
            // B 0, A 128 gives a half-transparent red.
            return Color.FromArgb(cjsColor.A, cjsColor.R, cjsColor.G, cjsColor.B);
        }
    }
}
