/*
 * Common surface of EasyBuilder controls: layout properties, a tag, attaching to a parent,
 * preferred width, the underlying root control and disposal.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
    public interface IEasyBuilderControl
    {
        string Name { get; set; }
        Point Location { get; set; }
        Size Size { get; set; }
        AnchorStyles Anchor { get; set; }
        object Tag { get; set; }

        void AddToParent(Control parent);
        int GetPreferredWidth();
        Control RootControl { get; }
        void Dispose();
    }
}
