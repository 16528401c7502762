/*
 * Supplies a fixed filmstrip configuration in which every option is a constant. All features are
 * on except the play-from-first button, and the title comes from a resource string.
 */
namespace Cognex.Designer.Sequences.IDE.Playback
{
    /// <summary>
    /// provide default filmstrip configuration
    /// </summary>
    internal class DefaultFilmstripConfiguration : IFilmstripConfiguration
    {
        public bool AllowDrop
        {
            get { return true; }
        }

        public bool ShowNewEmptyFrameButton
        {
            get { return true; }
        }

        public bool ShowPlayLastButton
        {
            get { return true; }
        }

        public bool ShowPlayFirstButton
        {
            get { return true; }
        }

        /// <summary>
        /// This is the only flag switched off; every other boolean here returns true.
        /// </summary>
        public bool ShowPlayFromFirstButton
        {
            get { return false; }
        }

        public bool ShowStatusMessage
        {
            get { return true; }
        }

        public bool AllowFrameRename
        {
            get { return true; }
        }

        public bool NeedsConfirmationBeforeDelete
        {
            get { return true; }
        }

        /// <summary>
        /// The title is read through the project's resource class, so it follows the resource
        /// lookup for the current UI culture.
        /// </summary>
        public string FilmstripTitle
        {
            get { return Cognex.Designer.Sequences.IDE.Properties.Resources.Playback; }
        }
    }
}
