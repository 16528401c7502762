using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// Represents a 'strftime' std::string which follows the strftime documentation as to here: 
    /// https://docs.microsoft.com/en-us/cpp/standard-library/time-functions-strftime-wcsftime?view=vs-2019.
    /// </summary>
    internal class TimeStampFormat
    {
        /// <summary>
        /// No format. Either the spreadsheet cell value was empty or invalid.
        /// </summary>
        private static readonly TimeStampFormat sUndefined;

        /// <summary>
        /// All of the available strftime formats.
        /// </summary>
        private static readonly Dictionary<string, 
            TimeStampFormat> sFormats;

        /// <summary>
        /// Maps a strftime pattern stored in a spreadsheet cell to the text shown to the user, e.g.
        /// "%Y%m%d_%H%M%S" shows as "YYYYMMDD_HHMMSS".
        /// </summary>
        private TimeStampFormat(
            string cellValue, 
            string displayString)
        {
            CellValue = cellValue;
            DisplayString = displayString;
        }

        /// <summary>
        /// The value located in the spreadsheet.
        /// </summary>
        public string CellValue
        {
            get;
        }

        /// <summary>
        /// The display string.
        /// </summary>
        public string DisplayString
        {
            get;
        }

        /// <summary>
        /// The data item as a string.
        /// </summary>
        public override string ToString()
        {
            return DisplayString;
        }

        static TimeStampFormat()
        {
            sUndefined = new TimeStampFormat(
                string.Empty, 
                Cognex.InSight.EZBuilderView.Resources.EZBuilderView.WriteImageUndefined);

            // Keyed by CellValue. A duplicate cell value would make ToDictionary throw, which
            // fails the type's initialisation.
            sFormats = new TimeStampFormat[]
            {
                new TimeStampFormat("%m%d%y", "MMDDYY"),
                new TimeStampFormat("%Y%m%d_%H%M%S", "YYYYMMDD_HHMMSS"),
                new TimeStampFormat("%d%m%y_%H%M%S", "DDMMYY_HHMMSS"),
                new TimeStampFormat("%m-%d-%Y_%H.%M.%S", "MM-DD-YYYY_HH.MM.SS"),
                new TimeStampFormat("%H%M%S", "HHMMSS"),
                new TimeStampFormat("%y%m%d_%H%M%S", "YYMMDD_HHMMSS"),
                new TimeStampFormat("%y%d%m_%H%M%S", "YYDDMM_HHMMSS")
            }.ToDictionary(
                f => f.CellValue);
        }

        /// <summary>
        /// sUndefined is not part of this collection.
        /// </summary>
        public static ICollection<TimeStampFormat> All => sFormats.Values;

        public static TimeStampFormat GetFormat(
            string cellValue)
        {
            // Null, empty, whitespace and unknown values all return sUndefined. Matching is
            // case-sensitive, so "%y" and "%Y" are different keys.
            if (!string.IsNullOrWhiteSpace(cellValue) &&
                sFormats.TryGetValue(cellValue, out var value))
            {
                return value;
            }
            return sUndefined;
        }
    }
}
