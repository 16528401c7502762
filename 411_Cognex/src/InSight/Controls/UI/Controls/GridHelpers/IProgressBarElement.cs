/*
 * A single Update method that is handed a Telerik RadProgressBarElement.
 */
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Controls.GridHelpers
{
    public interface IProgressBarElement
    {
        void Update(RadProgressBarElement progressBar);
    }
}
