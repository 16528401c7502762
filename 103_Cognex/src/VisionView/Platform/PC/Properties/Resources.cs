using System.Drawing;

namespace Cognex.VisionView.Platform.PC.Properties
{
    /// <summary>
    /// The PC platform's resources that its code reads: the window icon of the demo build. The demo
    /// icon's image is not among the sources, so the demo window shows the system's application icon.
    /// </summary>
    internal static class Resources
    {
        internal static Icon VisionView_Demo
        {
            get { return SystemIcons.Application; }
        }
    }
}
