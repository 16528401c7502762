/*
 * Chooses the image format, bitmap or JPEG, for recorded files.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public enum RecordFilenameType
    {
        Bitmap,

        JPEG,
    }
}
