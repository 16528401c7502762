/*
 * A System.Windows.Forms.ToolTip subclass that adds no behaviour of its own.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI
{
    public class ToolTip : System.Windows.Forms.ToolTip
    {
        public ToolTip(IContainer components) : base(components)
        {
        }
    }
}
