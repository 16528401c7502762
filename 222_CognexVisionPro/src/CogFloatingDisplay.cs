using System;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A window of its own that shows a tool's records, as the tool edit control's 'floating display' button opens
    /// it (CogToolEditControlBase): a CogToolDisplay filling the window, whose shape clicks and drags it passes on.
    /// </summary>
    public class CogFloatingDisplay : Form
    {
        private readonly CogToolDisplay mToolDisplay;

        public CogFloatingDisplay()
        {
            mToolDisplay = new CogToolDisplay();
            mToolDisplay.Dock = DockStyle.Fill;
            mToolDisplay.ShapeClick += (sender, e) => { if (ShapeClick != null) ShapeClick(this, e); };
            mToolDisplay.ShapeDragStop += (sender, e) => { if (ShapeDragStop != null) ShapeDragStop(this, e); };
            Controls.Add(mToolDisplay);
            ClientSize = new System.Drawing.Size(480, 400);
            ShowInTaskbar = false;
            Text = "Floating Display";
        }

        /// <summary>Raised when a shape on the display is clicked; the sender is this window.</summary>
        public event CogShapeEventHandler ShapeClick;

        /// <summary>Raised when a shape on the display stops being dragged; the sender is this window.</summary>
        public event CogShapeEventHandler ShapeDragStop;

        /// <summary>The tool whose records are shown; null shows none.</summary>
        public ICogTool Tool
        {
            get { return mToolDisplay.Tool; }
            set
            {
                mToolDisplay.Tool = value;
                Text = value == null ? "Floating Display" : value.Name;
            }
        }

        /// <summary>The object that the tool's runs lock; the display takes it while it reads the records.</summary>
        public CogSyncObject ToolSyncObject
        {
            get { return mToolDisplay.ToolSyncObject; }
            set { mToolDisplay.ToolSyncObject = value; }
        }
    }

    /// <summary>The tool edit control's floating displays, with the collection events it follows.</summary>
    public class CogFloatingDisplayCollection : CogSerializableCollectionBase<CogFloatingDisplay>
    {
        protected override object Clone()
        {
            CogFloatingDisplayCollection copy = new CogFloatingDisplayCollection();
            foreach (CogFloatingDisplay display in this) copy.Add(display);
            return copy;
        }
    }
}
