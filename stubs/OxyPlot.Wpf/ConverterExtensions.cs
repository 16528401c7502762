// Stands in for OxyPlot.Wpf's converter extensions: the plot library's colour turned into a WPF colour, channel by channel.
using System.Windows.Media;

namespace OxyPlot.Wpf
{
    public static class ConverterExtensions
    {
        public static Color ToColor(this OxyColor c)
        {
            return Color.FromArgb(c.A, c.R, c.G, c.B);
        }
    }
}
