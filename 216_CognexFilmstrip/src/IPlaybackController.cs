namespace Cognex.Filmstrip
{
    /// <summary>
    /// The controller of recording and playback, as its listeners see it.
    /// </summary>
    public interface IPlaybackController
    {
        /// <summary>
        /// The target that records frames and replays them; null when there is none.
        /// </summary>
        IFilmstripTarget Target { get; set; }
    }
}
