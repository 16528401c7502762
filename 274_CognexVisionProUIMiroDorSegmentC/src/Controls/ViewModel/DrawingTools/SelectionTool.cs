/*
 * Drawing tool that overrides no mouse callbacks, so mouse input only raises redraw events.
 */
using MivaNix;
using System.Windows;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel.DrawingTools {
    public class SelectionTool : DrawingTool {
        public SelectionTool(RenderSettings defaultRenderSettings)
            : base(defaultRenderSettings) { }

        /// <summary>
        /// There is no tool state to clear.
        /// </summary>
        protected override void OnCancelDrawing() { }
    }
}
