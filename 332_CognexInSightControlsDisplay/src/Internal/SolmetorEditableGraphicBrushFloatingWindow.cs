/*
 * Shows a floating tool window that lists brushes for the editable graphics on a display and
 * applies the one the user picks. Begin rebuilds the tree: a "none" entry covering all brush
 * graphics that have modes, a pan and zoom category, then one category per graphic with a node per
 * mode. If no graphic has a mode, Begin hides the window instead. Begin and End both clear the
 * tree, which disposes the brush nodes from the previous build. Selecting a brush node invokes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal partial class SolmetorEditableGraphicBrushFloatingWindow : Form
    {
        private readonly SolmetorInSightDisplay mDisplay;
        private bool mWasShown;

        /// <summary>
        /// A manual start position lets Begin place the window itself.
        /// </summary>
        public SolmetorEditableGraphicBrushFloatingWindow(SolmetorInSightDisplay display)
        {
            mDisplay = display;
            InitializeComponent();
            treeBrushes.TreeIndent = 9;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
        }

        private SolmetorEditBrushModeTreeNode AddBrush(RadTreeNodeCollection parent, SolmetorEditBrushMode mode,
            params ISolmetorEditableBrushGraphic[] graphics)
        {
            var brush = new SolmetorEditBrushModeTreeNode(mDisplay, mode, graphics);
            parent.Add(brush);
            return brush;
        }

        private void Clear()
        {
            DisposeBrushes(treeBrushes.Nodes);
            treeBrushes.Nodes.Clear();
        }

        /// <summary>
        /// Walks the nodes from last to first and recurses first, so children are disposed before
        /// their parent; only BaseBrushTreeNode instances are disposed, not plain category nodes.
        /// </summary>
        private void DisposeBrushes(RadTreeNodeCollection nodes)
        {
            for (var i = nodes.Count - 1; i > -1; --i)
            {
                var node = nodes[i];
                DisposeBrushes(node.Nodes);
                (node as BaseBrushTreeNode)?.Dispose();
            }
        }

        private void UpdateMaxWidth(RadTreeNode brush, ref int maxWidth)
        {
            var brushWidth = TextRenderer.MeasureText(brush.Text, treeBrushes.Font);
            maxWidth = Math.Max(brushWidth.Width, maxWidth);
        }

        public void Begin(IEnumerable<ISolmetorEditableDisplayGraphic> graphics)
        {
            Clear();
            // Reads each graphic's modes once into an array and drops graphics with no modes, so
            // those get neither a category nor a place in the "none" entry.
            var graphicPairs = graphics.OfType<ISolmetorEditableBrushGraphic>()
                .Select(g => new {graphic = g, modes = g.GetModes().ToArray()})
                .Where(pair => pair.modes.Length != 0).ToArray();
            if (graphicPairs.Any())
            {
                var scrollWidth = treeBrushes.VScrollBar.Size.Width;
                // Starts at int.MinValue so the first measured text replaces it; the "none" entry
                // is always measured, so this holds a real width before it is used.
                var textWidth = int.MinValue;
                var noBrushMenu = AddBrush(treeBrushes.Nodes, SolmetorEditBrushMode.None,
                    graphicPairs.Select(p => p.graphic).ToArray());
                UpdateMaxWidth(noBrushMenu, ref textWidth);
                noBrushMenu.Selected = true;
                var displayBrushes = new RadTreeNode(Resources.InSightDisplay.ImageBrushesCategory);
                treeBrushes.Nodes.Add(displayBrushes);
                var panNode = new SolmetorDisplayMouseBrushTreeNode(mDisplay, SolmetorDisplayMouseBrush.Pan);
                UpdateMaxWidth(panNode, ref textWidth);
                displayBrushes.Nodes.Add(panNode);
                var zoomInNode = new SolmetorDisplayMouseBrushTreeNode(mDisplay, SolmetorDisplayMouseBrush.ZoomIn);
                UpdateMaxWidth(zoomInNode, ref textWidth);
                displayBrushes.Nodes.Add(zoomInNode);
                var zoomOutNode = new SolmetorDisplayMouseBrushTreeNode(mDisplay, SolmetorDisplayMouseBrush.ZoomOut);
                UpdateMaxWidth(zoomOutNode, ref textWidth);
                displayBrushes.Nodes.Add(zoomOutNode);
                foreach (var graphicPair in graphicPairs)
                {
                    var category = new RadTreeNode(graphicPair.graphic.DisplayName);
                    foreach (var mode in graphicPair.modes)
                        UpdateMaxWidth(AddBrush(category.Nodes, mode, graphicPair.graphic), ref textWidth);
                    if (category.Nodes.Count > 0)
                        treeBrushes.Nodes.Add(category);
                }

                noBrushMenu.Selected = true;
                // Only the first shown window is centred on the display: a display at screen point
                // (100, 200) sized 640 by 480 puts the window's corner at (420, 440). Later calls
                // keep wherever the window was left.
                if (!mWasShown)
                {
                    var ownerLocation = mDisplay.PointToScreen(Point.Empty);
                    Location = new Point(ownerLocation.X + mDisplay.Width / 2, ownerLocation.Y + mDisplay.Height / 2);
                    mWasShown = true;
                }

                // Adds fixed margins, the indent, the widest text and the scroll bar width; with
                // indent 9, text 100 and scroll bar 17 the width is 42+9+4+100+4+17+4 = 180.
                var width = 42 + treeBrushes.TreeIndent + 4 + textWidth + 4 + scrollWidth + 4;
                treeBrushes.ExpandAll();
                ClientSize = new Size(width, ClientSize.Height);
                Show(mDisplay);
            }
            else
            {
                Hide();
            }
        }

        public void End()
        {
            Clear();
            Hide();
        }

        private void treeBrushes_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            // Acts only on a brush node that actually ended up selected.
            if (e.Node is BaseBrushTreeNode && e.Node.Selected)
                ((BaseBrushTreeNode) e.Node).Invoke();
        }

        /// <summary>
        /// Cancels selection of category nodes, so only brush nodes can become selected.
        /// </summary>
        private void treeBrushes_SelectedNodeChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            e.Cancel = !(e.Node is BaseBrushTreeNode);
        }
    }
}
