/*
 * Reads a localization import CSV into LocalizationData values. GetImportData passes the three
 * expected header names and a row converter to CsvHelper.Import, which fills the list passed by
 * ref. The converter finds each column by its header name, so the column order in the file does
 * not matter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cognex.Designer.Utils.IO;

namespace Cognex.Designer.ProjectLocalization.Internal
{
    /// <summary>
    /// Helper for writing and reading localization data to a CSV file.
    /// </summary>
    public abstract class LocalizationCsvHelper
    {
        private static readonly string[] _csvHeaderCells = { "Tag Name", "Default String", "Translation" };

        /// <summary>
        /// Gets a list of LocalizationData from an import CSV file.
        /// </summary>
        /// <returns>LocalizationData list</returns>
        public static List<LocalizationData> GetImportData(string importFilePath)
        {
            var result = new List<LocalizationData>();
            // A missing file yields an empty list rather than an exception.
            if (!File.Exists(importFilePath))
            {
                return result;
            }
            CsvHelper.Import(
                path: importFilePath,
                headerCells: _csvHeaderCells,
                convertCellsToPair: ConvertCellsToLocalizationData,
                resultCsvList: ref result);
            return result;
        }

        private static LocalizationData ConvertCellsToLocalizationData(IList<string> cells, IList<string> headerCells)
        {
            // Column positions are looked up from the file's header cells for each row, matching
            // the names with IList.IndexOf's default equality.
            var indexOfTagName = headerCells.IndexOf(_csvHeaderCells[0]);
            var indexOfDefaultString = headerCells.IndexOf(_csvHeaderCells[1]);
            var indexOfTranslation = headerCells.IndexOf(_csvHeaderCells[2]);
            return new LocalizationData(cells[indexOfTagName], cells[indexOfDefaultString], cells[indexOfTranslation]);
        }
    }
}
