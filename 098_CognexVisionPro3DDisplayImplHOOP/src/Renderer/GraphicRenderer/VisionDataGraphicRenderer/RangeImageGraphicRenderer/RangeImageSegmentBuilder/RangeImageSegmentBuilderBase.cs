/*
 * Base for builders that turn range-image pixels into HOOPS shells on a segment, driven as
 * Initialize, then one SetPoint per pixel, then Finish. The shared helpers store grey values as
 * per-vertex colour indices divided by MAX_GREY_LEVEL_16BIT and later stretch them to a measured
 * min-max range.
 */
namespace Cognex.VisionPro3D.DisplayImpl.HOOPS.Renderer.GraphicRenderer.VisionDataGraphicRenderer.RangeImageGraphicRenderer.RangeImageSegmentBuilder
{
    abstract class RangeImageSegmentBuilderBase
    {
        abstract internal void Initialize(HSegment segment, int imageWidth, int imageHeight, bool greyDataAvailable);
        abstract internal void SetPoint(int n, double x, double y, double z, bool vis, int greyVal);
        abstract internal void Finish();

        internal static void SetGreyData(HShell shell, int[] vertexGreyData, int count)
        {
            if (vertexGreyData != null && vertexGreyData.Length > 0)
            {
                // Only the first count grey values are read, so count must not exceed the array
                // length; with no grey data the shell gets no colour indices.
                shell.VertexColorFIndices = new float[count];

                for (int j = 0; j < count; ++j)
                {
                    shell.VertexColorFIndices[j] = (float)vertexGreyData[j] / Cog3DVisionDataGraphicRendererBase.MAX_GREY_LEVEL_16BIT;
                }
            }
        }

        internal static void AutoTuneGreyData(HSegment segment, int minValue, int maxValue)
        {
            // Skipped when maxValue is not positive or not above minValue, which also keeps diff
            // from being zero. Each index is scaled back to the raw grey value and mapped so that
            // minValue gives 0 and maxValue gives 1: with 1000 and 3000, raw 2000 becomes 0.5.
            if (maxValue > 0 && maxValue > minValue)
            {
                int diff = maxValue - minValue;
                if (segment != null)
                {
                    foreach (HShell shell in segment.Shells)
                    {
                        if (shell.VertexColorFIndices != null && shell.VertexColorFIndices.Length > 0)
                        {
                            int vertexCount = shell.VertexColorFIndices.Length;
                            for (int i = 0; i < vertexCount; ++i)
                            {
                                shell.VertexColorFIndices[i] = (shell.VertexColorFIndices[i] * Cog3DVisionDataGraphicRendererBase.MAX_GREY_LEVEL_16BIT - minValue) / diff;
                            }
                        }
                    }
                }
            }
        }
    }
}
