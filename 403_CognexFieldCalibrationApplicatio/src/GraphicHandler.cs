/*
 * Builds VisionPro display graphics for calibration results. Most methods take phys3DFeatures as a
 * list of subobjects, each a list of points, each point an x, y, z list. They color graphics green
 * when valid (or when no validity list is given), red when invalid, and yellow for highlightIndex,
 * which overrides validity. Several methods scale graphic size from the distance between a
 * subobject's first two points. The two image methods instead outline a range image's extent in 2D
 * or 3D. Nothing is kept between calls; each call returns newly created graphic objects.
 */
using System;
using System.Collections.Generic;
using Cognex.VisionPro;
using Cognex.VisionPro3D;

namespace Cognex.FieldCalibrationApplication.Core
{
    /// <summary>
    /// Class containing static functions for drawing Vision Pro graphics
    /// </summary>
    public static class GraphicHandler
    {
        /// <summary>
        /// Draws Cog3DPointGraphics to display the 3D position of each feature used in
        /// calibration
        /// </summary>
        /// <param name="phys3DFeatures"></param>
        /// <param name="subobjectIsValid"></param>
        /// <param name="highlightIndex"></param>
        public static List<Cognex.VisionPro3D.Cog3DPointGraphic> DrawFeatureCog3DPointGraphic(List<List<List<double>>> phys3DFeatures, List<bool> subobjectIsValid = null, int highlightIndex = -1)
        {
            if (phys3DFeatures == null)
            {
                throw new ArgumentNullException("phys3DFeatures");
            }

            List<Cognex.VisionPro3D.Cog3DPointGraphic> graphics3D = new List<VisionPro3D.Cog3DPointGraphic>();
            for (int i = 0; i < phys3DFeatures.Count; i++)
            {
                // Euclidean distance between point 0 and point 1 of subobject i, so each subobject
                // needs at least two points of three coordinates or the indexing throws. For
                // example, (0,0,0) and (40,0,0) give 40.
                double subobjectSize = Math.Sqrt(Math.Pow(phys3DFeatures[i][1][0] - phys3DFeatures[i][0][0], 2) + Math.Pow(phys3DFeatures[i][1][1] - phys3DFeatures[i][0][1], 2) + Math.Pow(phys3DFeatures[i][1][2] - phys3DFeatures[i][0][2], 2));

                for (int j = 0; j < phys3DFeatures[i].Count; j++)
                {
                    // The point is placed in the "Sensor3D" space, matching the sphere graphics
                    // below, so both kinds line up in the same 3D display.
                    VisionPro3D.Cog3DPointGraphic cog3DPointGraphic = new VisionPro3D.Cog3DPointGraphic(new VisionPro3D.Cog3DPoint() { X = phys3DFeatures[i][j][0], Y = phys3DFeatures[i][j][1], Z = phys3DFeatures[i][j][2], SelectedSpaceName3D = "Sensor3D" });
                    // When given, subobjectIsValid is indexed per subobject and must have at least
                    // as many entries as phys3DFeatures.
                    cog3DPointGraphic.Color = ((subobjectIsValid == null) || subobjectIsValid[i]) ? CogColorConstants.Green : CogColorConstants.Red;
                    // Checked after the validity color so a highlighted subobject is yellow even
                    // when invalid; the default -1 matches no index.
                    if (i == highlightIndex)
                    {
                        cog3DPointGraphic.Color = CogColorConstants.Yellow;
                    }
                    // Scale marker size on 40 mm subobject size
                    cog3DPointGraphic.MarkerSize = (int)Math.Round(20 * subobjectSize / 40);
                    graphics3D.Add(cog3DPointGraphic);
                }
            }
            return graphics3D;
        }


