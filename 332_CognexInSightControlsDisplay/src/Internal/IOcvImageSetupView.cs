/*
 * Lets a caller set an image setup view's reference cell and live button text, and turn its
 * buttons on or off.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IOcvImageSetupView
    {
        string ImageReferenceCell { get; set; }
        string StartStopLiveButtonText { get; set; }
        bool OpenImageEnabled { set; }
        bool SelectReferenceImageEnabled { set; }
        bool CloseDialogButtonEnabled { set; }
    }
}
