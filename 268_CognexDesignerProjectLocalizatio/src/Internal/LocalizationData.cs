namespace Cognex.Designer.ProjectLocalization.Internal
{
    /// <summary>
    /// Structure containing localization Tag Name, Default String and Translation.
    /// </summary>
    public struct LocalizationData
    {
        /// <summary>
        /// Immutable once built. default(LocalizationData) has all three strings null, so readers
        /// should not assume non-null values.
        /// </summary>
        public LocalizationData(string tagName, string defaultString, string translation)
        {
            TagName = tagName;
            DefaultString = defaultString;
            Translation = translation;
        }

        /// <summary>
        /// Get the resource tag name.
        /// </summary>
        public string TagName { get; }

        /// <summary>
        /// Get the default language value.
        /// </summary>
        public string DefaultString { get; }

        /// <summary>
        /// Get the translation value.
        /// </summary>
        public string Translation { get; }
    }
}