        /// <summary>
        /// Draws Cog3DSphereGraphic to display the 3D position of each feature used in
        /// calibration
        /// </summary>
        /// <param name="phys3DFeatures"></param>
        /// <param name="subobjectIsValid"></param>
        /// <param name="highlightIndex"></param>
        public static List<Cognex.VisionPro3D.Cog3DSphereGraphic> DrawFeatureCog3DSphere(List<List<List<double>>> phys3DFeatures, List<bool> subobjectIsValid = null, int highlightIndex = -1)
        {
            if (phys3DFeatures == null)
            {
                throw new ArgumentNullException("phys3DFeatures");
            }

            List<Cognex.VisionPro3D.Cog3DSphereGraphic> graphics3D = new List<VisionPro3D.Cog3DSphereGraphic>();
            for (int i = 0; i < phys3DFeatures.Count; i++)
            {
                double subobjectSize = Math.Sqrt(Math.Pow(phys3DFeatures[i][1][0] - phys3DFeatures[i][0][0], 2) + Math.Pow(phys3DFeatures[i][1][1] - phys3DFeatures[i][0][1], 2) + Math.Pow(phys3DFeatures[i][1][2] - phys3DFeatures[i][0][2], 2));
                // Scale sphere size on 40 mm subobject size
                double sphereRadius = 5 * subobjectSize / 40;

                // The radius is 5 at a 40 size and 2.5 at a 20 size. Unlike the marker size it is
                // not rounded, and every point of a subobject shares it.
                for (int j = 0; j < phys3DFeatures[i].Count; j++)
                {
                    VisionPro3D.Cog3DSphereGraphic cog3DSphereGraphic = new VisionPro3D.Cog3DSphereGraphic(new VisionPro3D.Cog3DSphere() { Center = new VisionPro3D.Cog3DVect3(phys3DFeatures[i][j][0], phys3DFeatures[i][j][1], phys3DFeatures[i][j][2]), Radius = sphereRadius, ShapeState = VisionPro3D.Cog3DShapeStateConstants.Calibrated, SelectedSpaceName3D = "Sensor3D" });
                    // MinimalData display state draws the spheres without the extra detail shown
                    // by FullState.
                    cog3DSphereGraphic.DisplayState = VisionPro3D.Cog3DGraphicDisplayStateConstants.MinimalData;
                    cog3DSphereGraphic.Color = ((subobjectIsValid == null) || subobjectIsValid[i]) ? CogColorConstants.Green : CogColorConstants.Red;
                    if (i == highlightIndex)
                    {
                        cog3DSphereGraphic.Color = CogColorConstants.Yellow;
                    }
                    graphics3D.Add(cog3DSphereGraphic);
                }
            }
            return graphics3D;
        }



        /// <summary>
        /// Draws CogPointMarkers to display the 2D position of each feature (in the rectified image) used in
        /// calibration
        /// </summary>
        /// <param name="phys3DFeatures"></param>
        /// <param name="subobjectIsValid"></param>
        /// <param name="highlightIndex"></param>
        public static List<CogPointMarker> DrawFeatureCogPointMarkers(List<List<List<double>>> phys3DFeatures, List<bool> subobjectIsValid = null, int highlightIndex = -1)
        {
            if (phys3DFeatures == null)
            {
                throw new ArgumentNullException("phys3DFeatures");
            }

            List<CogPointMarker> pointMarkers = new List<CogPointMarker>();
            for (int i = 0; i < phys3DFeatures.Count; i++)
            {
                // One marker per point, using only X and Y; Z is ignored because these markers are
                // drawn in 2D.
                for (int j = 0; j < phys3DFeatures[i].Count; j++)
                {
                    CogPointMarker cogPointMarker = new CogPointMarker();
                    cogPointMarker.Color = ((subobjectIsValid == null) || subobjectIsValid[i]) ? CogColorConstants.Green : CogColorConstants.Red;
                    if (i == highlightIndex)
                    {
                        cogPointMarker.Color = CogColorConstants.Yellow;
                    }
                    // The first point of each subobject is drawn as a plus and all later points as
                    // cross lines, so the starting point of each subobject stands out.
                    cogPointMarker.GraphicType = ((j > 0) ? CogPointMarkerGraphicTypeConstants.CrossLine : CogPointMarkerGraphicTypeConstants.Plus);
                    cogPointMarker.X = phys3DFeatures[i][j][0];
                    cogPointMarker.Y = phys3DFeatures[i][j][1];
                    pointMarkers.Add(cogPointMarker);
                }
            }
            return pointMarkers;
        }


