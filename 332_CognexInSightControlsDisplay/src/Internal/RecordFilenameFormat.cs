/*
 * Chooses whether recorded file names use an index or a date and time.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public enum RecordFilenameFormat
    {
        Index,

        DateTime,
    }
}
