using System;
using System.Windows.Media.Media3D;
using Cognex.VisionPro;
using Cognex.VisionPro3D;

using Cognex.VisionPro3D.DisplayImpl.HOOPS.Renderer.GraphicRenderer.VisionDataGraphicRenderer.RangeImageGraphicRenderer;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    /// <summary>
    /// Render pipeline for vision-data graphics: open or create a HOOPS segment, rebuild geometry,
    /// set the color map, close the segment, then apply graphic properties. Each step is timed into
    /// CogStats under the keys below.
    /// </summary>
    internal static class Cog3DVisionDataGraphicRendererBase
    {
        // Render in chunks switch
        internal static bool RENDER_IN_CHUNKS = true;

        // Build triangle strips switch
        internal static bool BUILD_TRIANGLE_STRIPS = true;

        // Rainbow chunks switch
        internal static bool RAINBOW_CHUNKS = false;

        // Max grey level
        internal static float MAX_GREY_LEVEL_16BIT = 65535.0f;

        // Constants
        internal static int MAX_TRIANGLE_NUM_PER_CHUNK = 50000;

        // auto resolution value
        private const int AUTO_RESOLUTION_VALUE = 0;
        /// <summary>
        /// Auto resolution keeps images below this pixel count at full detail and subsamples larger
        /// ones to about this many points.
        /// </summary>
        private const int AUTO_RESOLUTION_MAX_PIXEL_NUM = 500000;

        #region internal methods

        /// <summary>
        /// Outputs pixel steps along x and y, always at least 1. A resolution of 0 selects auto
        /// mode; any other value is a world-space spacing converted through the transform's scale.
        /// </summary>
        internal static void GetRangeImageRenderResolution(ICog3DTransform renderTransform, double resolution, int width, int height, out int xRes, out int yRes)
        {
            xRes = yRes = 1;

            // Negative input is clamped to 0 and so falls into auto mode.
            if (resolution < 0) resolution = 0; // something wrong with resolution input value

            if (resolution == AUTO_RESOLUTION_VALUE) // by default, resolution 0, auto resolution!
            {
                // auto resolution
                int pixelNum = width * height;
                if (pixelNum < AUTO_RESOLUTION_MAX_PIXEL_NUM) // low point cnt
                {
                    xRes = yRes = 1;
                }
                else // reduce the displayed points to about AUTO_RESOLUTION_MAX_PIXEL_NUM
                {
                    // The same step on both axes cuts the point count by its square. E.g.
                    // 2000x1000 = 2,000,000 pixels gives ratio 4 and step 2, so about 1000x500 =
                    // 500,000 points are shown; 1500x1000 gives ratio 3, sqrt 1.73, step 2 and
                    // 375,000 points.
                    xRes = yRes = (int) Math.Ceiling(Math.Sqrt(pixelNum * 1.0/AUTO_RESOLUTION_MAX_PIXEL_NUM)); 
                }

                return; // done - auto resolution
            }

            // ok, user resolution

            double xScale, yScale, zScale;  // we need only x and y scale ignoring z scale
            GetScaleValuesFromICog3DTransform(renderTransform, out xScale, out yScale, out zScale);

            // World spacing over per-pixel scale gives a pixel step, e.g. resolution 0.5 with
            // xScale 0.1 gives 5. Results below 1 are raised to 1.
            xRes = (int)(Math.Round(resolution / Math.Abs(xScale))); // ignore sign in scale
            if (xRes < 1) xRes = 1;
            yRes = (int)(Math.Round(resolution / Math.Abs(yScale))); // ignore sign in scale
            if (yRes < 1) yRes = 1;
        }

        /// <summary>
        /// Only an exact Cog3DTransformLinear yields scales; every other type, including
        /// subclasses, leaves all three at 1.0. xform must not be null.
        /// </summary>
        internal static void GetScaleValuesFromICog3DTransform(ICog3DTransform xform, out double xScale, out double yScale, out double zScale)
        {
            Cog3DMatrix3x3 mat = null;
            
            if (xform.GetType() == typeof(Cog3DTransformLinear))
                mat = (xform as Cog3DTransformLinear).GetMatrix();
            else if (xform.GetType() == typeof(Cog3DTransformRigid))
            {
                // error? no scale!
            }
            else if (xform.GetType() == typeof (Cog3DTransformRotation))
            {
                // error? no scale!
            }

            // Defaults of 1.0 make a user resolution read directly as a pixel step.
            xScale = 1.0;
            yScale = 1.0;
            zScale = 1.0;

            if (mat != null)
            {
                xScale = mat.ScaleX;
                yScale = mat.ScaleY;
                zScale = mat.ScaleZ;
            }
        }

        /// <summary>
        /// A row of w pixels yields (w - 1) * 2 triangles, so a chunk is never smaller than one
        /// full row, e.g. width 30000 gives 59998 instead of 50000.
        /// </summary>
        internal static int GetMaxTriangleNum(int imageWidth, int imageHeight)
        {
            int maxTriangleNum = MAX_TRIANGLE_NUM_PER_CHUNK;
            maxTriangleNum = Math.Max(maxTriangleNum, (imageWidth - 1) * 2); // at least 1 full row must be rendered for a chunk

            return maxTriangleNum;
        }

        /// <summary>
        /// Returns segmentKey when it is valid, otherwise the key of a newly created segment;
        /// INVALID_KEY only when visionDataGraphic is null. Geometry and color map are produced
        /// only for Cog3DRangeImageGraphic.
        /// </summary>
        internal static long Render(long segmentKey, Cog3DVisionDataGraphicBase visionDataGraphic, 
                        string displaySpaceName3D, double resolution, bool buildGeometry)
        {
            long retKey = CogHRendererHelper.INVALID_KEY; // val to be returned
            
            // Returns before any timer starts or segment opens, so nothing needs undoing.
            if (visionDataGraphic == null)
                return retKey;

            CogHTimer.StartTimer(TIMER_KEY_RENDER_TOTAL, false);

            // get transform first as we may need to handle here displaySpaceName3D first
            ICog3DTransform renderTransform = null;
            // The transform is used both by BuildGeometry and by RenderGraphic after the segment
            // is closed; for other graphic types it stays null.
            if (visionDataGraphic.GetType() == typeof(Cog3DRangeImageGraphic))
                renderTransform = Cog3DRangeImageGraphicRenderer.GetDisplaySpaceName3DTransform(visionDataGraphic as Cog3DRangeImageGraphic, displaySpaceName3D);

            // open or create render segment
            if (segmentKey != CogHRendererHelper.INVALID_KEY) // reuse key => flush existing content
            {
                retKey = segmentKey; // update the key to be retunred
                HCS.Open_Segment_By_Key(retKey); // Should be open already, but this can't hurt to guarantee that...
            }
            else // create new key
            {
                retKey = HCS.Open_Segment(null);
            }

            // render the geometry data
            HSegment hSegment = null;
            // With buildGeometry false the segment keeps its previous geometry and only color map
            // and properties are refreshed. ClearContent runs after the segment is opened because
            // it flushes whichever segment is open.
            if (buildGeometry)
            {
                // clear contents in HSegmentBuilder
                HSegmentBuilder.ClearContent();

                // build geometry
                CogHTimer.StartTimer(TIMER_KEY_BUILD_GEOMETRY, false);
                if (visionDataGraphic.GetType() == typeof(Cog3DRangeImageGraphic))
                    hSegment = Cog3DRangeImageGraphicRenderer.BuildGeometry(visionDataGraphic as Cog3DRangeImageGraphic, renderTransform, resolution, RENDER_IN_CHUNKS, BUILD_TRIANGLE_STRIPS);
                double elapsedTime = CogHTimer.StopTimer(TIMER_KEY_BUILD_GEOMETRY, false);
                CogStats.AddTime(TIMER_KEY_BUILD_GEOMETRY, elapsedTime);
              
                // set different color on each chunk for visualization purposes
                if (RAINBOW_CHUNKS && hSegment.Shells != null && hSegment.Shells.Count > 0)
                {
                    // Debug visualization only: each shell gets the next color of a sequence
                    // restarted on every render.
                    Cog3DVisionDataGraphicRendererBaseColors.Reset();
                    foreach (var shell in hSegment.Shells)
                    {
                        shell.Color = Cog3DVisionDataGraphicRendererBaseColors.GetColor4F();
                    }
                }
                
                // build HOOPS segment from hSegment structure
                CogHTimer.StartTimer(TIMER_KEY_BUILD_HOOPS_SEGMENT_TREE, false);
                CogHSegmentRenderer.Render(hSegment, false); // no branch for now
                elapsedTime = CogHTimer.StopTimer(TIMER_KEY_BUILD_HOOPS_SEGMENT_TREE, false);
                CogStats.AddTime(TIMER_KEY_BUILD_HOOPS_SEGMENT_TREE, elapsedTime);
            }

            // set other stuff
            // set color map
            CogHTimer.StartTimer(TIMER_KEY_SET_COLORMAP, false);
            if (visionDataGraphic.GetType() == typeof(Cog3DRangeImageGraphic))
                Cog3DRangeImageGraphicRenderer.SetColorMap(visionDataGraphic as Cog3DRangeImageGraphic);
            double elapsedTime2 = CogHTimer.StopTimer(TIMER_KEY_SET_COLORMAP, false);
            CogStats.AddTime(TIMER_KEY_SET_COLORMAP, elapsedTime2);

            // close segment
            HCS.Close_Segment(); // pop out active segment

            // front face color attribs. etc
            CogHTimer.StartTimer(TIMER_KEY_SET_GRAPHIC_PROPS, false);
            // Called after the segment is closed, with retKey passed explicitly.
            Cog3DGraphicRendererBase.RenderGraphic(retKey, visionDataGraphic, renderTransform);
            elapsedTime2 = CogHTimer.StopTimer(TIMER_KEY_SET_GRAPHIC_PROPS, false);
            CogStats.AddTime(TIMER_KEY_SET_GRAPHIC_PROPS, elapsedTime2);

            // Total time spans everything after the null check, including the color map and
            // property steps.
            elapsedTime2 = CogHTimer.StopTimer(TIMER_KEY_RENDER_TOTAL, false);
            CogStats.AddTime(TIMER_KEY_RENDER_TOTAL, elapsedTime2);

            return retKey;
        }

        #endregion

        #region Timer keys

        // Timer keys
        internal static string TIMER_KEY_RENDER_TOTAL = "Cog3DVisionDataGraphicRendererBase_00_RenderTotal";
        /// <summary>
        /// The numeric prefixes follow the order of the steps in Render.
        /// </summary>
        internal static string TIMER_KEY_BUILD_GEOMETRY = "Cog3DVisionDataGraphicRendererBase_01_BuildGeometry";
        internal static string TIMER_KEY_BUILD_HOOPS_SEGMENT_TREE = "Cog3DVisionDataGraphicRendererBase_02_BuildHOOPSSegmentTree";
        internal static string TIMER_KEY_SET_COLORMAP = "Cog3DVisionDataGraphicRendererBase_03_SetColorMap";
        internal static string TIMER_KEY_SET_GRAPHIC_PROPS = "Cog3DVisionDataGraphicRendererBase_04_SetGraphicProps";

        #endregion
    }
}
