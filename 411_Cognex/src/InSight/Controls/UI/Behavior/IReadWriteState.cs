/*
 * A single-method contract that takes a DialogState through ReadWriteState.
 */
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI.Behavior
{
    public interface IReadWriteState
    {
        void ReadWriteState(DialogState state);
    }
}
