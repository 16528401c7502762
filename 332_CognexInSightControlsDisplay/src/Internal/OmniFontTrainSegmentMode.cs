/*
 * Lists the ways a trained segment is edited, modify, relabel or delete, with a mode-change event
 * handler.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public enum OmniFontTrainSegmentMode
    {
        Modify = 0,
        Relabel = 1,
        Delete = 2,
    }

    public delegate void OmniFontTrainSegmentModeEventHandler(object sender, OmniFontTrainSegmentModeEventArgs e);
}
