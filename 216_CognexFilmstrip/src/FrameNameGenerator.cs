using System.Globalization;
using System.Text.RegularExpressions;
using Cognex.Filmstrip.Helpers;

namespace Cognex.Filmstrip
{
    /// <summary>
    /// Reads and changes the two parts of a frame's file name (without extension), as
    /// <see cref="FileHelper"/> writes it: the frame name up to the first underscore and a counter of
    /// four or five digits after the last one ("016_00003" is frame "016", counter 3). New counters
    /// are written with five digits.
    /// </summary>
    public class FrameNameGenerator
    {
        private static readonly Regex CounterSuffix = new Regex(@"_(\d{4,5})$");

        public static string GetFrameNameFrom(string fileName) => FileHelper.GetFrameNameFromFilename(fileName);

        /// <summary>The counter at the end of the name, or null when the name has none.</summary>
        public static uint? GetFrameCounterFrom(string fileName)
        {
            var m = CounterSuffix.Match(fileName ?? string.Empty);
            return m.Success ? uint.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : (uint?)null;
        }

        private static readonly Regex TimeStamp = new Regex(@"\d{4}-\d{2}-\d{2}_\d{2}-\d{2}-\d{2}(\.\d+)?");

        /// <summary>
        /// The recording time written in the name as "yyyy-MM-dd_HH-mm-ss" with optional fractions of
        /// a second ("2024-01-05_09-30-12.4"), or null when the name has none.
        /// </summary>
        public static string GetTimeStampFrom(string fileName)
        {
            var m = TimeStamp.Match(fileName ?? string.Empty);
            return m.Success ? m.Value : null;
        }

        /// <summary>Puts <paramref name="frameName"/> before the first underscore; the rest stays.</summary>
        public static string ReplaceFrameName(string fileName, string frameName)
        {
            var pos = fileName.IndexOf('_');
            return pos >= 0 ? frameName + fileName.Substring(pos) : frameName;
        }

        /// <summary>Sets the counter suffix; null removes it.</summary>
        public static string ReplaceCounter(string fileName, uint? counter)
        {
            var baseName = CounterSuffix.Replace(fileName, string.Empty);
            return counter.HasValue
                ? baseName + "_" + counter.Value.ToString("00000", CultureInfo.InvariantCulture)
                : baseName;
        }
    }
}
