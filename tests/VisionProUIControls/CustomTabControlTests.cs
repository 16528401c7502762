using System;
using System.Windows.Forms;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Xunit;

namespace Tests.VisionProUIControls
{
    // Part 145: the custom-drawn tab control, made without being shown.
    [Collection("Windows")]
    public class CustomTabControlTests
    {
        private class Probe : CustomTabControl
        {
            public void Pointer()
            {
                OnMouseEnter(EventArgs.Empty);
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, 1, 1, 0));
                OnMouseLeave(EventArgs.Empty);
            }
        }

        [Fact]
        public void MouseEventsReachSubscribers()
        {
            using (var tabs = new Probe())
            {
                string seen = "";
                tabs.MouseEnter += (s, e) => seen += "enter ";
                tabs.MouseMove += (s, e) => seen += "move ";
                tabs.MouseLeave += (s, e) => seen += "leave";
                tabs.Pointer();
                Assert.Equal("enter move leave", seen);
            }
        }
    }
}
