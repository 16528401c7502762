/*
 * A single-method contract that hands a caller its SpecificDialogOptions.
 */
using System.Diagnostics.Contracts;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI.Behavior
{
    public interface IDialogOptionsProvider
    {
        SpecificDialogOptions GetDialogOptions();
    }
}
