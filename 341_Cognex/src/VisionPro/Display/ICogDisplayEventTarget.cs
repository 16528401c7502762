using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.Display
{
    /// <summary>
    /// What the display event multicaster hands the interop display's events to: the display control (CogDisplay)
    /// and the display host (AxDisplayHost) both raise them as .NET events.
    /// </summary>
    internal interface ICogDisplayEventTarget
    {
        void RaiseOnDraggingStopped(object sender, EventArgs e);
        void RaiseOnKeyDown(object sender, KeyEventArgs e);
        void RaiseOnKeyUpEvent(object sender, KeyEventArgs e);
        void RaiseOnKeyPressEvent(object sender, KeyPressEventArgs e);
        void RaiseOnMouseUpEvent(object sender, MouseEventArgs e);
        void RaiseOnMouseDownEvent(object sender, MouseEventArgs e);
        void RaiseOnDblClick(object sender, EventArgs e);
        void RaiseOnClickEvent(object sender, EventArgs e);
        void RaiseOnMouseMoveEvent(object sender, MouseEventArgs e);
        void RaiseOnChanged(object sender, CogChangedEventArgs e);
    }

    public partial class CogDisplay : ICogDisplayEventTarget
    {
        void ICogDisplayEventTarget.RaiseOnDraggingStopped(object sender, EventArgs e) { RaiseOnDraggingStopped(sender, e); }
        void ICogDisplayEventTarget.RaiseOnKeyDown(object sender, KeyEventArgs e) { RaiseOnKeyDown(sender, e); }
        void ICogDisplayEventTarget.RaiseOnKeyUpEvent(object sender, KeyEventArgs e) { RaiseOnKeyUpEvent(sender, e); }
        void ICogDisplayEventTarget.RaiseOnKeyPressEvent(object sender, KeyPressEventArgs e) { RaiseOnKeyPressEvent(sender, e); }
        void ICogDisplayEventTarget.RaiseOnMouseUpEvent(object sender, MouseEventArgs e) { RaiseOnMouseUpEvent(sender, e); }
        void ICogDisplayEventTarget.RaiseOnMouseDownEvent(object sender, MouseEventArgs e) { RaiseOnMouseDownEvent(sender, e); }
        void ICogDisplayEventTarget.RaiseOnDblClick(object sender, EventArgs e) { RaiseOnDblClick(sender, e); }
        void ICogDisplayEventTarget.RaiseOnClickEvent(object sender, EventArgs e) { RaiseOnClickEvent(sender, e); }
        void ICogDisplayEventTarget.RaiseOnMouseMoveEvent(object sender, MouseEventArgs e) { RaiseOnMouseMoveEvent(sender, e); }
        void ICogDisplayEventTarget.RaiseOnChanged(object sender, CogChangedEventArgs e) { RaiseOnChanged(sender, e); }
    }
}
