namespace Cognex.VisionPro
{
    // The colours and stroke that the segmentation tool's drawing tools give the shapes they draw
    // (see CogPolygonDrawingTool.ApplyRenderSettingsToGraphic); no part held it: written from its
    // callers, as part 274's RenderSettings is for its own drawing tools.
    public class CogRenderSettings
    {
        public CogColorConstants Color { get; set; }
        public CogColorConstants FillColor { get; set; }
        public int StrokeThickness { get; set; }
    }
}
