using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Timers;
using Cognex.InSight;

using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// Handles the track n trace operation
    /// </summary>
    class TelvarenInSightTracknTraceProvider : ITelvarenLanguageSelectionService
    {
        /// <summary>
        /// Number of language columns beside each tag cell; languageNumber must be in
        /// 0..cMaxLanguages-1 (0, 1 or 2).
        /// </summary>
        private const int cMaxLanguages = 3;

        private readonly SolmetorInSight _inSight;

        /// <summary>
        /// Static, so the wait flag keeps alternating across all provider instances and across
        /// calls, not per load.
        /// </summary>
        private static bool alternateWait = true;

        /// <summary>
        /// Collects tags not found in the spreadsheet, space-separated; it is reset at the start of
        /// each LoadLanguageTable call.
        /// </summary>
        private StringBuilder _missingTags;

        /// <summary>
        /// Initializes an instance of <see cref="TelvarenInSightTracknTraceProvider"/>
        /// </summary>
        /// <param name="inSight">InSight to communicate with</param>
        public TelvarenInSightTracknTraceProvider(SolmetorInSight inSight)
        {
            _inSight = inSight;
        }

        /// <summary>
        /// Loads and applies the language indicated by the given language file to
        /// the language specified by the languageNumber
        /// </summary>
        /// <param name="languageNumber">Which language to apply the language file to</param>
        /// <param name="languageFile">The language file</param>
        /// <param name="onProgress">Report back on how many translations were applied</param>
        /// <returns>Error message</returns>
        public string LoadLanguageTable(int languageNumber, string languageFile, TelvarenProgressHandler onProgress)
        {
            // Reset here so a second load does not report missing tags left over from the previous
            // file.
            _missingTags = new StringBuilder();

            string tag, value;
            int progress = 0;

            if (languageNumber < 0 || languageNumber >= cMaxLanguages)
            {
                throw new ArgumentOutOfRangeException("languageNumber");
            }

            if (languageNumber >= 0 && languageNumber < cMaxLanguages)
            {
                // The whole file is read first so lines.Count can serve as the progress total
                // before any cell is written.
                List<string> lines = new List<string>();
                using (StreamReader sr = new StreamReader(languageFile))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        lines.Add(line);
                    }        
                }

                foreach (var line in lines)
                {
                    // Blank lines are skipped without counting toward progress, so progress may
                    // end below lines.Count.
                    if (line == String.Empty)
                        continue;

                    // Tab-separated: column 0 is the tag, column 2 the translated text; column 1
                    // is ignored and rows with fewer than three fields are skipped.
                    var rows = line.Split('\t');

                    if (rows.Length >= 3)
                    {
                        tag = rows[0];
                        value = rows[2];

                        SetLanguageValue(languageNumber, tag, value);

                        // Counts rows attempted, including tags that turn out missing; e.g. 10
                        // valid rows of 12 lines reports 10 of 12 at the end.
                        progress++;

                        if (onProgress != null)
                            onProgress(progress, lines.Count);
                    }
                }
            }

            // A non-empty result lists missing tags; an empty string means every tag was found.
            if (_missingTags.Length > 0)
            {
                return String.Format(Strings.MissingTags, _missingTags.ToString());
            }

            return "";
        }

        /// <summary>
        /// Sets the language table value in the language specified
        /// </summary>
        /// <param name="languageNumber">Which language to apply the language change to</param>
        /// <param name="tag">Language tag to apply the language change to</param>
        /// <param name="value">New language value</param>
        private void SetLanguageValue(int languageNumber, string tag, string value)
        {
            try
            {
                SolmetorCellLocation tagLocation = CellLocation(tag);

                if (tagLocation.IsValid)
                {
                    tagLocation = AdjustCellLocationNColumn(tagLocation, languageNumber); // move x number of columns

                    if (tagLocation.IsValid)
                    {
                        // The leading apostrophe makes the spreadsheet store the value as literal
                        // text rather than parse it as an expression.
                        _inSight.SetExpression(tagLocation, "'" + value, alternateWait);

                        // Successive writes alternate between waiting and not waiting for the
                        // camera to accept the expression.
                        alternateWait = !alternateWait;
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged per tag so one bad cell does not stop the rest of the file
                // from loading.
                TelvarenApplication.LogCriticalException("SetLanguageValue", e);
            }
        }

        #region helper methods

        /// <summary>
        /// Returns the cell location of the tag in the InSight spreadsheet
        /// </summary>
        /// <param name="tag">The tag to find</param>
        /// <returns>The cell location of the tag in the InSight spreadsheet</returns>
        private SolmetorCellLocation CellLocation(string tag)
        {
            SolmetorCellLocation location = new SolmetorCellLocation();

            // try to find it!
            int i = 0;
            bool found = false;
            // Tag matching is case-insensitive; cells with no symbolic tag are skipped.
            string lowerTag = tag.ToLower();

            // Linear scan over all result cells for each tag, stopping at the first match.
            while (!found && (i < _inSight.Results.Cells.Count))
            {
                string symbolicTag = _inSight.Results.Cells[i].SymbolicTag;
                if (symbolicTag != null && lowerTag.Equals(symbolicTag.ToLower()))
                {
                    location = new SolmetorCellLocation(_inSight.Results.Cells[i].Location.ToString());
                    found = true;
                }
                i++;
            }

            if (!found)
            {
                // Side effect: every unmatched tag is recorded for the error message returned by
                // LoadLanguageTable.
                _missingTags.Append(tag + " ");
                return SolmetorCellLocation.Invalid;
            }

            return location;
        }

        /// <summary>
        /// Adjusts a cell location to the cell in a certain number of columns
        /// </summary>
        /// <param name="location">Starting cell location</param>
        /// <param name="columns">Number of columns to move</param>
        /// <returns>New cell location</returns>
        private SolmetorCellLocation AdjustCellLocationNColumn(SolmetorCellLocation location, int columns)
        {
            SolmetorCellLocation newLocation = new SolmetorCellLocation(location.Row, location.Column);
            // Language n is written n columns to the right of the tag cell, so language 0
            // overwrites the tag's own column.
            newLocation.Column += columns;

            if (newLocation.IsValid)
            {
                return newLocation;
            }

            // Returns a default location when the shift leaves the sheet; the caller checks
            // IsValid before writing.
            return new SolmetorCellLocation();
        }

        #endregion helper methods
    }
}