        /// <summary>
        /// Draws a CogRectangle to display the 2D dimensions of an image
        /// </summary>
        /// <param name="image"></param>
        /// <param name="isValid"></param>
        public static CogRectangle DrawImageCogRectangle(CogImage16Range image, bool isValid)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            // Transform from pixel space "#" into the image's "." space, used to place the outline
            // in that space.
            var transform = image.GetTransform(".", "#");
            var rectangle = new CogRectangle();
            rectangle.Color = (isValid ? CogColorConstants.Green : CogColorConstants.Red);

            // The rectangle's origin is the mapped pixel corner (0, Height). Width and height use
            // only the X and Y scaling of the linear transform at (0,0), so any rotation or skew
            // is not reflected in the outline.
            transform.MapPoint(0, image.Height, out double x, out double y);
            double width = image.Width * transform.LinearTransform(0, 0).ScalingX;
            double height = image.Height * transform.LinearTransform(0, 0).ScalingY;
            rectangle.SetXYWidthHeight(x, y, width, height);
            return rectangle;
        }


        /// <summary>
        /// Draws a Cog3DBoxGraphic to display the 3D position of an image in the Z plane
        /// </summary>
        /// <param name="image"></param>
        /// <param name="isValid"></param>
        /// <param name="displayState"></param>
        /// <param name="opacity"></param>
        public static Cog3DBoxGraphic DrawImageCog3DBoxGraphic(CogImage16Range image, bool isValid, Cog3DGraphicDisplayStateConstants displayState = Cog3DGraphicDisplayStateConstants.FullState, double opacity = 1.0)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            var imageTo3DTransform = image.GetTransform3D(".", "#");
            // Maps points from the "." 3D space back into pixel space "#", where the box below is
            // built.
            var t3DTransform = image.GetTransform3D("#", ".");

            // The Z range from ImageHandler is converted into pixel-space Z by mapping the points
            // (0,0,minZ) and (0,0,maxZ). X and Y of those points are not used.
            ImageHandler.GetImageZHeight(image, out double imageMinZ, out double imageMaxZ);
            double minZ = t3DTransform.MapPoint(new Cog3DVect3(0, 0, imageMinZ)).Z;
            double maxZ = t3DTransform.MapPoint(new Cog3DVect3(0, 0, imageMaxZ)).Z;

            var box = new Cog3DBox();
            var originVert = new Cog3DVect3(0, 0, minZ);
            // The box spans Width by Height pixels in X and Y and runs from minZ up by maxZ -
            // minZ. SelectedSpaceName3D "#" tells the display the box is given in pixel space.
            box.SetOriginVertexXVectorYVectorZ(originVert, new Cog3DVect3(image.Width, 0.0, 0.0), new Cog3DVect3(0.0, image.Height, 0.0), maxZ - minZ);
            box.SelectedSpaceName3D = "#";

