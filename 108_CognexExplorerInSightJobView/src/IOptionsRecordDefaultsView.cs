/*
 * Extends the record-options view contract with a call that raises an options-changed
 * notification.
 */
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.Explorer.InSight.JobView
{
    internal interface IOptionsRecordDefaultsView : IRecordOptionsView
    {
        void FireOptionsChanged();
    }
}
