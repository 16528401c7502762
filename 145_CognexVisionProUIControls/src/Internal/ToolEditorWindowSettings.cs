using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Internal
{
    /// <summary>
    /// Saves the window position, size and state, so when you redisplay the window you can set it
    /// back to where the user left it.
    /// </summary>
    public class ToolEditorWindowSettings
    {
        /// <summary>
        /// Position of edit window
        /// </summary>
        public Point Position { get; set; }

        /// <summary>
        /// Size of edit window
        /// </summary>
        public Size Size { get; set; }

        /// <summary>
        /// Window state of edit window
        /// </summary>
        public FormWindowState State { get; set; }
    }
}
