/*
 * Maps the record and playback tabs to their indices, with -1 meaning no preference.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal enum RecordPlaybackTabIndex
    {
        DontCare = -1,
        RecordTabIndex = 0,
        PlaybackTabIndex = 1,
    }
}
