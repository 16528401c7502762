/*
 * Fixed filmstrip settings: dropping, frame renaming and confirmation before delete are on, and
 * every button is shown except play-from-first. The title comes from the Playback resource string.
 */
using Cognex.Designer.Sequences.IDE.Properties;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    internal class DefaultFilmstripConfiguration : IFilmstripConfiguration
    {
        public bool AllowDrop => true;

        public bool ShowNewEmptyFrameButton => true;

        public bool ShowPlayLastButton => true;

        public bool ShowPlayFirstButton => true;

        public bool ShowPlayFromFirstButton => false;

        public bool ShowStatusMessage => true;

        public bool AllowFrameRename => true;

        public bool NeedsConfirmationBeforeDelete => true;

        public string FilmstripTitle => Resources.Playback;
    }
}
