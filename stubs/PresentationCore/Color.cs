// Stands in for the framework assembly PresentationCore: its colour type System.Windows.Media.Color (an ARGB colour),
// which the project converter makes from stored bytes and writes into JSON, where the framework's colour converter
// writes it as text, "#AARRGGBB".
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows.Media
{
    [TypeConverter(typeof(ColorConverter))]
    public struct Color
    {
        public byte A { get; set; }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
        }
    }

    /// <summary>A colour as text: "#AARRGGBB".</summary>
    public sealed class ColorConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Color color)
            {
                return color.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
