using MivaNix;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel.DrawingTools {
    // The colours and stroke that the drawing tools give the shapes they draw (see
    // DrawingUtilities.ApplyRenderSettingsToGraphic); no part held it: written from its callers.
    public class RenderSettings {
        public Color32 Color { get; set; }
        public Color32 FillColor { get; set; }
        public int StrokeThickness { get; set; }
    }
}
