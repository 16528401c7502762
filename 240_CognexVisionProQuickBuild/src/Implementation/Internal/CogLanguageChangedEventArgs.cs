using System;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Notify viewing applications that the list language has changed.
    /// </summary>
    public class CogLanguageChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The current name of the language (as it appears in CommonResource.resx.)
        /// </summary>
        public readonly string language;

        /// <summary>
        /// Constructor CogLanguageChangedEventArgs
        /// </summary>
        /// <param name="name">Current cultures language name.</param>
        public CogLanguageChangedEventArgs(string name)
        {
            // Stored as given, with no check for null.
            language = name;
        }
    }
}
