using System;
using System.Windows.Forms;

namespace Cognex.Extensions
{
    /// <summary>Runs an action on a control's thread after the current message is handled.</summary>
    public static class ControlInvokeExtensions
    {
        public static void InvokerLater(this Control control, Action action)
        {
            control.BeginInvoke(action);
        }
    }
}
