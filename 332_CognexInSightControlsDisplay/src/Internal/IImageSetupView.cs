/*
 * Describes an image setup view. The presenter sets the cursor, shows Solmetor message boxes, sets
 * the reference cell text, and shows or enables the open-image and reference-image controls.
 * StartStopLiveButtonText is the only property that can also be read back.
 */
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IImageSetupView
    {
        Cursor CurrentCursor
        {
            set;
        }

        /// <summary>
        /// The icon argument is a SolmetorMessageBoxIcons value, and the result comes back as
        /// SolmetorDialogResult.
        /// </summary>
        SolmetorDialogResult ShowMessageBox(string text, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon);

        string ImageReferenceCell
        {
            set;
        }

        bool ShowImageReferenceControls
        {
            set;
        }

        string StartStopLiveButtonText
        {
            set; get;
        }

        bool OpenImageEnabled
        {
            set;
        }

        bool SelectReferenceImageEnabled
        {
            set;
        }

        bool SelectReferenceImageVisible
        {
            set;
        }
    }
}
