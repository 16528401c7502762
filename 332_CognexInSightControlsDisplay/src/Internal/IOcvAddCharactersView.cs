/*
 * Defines what a caller can drive on a view for adding characters: it reads and writes the segment
 * text, and it toggles the cursor and which controls are enabled. Message boxes also go through
 * this view.
 */
using System.Windows.Forms;
using Cognex.InSight.Controls.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IOcvAddCharactersView
    {
        string SegmentString { get; set; }
        Cursor CurrentCursor { set; }
        SolmetorDialogResult ShowMessageBox(string text, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon);    
        bool EnableSegmentAdjustmentGroupBox { set; }
        bool SegmentButtonEnabled { set; }
        bool AddToFontButtonEnabled { get; set; }
    }
}
