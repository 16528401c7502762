/*
 * A System.Windows.Forms.ErrorProvider subclass that adds no behaviour of its own.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI
{
    public class ErrorProvider : System.Windows.Forms.ErrorProvider
    {
        public ErrorProvider(IContainer components) : base(components)
        {
        }
    }
}
