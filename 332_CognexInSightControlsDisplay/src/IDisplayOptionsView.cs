/*
 * View for display options. It holds the low and high saturation levels along with the ceiling for
 * the low level and the floor for the high level. It also fires an options-changed notification
 * and shows message boxes for its presenter.
 */
using Cognex.InSight.Controls.Internal;

namespace Cognex.InSight.Controls.Display
{
    public interface IDisplayOptionsView
    {
        byte LowSaturationLevel { get; set; }

        byte HighSaturationLevel { get; set; }

        byte LowSaturationMax { get; set; }

        byte HighSaturationMin { get; set; }

        void FireOptionsChanged();

        SolmetorDialogResult ShowMessageBox(string message, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon);
    }
}
