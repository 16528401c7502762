namespace Cognex.Designer.Sequences.IDE.Playback
{
    /// <summary>
    /// An IFilmstrip's configuration node will provide a configuration suitable for that filmstrip.
    /// </summary>
    public interface IFilmstripConfiguration
    {
        /// <summary>
        /// Per-host switches for the filmstrip; each Show flag controls whether that button or
        /// message is displayed, and the others gate drop, rename and confirmation before delete.
        /// </summary>
        bool AllowDrop { get; }
        bool ShowNewEmptyFrameButton { get;  }
        bool ShowPlayLastButton { get; }
        bool ShowPlayFirstButton { get; }
        bool ShowPlayFromFirstButton { get; }
        bool ShowStatusMessage { get; }
        bool NeedsConfirmationBeforeDelete { get; }
        bool AllowFrameRename { get; }
        string FilmstripTitle { get; }
    }
}
