using System;
using System.Collections.Generic;
using System.IO;
using Cognex.Designer.Utils.IO;

namespace Cognex.Designer.ProjectLocalization.Internal
{
    /// <summary>
    /// Class to abstract common CSV interactions
    /// </summary>
    public abstract class LocalizationCsvHelper
    {
        /// <summary>
        /// The import file must have these three header columns. Any extra columns are ignored by
        /// Convert.
        /// </summary>
        private static readonly string[] _headers = { Strings.LocalizationTagHeader, Strings.DefaultStringHeader, Strings.TranslationHeader };

        /// <summary>
        /// Gets the import data.
        /// </summary>
        /// <param name="importFilePath">The import file path.</param>
        /// <returns>A list of localization data</returns>
        public static List<LocalizationData> GetImportData(string importFilePath)
        {
            var resultList = new List<LocalizationData>();
            // A missing import file gives an empty list, not an error.
            if (!File.Exists(importFilePath))
            {
                return resultList;
            }

            CsvHelper.Import(importFilePath, _headers, Convert, ref resultList, int.MaxValue);
            return resultList;
        }

        /// <summary>
        /// Looks up the header positions on every row; a missing header gives index -1, which
        /// throws when indexing.
        /// </summary>
        private static LocalizationData Convert(IList<string> values, IList<string> headers)
        {
            var tagIndex = headers.IndexOf(_headers[0]);
            var defaultStringIndex = headers.IndexOf(_headers[1]);
            var translationIndex = headers.IndexOf(_headers[2]);
            return new LocalizationData(values[tagIndex], values[defaultStringIndex], values[translationIndex]);
        }
    }

    /// <summary>
    /// The data for the export/import file format
    /// </summary>
    public struct LocalizationData
    {
        private readonly string _tag;
        private readonly string _defaultString;
        private readonly string _translation;

        public LocalizationData(string tagName, string defaultString, string translation)
        {
            _tag = tagName;
            _defaultString = defaultString;
            _translation = translation;
        }

        public string TagName
        {
            get
            {
                return _tag;
            }
        }

        public string DefaultString
        {
            get
            {
                return _defaultString;
            }
        }

        public string Translation
        {
            get
            {
                return _translation;
            }
        }
    }

    /// <summary>
    /// Contains common localization helper methods
    /// </summary>
    public abstract class LocalizationHelper
    {
        /// <summary>
        /// Check to see if two keys are equal. This should be used when comparing keys to ensure consistency
        /// </summary>
        /// <param name="keyOne">The key to the translation.</param>
        /// <param name="keyTwo">The key to the translation.</param>
        /// <returns>True if the keys are the same.</returns>
        public static bool AreKeysEqual(string keyOne, string keyTwo)
        {
            // Ordinal, case-insensitive, so the result does not depend on the current culture.
            return string.Equals(keyOne, keyTwo, StringComparison.OrdinalIgnoreCase);
        }
    }
}