            var imageGraphic = new Cog3DBoxGraphic(box);
            imageGraphic.DisplayState = displayState;
            imageGraphic.Opacity = opacity;
            imageGraphic.Color = isValid ? CogColorConstants.Green : CogColorConstants.Red;
            return imageGraphic;
        }


        /// <summary>
        /// Draws CogGraphicLabels to display the ID for each subobject used in calibration
        /// </summary>
        /// <param name="subobojectId"></param>
        /// <param name="phys3DFeatures"></param>
        /// <param name="subobjectIsValid"></param>
        /// <param name="highlightIndex"></param>
        public static List<CogGraphicLabel> DrawSubobjectCogGraphicLabels(List<int> subobojectId, List<List<List<double>>> phys3DFeatures, List<bool> subobjectIsValid = null, int highlightIndex = -1)
        {
            if (subobojectId == null)
            {
                throw new ArgumentNullException("subobojectId");
            }

            if (phys3DFeatures == null)
            {
                throw new ArgumentNullException("phys3DFeatures");
            }

            var graphicLabels = new List<CogGraphicLabel>();
            for (int i = 0; i < phys3DFeatures.Count; i++)
            {
                var cogGraphicLabel = new CogGraphicLabel();

                // Place the label at the center of the subobject
                double meanX = 0;
                double meanY = 0;
                // The mean is built up by dividing each coordinate by the point count as it is
                // added. For example, x values 0, 10, 10, 0 give 2.5 + 2.5 = 5. An empty subobject
                // leaves the label at (0,0).
                for (int j = 0; j < phys3DFeatures[i].Count; j++)
                {
                    meanX = meanX + (phys3DFeatures[i][j][0] / phys3DFeatures[i].Count);
                    meanY = meanY + (phys3DFeatures[i][j][1] / phys3DFeatures[i].Count);
                }
                // subobojectId is indexed per subobject, so it must have at least as many entries
                // as phys3DFeatures.
                cogGraphicLabel.Text = subobojectId[i] + "";
                cogGraphicLabel.Color = ((subobjectIsValid == null) || subobjectIsValid[i]) ? CogColorConstants.Green : CogColorConstants.Red;
                if (i == highlightIndex)
                {
                    cogGraphicLabel.Color = CogColorConstants.Yellow;
                }
                cogGraphicLabel.X = meanX;
                cogGraphicLabel.Y = meanY;
                graphicLabels.Add(cogGraphicLabel);
            }
            return graphicLabels;
        }


        /// <summary>
        /// A 3D displayed CogGraphicLabel is not available. Get the data needed to
        /// manually display a string helper function
        /// </summary>
        /// <param name="subobojectId"></param>
        /// <param name="phys3DFeatures"></param>
        /// <param name="subobjectIsValid"></param>
        /// <param name="highlightIndex"></param>
        public static List<Tuple<int, List<double>, bool, double>> GetSubobject3DLabelData(List<int> subobojectId, List<List<List<double>>> phys3DFeatures, List<bool> subobjectIsValid = null, int highlightIndex = -1)
        {
            if (subobojectId == null)
            {
                throw new ArgumentNullException("subobojectId");
            }

            if (phys3DFeatures == null)
            {
                throw new ArgumentNullException("phys3DFeatures");
            }

            var graphicLabels3DData = new List<Tuple<int, List<double>, bool, double>>();
            for (int i = 0; i < phys3DFeatures.Count; i++)
            {
                // Same first-two-points distance as the drawing methods. It is returned with each
                // label so the caller can size the text to match the other graphics.
                double subobjectSize = Math.Sqrt(Math.Pow(phys3DFeatures[i][1][0] - phys3DFeatures[i][0][0], 2) + Math.Pow(phys3DFeatures[i][1][1] - phys3DFeatures[i][0][1], 2) + Math.Pow(phys3DFeatures[i][1][2] - phys3DFeatures[i][0][2], 2));

                // Place the label at the center of the subobject
                double meanX = 0;
                double meanY = 0;
                double meanZ = 0;
                for (int j = 0; j < phys3DFeatures[i].Count; j++)
                {
                    meanX = meanX + (phys3DFeatures[i][j][0] / phys3DFeatures[i].Count);
                    meanY = meanY + (phys3DFeatures[i][j][1] / phys3DFeatures[i].Count);
                    // Only the first four points add to meanZ, and the divisor is Count / 2 in
                    // integer division. With 8 points each of the first four z values is divided
                    // by 4, giving their mean. For example, z values 10, 10, 10, 10 give 10.
                    if (j < 4)
                    {
                        // Phys3DFeatures includes 8 pts for each 1x1 subojbect to match
                        // PointCloudCalibration behavior (x2 pts for each plane plate)
                        // Only the first 4 pts in the subobject have nonzero Z coordinates
                        // (i.e. are in the same plane)
                        meanZ = meanZ + (phys3DFeatures[i][j][2] / (phys3DFeatures[i].Count / 2));
                    }
                }

                // Validity and highlight are merged into one flag: true when the subobject is
                // invalid, and forced true for highlightIndex. The caller therefore cannot tell
                // the two cases apart from the tuple alone.
                var invalidOrHighlighted = subobjectIsValid == null || subobjectIsValid[i] ? false : true;
                if(i == highlightIndex)
                {
                    invalidOrHighlighted = true;
                }
                var point = new List<double> { meanX, meanY, meanZ };
                // Each tuple holds the subobject id, its center as x, y, z, the
                // invalid-or-highlighted flag, and the subobject size.
                graphicLabels3DData.Add(Tuple.Create(subobojectId[i], point, invalidOrHighlighted, subobjectSize));
            }
            return graphicLabels3DData;
        }
    }
}
