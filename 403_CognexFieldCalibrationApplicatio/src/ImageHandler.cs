/*
 * Static helpers for field calibration that inspect VisionPro images and the eight feature points
 * detected for a frustum in them. Point lists arrive as phys3DFeatures, where points 0 to 3 and
 * points 4 to 7 each form a quadrilateral. The histogram, coverage and enclosure methods build
 * CogPolygon regions from those points, and enclosure compares the vertices with image bounds
 * mapped into the selected space. DetectFeatures runs feature detection over range images in
 * parallel and fills caller-owned output lists, one slot per image. DetectYScaleError measures a
 * Y/X side ratio from a thresholded blob, and the ChangeYScale overloads multiply the Y scale
 * element of an image's sensor transforms; the remaining methods classify, split and trace scans
 * and transforms.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro3D;
using Cognex.FieldCalibration.Core;

namespace Cognex.FieldCalibrationApplication.Core {

    public static partial class ImageHandler {
        /// <summary>
        /// Returns the histogram sample count inside the quadrilateral of feature points 4 to 7,
        /// divided by that quadrilateral's area in pixels. The count comes from a single histogram
        /// run on the points as supplied. The same polygon is then converted into pixel space so
        /// that Area is in square pixels. Example: 30000 samples over a polygon of 40000 square
        /// pixels gives 0.75.
        /// </summary>
        public static double CalculateFrustumCoverageInImage(CogImage16Grey image, List<List<double>> phys3DFeatures) {
            Trace.WriteLine("Calculating frustum coverage in image...");
            // check arguments
            if (image == null) {
                throw new ArgumentNullException("image");
            }
            if (phys3DFeatures == null) {
                throw new ArgumentNullException("phys3DFeatures");
            }
            // Exactly eight points are required, and each inner list must hold x at index 0 and y
            // at index 1, otherwise indexing throws.
            if (phys3DFeatures.Count != 8) {
                throw new ArgumentException("phys3DFeatures");
            }
            // define image bounds
            var clientFromPixel2D = image.GetTransform(".", "#");
            double imageBoundsXMin, imageBoundsXMax, imageBoundsYMin, imageBoundsYMax;
            clientFromPixel2D.MapPoint(0, 0, out imageBoundsXMin, out imageBoundsYMin);
            clientFromPixel2D.MapPoint(image.Width, image.Height, out imageBoundsXMax, out imageBoundsYMax);
            double imageBoundsYRange = Math.Abs(imageBoundsYMax - imageBoundsYMin);
            double imageBoundsXRange = Math.Abs(imageBoundsXMax - imageBoundsXMin);
            // compute percentage of image area that encloses the polygon
            var histTool = new CogHistogramTool();
            histTool.InputImage = image;
            var polygon = new CogPolygon();
            histTool.Region = polygon;
            // Every histogram in this class uses the PixelAlignedBoundingBox region mode, so
            // results from the coverage, frustum and plane methods are measured the same way.
            histTool.RunParams.RegionMode = CogRegionModeConstants.PixelAlignedBoundingBox;
            polygon.NumVertices = 4;
            polygon.SetVertex(0, phys3DFeatures[4][0], phys3DFeatures[4][1]);
            polygon.SetVertex(1, phys3DFeatures[5][0], phys3DFeatures[5][1]);
            polygon.SetVertex(2, phys3DFeatures[6][0], phys3DFeatures[6][1]);
            polygon.SetVertex(3, phys3DFeatures[7][0], phys3DFeatures[7][1]);
            histTool.Run();
            // NumSamples is read from this run, before the loop below rewrites the vertices. It is
            // converted to double so that the final division is not an integer division.
            double numPels = (double)histTool.Result.NumSamples;
            // This maps the opposite way to the client mapping. Each vertex is converted and
            // written back in place, and the polygon is then labelled as pixel space so that its
            // Area is counted in square pixels.
            var pixelFromClient2D = image.GetTransform("#", ".");
            for (int i = 0; i < polygon.NumVertices; ++i) {
                double pixelX, pixelY;
                pixelFromClient2D.MapPoint(polygon.GetVertexX(i), polygon.GetVertexY(i), out pixelX, out pixelY);
                polygon.SetVertex(i, pixelX, pixelY);
            }
            polygon.SelectedSpaceName = "#";
            // A zero-area polygon makes this double division yield infinity, or NaN when no
            // samples were counted, rather than throwing.
            return numPels / polygon.Area;
        }

        /// <summary>
        /// Decides whether the quadrilateral of feature points 4 to 7 lies inside the image with a
        /// margin taken from its own size. The distance between points 4 and 5 is halved and halved
        /// again, so a side of 40 units gives a quiet zone of 10 units that every checked vertex
        /// must keep from each image edge. The points must be in the image's selected space,
        /// because CalculatePolygonEnclosedInImage compares them with bounds mapped into that
        /// space.
        /// </summary>
        public static bool CalculateFrustumEnclosedInImage(ICogImage image, List<List<double>> phys3DFeatures) {
            Trace.WriteLine("Calculating whether frustum is enclosed in image...");
            // check arguments
            if (image == null) {
                throw new ArgumentNullException("image");
            }
            if (phys3DFeatures == null) {
                throw new ArgumentNullException("phys3DFeatures");
            }
            if (phys3DFeatures.Count != 8) {
                throw new ArgumentException("phys3DFeatures");
            }
            // define polygon
            var frustumPolygon = new CogPolygon();
            frustumPolygon.NumVertices = 4;
            frustumPolygon.SetVertex(0, phys3DFeatures[4][0], phys3DFeatures[4][1]);
            frustumPolygon.SetVertex(1, phys3DFeatures[5][0], phys3DFeatures[5][1]);
            frustumPolygon.SetVertex(2, phys3DFeatures[6][0], phys3DFeatures[6][1]);
            frustumPolygon.SetVertex(3, phys3DFeatures[7][0], phys3DFeatures[7][1]);
            // define quiet zone based on size of top plane
            double topSideLength = Math.Sqrt(Math.Pow(phys3DFeatures[4][0] - phys3DFeatures[5][0], 2) + Math.Pow(phys3DFeatures[4][1] - phys3DFeatures[5][1], 2));
            double quietZone = topSideLength / 2 * 0.5;
            Trace.WriteLine("\t topSideLength " + topSideLength + " -> quietZone " + quietZone);
            // check whether polygon is enclosed
            return CalculatePolygonEnclosedInImage(image, frustumPolygon, quietZone);
        }

        /// <summary>
        /// Runs one histogram over the quadrilateral of feature points 4 to 7 and returns the
        /// tool's Result. A new tool and polygon are created on each call.
        /// </summary>
        public static CogHistogramResult CalculateFrustumHistogram(CogImage16Grey image, List<List<double>> phys3DFeatures) {
            Trace.WriteLine("Calculating grey values of the frustum...");
            // check arguments
            if (image == null) {
                throw new ArgumentNullException("image");
            }
            if (phys3DFeatures == null) {
                throw new ArgumentNullException("phys3DFeatures");
            }
            if (phys3DFeatures.Count != 8) {
                throw new ArgumentException("phys3DFeatures");
            }
            // calculate
            var histTool = new CogHistogramTool();
            histTool.InputImage = image;
            var histPolygon = new CogPolygon();
            histPolygon.NumVertices = 4;
            histTool.Region = histPolygon;
            histTool.RunParams.RegionMode = CogRegionModeConstants.PixelAlignedBoundingBox;
            histPolygon.SetVertex(0, phys3DFeatures[4][0], phys3DFeatures[4][1]);
            histPolygon.SetVertex(1, phys3DFeatures[5][0], phys3DFeatures[5][1]);
            histPolygon.SetVertex(2, phys3DFeatures[6][0], phys3DFeatures[6][1]);
            histPolygon.SetVertex(3, phys3DFeatures[7][0], phys3DFeatures[7][1]);
            histTool.Run();
            return histTool.Result;
        }

        /// <summary>
        /// Fills histogramResults with five histograms, always in this order. First comes the
        /// quadrilateral 0-1-2-3. Then come the four quadrilaterals that join an edge of points 0
        /// to 3 with the matching edge of points 4 to 7: 0-1-5-4, 1-2-6-5, 2-3-7-6 and 3-0-4-7.
        /// Index position is the only record of which face a result belongs to.
        /// </summary>
        public static void CalculatePlaneHistograms(CogImage16Grey image, List<List<double>> phys3DFeatures, List<CogHistogramResult> histogramResults) {
            Trace.WriteLine("Calculating grey values of the feature planes...");
            // check arguments
            if (image == null) {
                throw new ArgumentNullException("image");
            }
            if (phys3DFeatures == null) {
                throw new ArgumentNullException("phys3DFeatures");
            }
            if (phys3DFeatures.Count != 8) {
                throw new ArgumentException("phys3DFeatures");
            }
            if (histogramResults == null) {
                throw new ArgumentNullException("histogramResults");
            }
            // clear containers
            histogramResults.Clear();
            // setup histogram exploration
            var histTool = new CogHistogramTool();
            histTool.InputImage = image;
            var histPolygon = new CogPolygon();
            histPolygon.NumVertices = 4;
            histTool.Region = histPolygon;
            histTool.RunParams.RegionMode = CogRegionModeConstants.PixelAlignedBoundingBox;
            // compute planes
            histPolygon.SetVertex(0, phys3DFeatures[0][0], phys3DFeatures[0][1]);
            histPolygon.SetVertex(1, phys3DFeatures[1][0], phys3DFeatures[1][1]);
            histPolygon.SetVertex(2, phys3DFeatures[2][0], phys3DFeatures[2][1]);
            histPolygon.SetVertex(3, phys3DFeatures[3][0], phys3DFeatures[3][1]);
            histTool.Run();
            histogramResults.Add(histTool.Result);
            // Each side face lists two points from 0 to 3 and then the matching two points from 4
            // to 7 in reverse order, which keeps the vertices going around the quadrilateral
            // instead of crossing it.
            histPolygon.SetVertex(0, phys3DFeatures[0][0], phys3DFeatures[0][1]);
            histPolygon.SetVertex(1, phys3DFeatures[1][0], phys3DFeatures[1][1]);
            histPolygon.SetVertex(2, phys3DFeatures[5][0], phys3DFeatures[5][1]);
            histPolygon.SetVertex(3, phys3DFeatures[4][0], phys3DFeatures[4][1]);
            histTool.Run();
            histogramResults.Add(histTool.Result);
            histPolygon.SetVertex(0, phys3DFeatures[1][0], phys3DFeatures[1][1]);
            histPolygon.SetVertex(1, phys3DFeatures[2][0], phys3DFeatures[2][1]);
            histPolygon.SetVertex(2, phys3DFeatures[6][0], phys3DFeatures[6][1]);
            histPolygon.SetVertex(3, phys3DFeatures[5][0], phys3DFeatures[5][1]);
            histTool.Run();
            histogramResults.Add(histTool.Result);
            histPolygon.SetVertex(0, phys3DFeatures[2][0], phys3DFeatures[2][1]);
            histPolygon.SetVertex(1, phys3DFeatures[3][0], phys3DFeatures[3][1]);
            histPolygon.SetVertex(2, phys3DFeatures[7][0], phys3DFeatures[7][1]);
            histPolygon.SetVertex(3, phys3DFeatures[6][0], phys3DFeatures[6][1]);
            histTool.Run();
            histogramResults.Add(histTool.Result);
            histPolygon.SetVertex(0, phys3DFeatures[3][0], phys3DFeatures[3][1]);
            histPolygon.SetVertex(1, phys3DFeatures[0][0], phys3DFeatures[0][1]);
            histPolygon.SetVertex(2, phys3DFeatures[4][0], phys3DFeatures[4][1]);
            histPolygon.SetVertex(3, phys3DFeatures[7][0], phys3DFeatures[7][1]);
            histTool.Run();
            histogramResults.Add(histTool.Result);
        }

        /// <summary>
        /// Returns true only when vertices 0 to 3 all lie at least quietZone inside every edge of
        /// the image, measured in the image's selected space. Example: bounds of x from 0 to 640
        /// with quietZone 10 accept x from 10 to 630, so a vertex at 5 or 635 gives false. A
        /// quietZone of 0 accepts vertices lying on the edge itself. A quietZone larger than half
        /// the image extent rejects every polygon.
        /// </summary>
        public static bool CalculatePolygonEnclosedInImage(ICogImage image, CogPolygon polygon, double quietZone) {
            Trace.WriteLine("Calculating whether polygon is enclosed in image w/ quietZone " + quietZone + "...");
            // check arguments
            if (image == null) {
                throw new ArgumentNullException("image");
            }
            if (polygon == null) {
                throw new ArgumentNullException("polygon");
            }
            if (quietZone < 0) {
                throw new ArgumentOutOfRangeException("quietZone");
            }
            // define image bounds
            var clientFromPixel2D = image.GetTransform(".", "#");
            double imageBoundsXMin, imageBoundsXMax, imageBoundsYMin, imageBoundsYMax;
            clientFromPixel2D.MapPoint(0, 0, out imageBoundsXMin, out imageBoundsYMin);
            // The mapped corners can come out in either order when the transform flips an axis,
            // which is why the test below uses Math.Min and Math.Max on each pair.
            clientFromPixel2D.MapPoint(image.Width, image.Height, out imageBoundsXMax, out imageBoundsYMax);
            Trace.WriteLine("\t image x [" + imageBoundsXMin + " " + imageBoundsXMax + "], y [" + imageBoundsYMin + " " + imageBoundsYMax + "]");
            // check whether polygon is enclosed
            bool enclosed = true;
            // Only the first four vertices are examined, whatever polygon.NumVertices is. The loop
            // stops at the first vertex that falls outside the margin.
            for (int i = 0; i < 4; ++i) { // orthogonal regions have 4 vertices
                // get polygon vertex
                double polyVertexX = polygon.GetVertexX(i);
                double polyVertexY = polygon.GetVertexY(i);
                Trace.WriteLine("\t polyon [" + polyVertexX.ToString("0.000") + "," + polyVertexY.ToString("0.000") + "]");
                if ((polyVertexX < (Math.Min(imageBoundsXMin, imageBoundsXMax) + quietZone)) || (Math.Max(imageBoundsXMin, imageBoundsXMax) - quietZone < polyVertexX) ||
                    (polyVertexY < (Math.Min(imageBoundsYMin, imageBoundsYMax) + quietZone)) || (Math.Max(imageBoundsYMin, imageBoundsYMax) - quietZone < polyVertexY)) {
                    enclosed = false;
                    break;
                }
            }
            Trace.WriteLine("\t enclosed " + enclosed);
            return enclosed;
        }

        /// <summary>
        /// Multiplies element (1,1), the Y component of the Y axis, of the range image's linear
        /// Sensor3D transform by yScaleRatio, and keeps every other element and the translation.
        /// The same upper-left 2x2 block and the X/Y translation are then written into Sensor2D, so
        /// the two trees agree on those values. Example: an element of 0.02 with a ratio of 0.8
        /// becomes 0.016.
        /// </summary>
        public static void ChangeYScale(CogImage16Range image, double yScaleRatio) {
            Trace.WriteLine("Changing the range image YScale (dividing by " + yScaleRatio + ")...");
            // check arguments
            if (image == null) {
                throw new ArgumentNullException("image");
            }
            // Zero and negative ratios are rejected, so the scale element can neither become zero
            // nor change sign.
            if (yScaleRatio <= 0) {
                throw new ArgumentOutOfRangeException("yScaleRatio");
            }
            // update the 3D sensor transform
            Cog3DTransformLinear sensorTransform3D = (Cog3DTransformLinear)image.GetTransform3D("@", "Sensor3D");
            double xAxisXComponent = sensorTransform3D.GetMatrix().GetElement(0, 0);
            double xAxisYComponent = sensorTransform3D.GetMatrix().GetElement(0, 1);
            double xAxisZComponent = sensorTransform3D.GetMatrix().GetElement(0, 2);
            double yAxisXComponent = sensorTransform3D.GetMatrix().GetElement(1, 0);
            double yAxisYComponent = sensorTransform3D.GetMatrix().GetElement(1, 1) * yScaleRatio;
            double yAxisZComponent = sensorTransform3D.GetMatrix().GetElement(1, 2);
            double zAxisXComponent = sensorTransform3D.GetMatrix().GetElement(2, 0);
            double zAxisYComponent = sensorTransform3D.GetMatrix().GetElement(2, 1);
            double zAxisZComponent = sensorTransform3D.GetMatrix().GetElement(2, 2);
            double xTranslation = sensorTransform3D.Translation.X;
            double yTranslation = sensorTransform3D.Translation.Y;
            double zTranslation = sensorTransform3D.Translation.Z;
            Cog3DTransformLinear sensorTransform3DNew = new Cog3DTransformLinear(new Cog3DMatrix3x3(xAxisXComponent, xAxisYComponent, xAxisZComponent, yAxisXComponent, yAxisYComponent, yAxisZComponent, zAxisXComponent, zAxisYComponent, zAxisZComponent), new Cog3DVect3(xTranslation, yTranslation, zTranslation));
            image.CoordinateSpaceTree3D.ChangeTransform("Sensor3D", sensorTransform3DNew);
            // update the 2D sensor transform (to keep them consistent)
            CogTransform2DLinear sensorTransform2DNew = new CogTransform2DLinear();
            // Only the X and Y terms carry over. The Z row, the Z column and the Z translation
            // have no place in a 2D linear transform.
            sensorTransform2DNew.SetMatrixElementsTranslation(xAxisXComponent, xAxisYComponent, yAxisXComponent, yAxisYComponent, xTranslation, yTranslation);
            image.CoordinateSpaceTree.ChangeTransform("Sensor2D", sensorTransform2DNew, true);
            Trace.WriteLine("...finished adjusting range image");
        }
        
        /// <summary>
        /// Grey-image counterpart that works only in 2D. It reads the linear Sensor2D transform,
        /// multiplies its Mij22 element by yScaleRatio, and replaces Sensor2D with a new transform
        /// that keeps the other five values.
        /// </summary>
        public static void ChangeYScale(CogImage16Grey image, double yScaleRatio) {
            Trace.WriteLine("Changing the range image YScale (dividing by " + yScaleRatio + ")...");
            // check arguments
            if (image == null) {
                throw new ArgumentNullException("image");
            }
            if (yScaleRatio <= 0) {
                throw new ArgumentOutOfRangeException("yScaleRatio");
            }
            double Mij11, Mij12, Mij21, Mij22, Mijtx, Mijty;
            ((CogTransform2DLinear)image.GetTransform("@", "Sensor2D")).GetMatrixElementsTranslation(out Mij11, out Mij12, out Mij21, out Mij22, out Mijtx, out Mijty);
            Mij22 *= yScaleRatio;
            CogTransform2DLinear sensorTransform2DNew = new CogTransform2DLinear();
            sensorTransform2DNew.SetMatrixElementsTranslation(Mij11, Mij12, Mij21, Mij22, Mijtx, Mijty);
            image.CoordinateSpaceTree.ChangeTransform("Sensor2D", sensorTransform2DNew, true);
            Trace.WriteLine("...finished adjusting range image");
        }

        /// <summary>
        /// Returns true only when the list has an even, nonzero count and at least one element is
        /// exactly a CogImage16Grey. An empty list returns false because the loop has nothing to
        /// scan. An odd count returns false before any null check. The scan stops at the first grey
        /// image it finds, so elements after that one are not checked for null.
        /// </summary>
        public static bool CheckForSplitRangeWithGreyScan(List<ICogImage> scan) {
            // check arguments
            if (scan == null) {
                throw new ArgumentNullException("scan");
            }
            // check for even number of images, no split images exist, and one of the images is a grey scan
            if ((scan.Count % 2 == 1)) {
                return false;
            }
            else {
                for (int i = 0; i < scan.Count; ++i) {
                    if (scan[i] == null) {
                        throw new ArgumentNullException("scan[" + i + "]");
                    }
                    if (IsGrey16Image(scan[i])) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true when every image has exactly the same runtime type as the first, so a
        /// subclass counts as a different type. A single image returns true. The loop returns false
        /// at the first mismatch, so a null after that point raises no exception.
        /// </summary>
        public static bool CompareImageType(List<ICogImage> images) {
            if (images == null) {
                throw new ArgumentNullException("images");
            }
            if (images.Count == 0) {
                throw new ArgumentException("images");
            }
            for (int i = 0; i < images.Count; ++i) {
                if (images[i] == null) {
                    throw new ArgumentNullException("images[" + i + "]");
                }
                if ((i != 0) && (images[0].GetType() != images[i].GetType())) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs CogFieldCalibrate.DetectFeatures once per range image and collects its outputs in
        /// the five caller-supplied lists, indexed by range image. greyImages may be null, in which
        /// case every call receives a null grey image. When greyImages is given, it must pair
        /// one-to-one with rangeImages.
        /// </summary>
        public static void DetectFeatures(List<CogImage16Range> rangeImages, List<CogImage16Grey> greyImages, List<CogFieldCalibrateFrustumDescriptor> frustumDescriptors, bool multithreaded, int numThreads, List<List<int>> subobjectIds, List<List<List<List<double>>>> phys3DFeatures, List<List<List<List<double>>>> model3DFeatures, List<List<List<double>>> planeCoverage, List<List<bool>> rightHanded) {
            // check arguments
            if (rangeImages == null) {
                throw new ArgumentNullException("rangeImages");
            }
            if ((greyImages != null) && (greyImages.Count != rangeImages.Count)) {
                throw new ArgumentException("greyImages");
            }
            if (frustumDescriptors == null) {
                throw new ArgumentNullException("frustumDescriptors");
            }
            if (frustumDescriptors.Count == 0) {
                throw new ArgumentException("frustumDescriptors");
            }
            if (multithreaded && (numThreads <= 0)) {
                throw new ArgumentOutOfRangeException("numThreads");
            }
            if (subobjectIds == null) {
                throw new ArgumentNullException("subobjectIds");
            }
            if (phys3DFeatures == null) {
                throw new ArgumentNullException("phys3DFeatures");
            }
            if (model3DFeatures == null) {
                throw new ArgumentNullException("model3DFeatures");
            }
            if (planeCoverage == null) {
                throw new ArgumentNullException("planeCoverage");
            }
            if (rightHanded == null) {
                throw new ArgumentNullException("rightHanded");
            }
            // setup containers
            subobjectIds.Clear();
            phys3DFeatures.Clear();
            model3DFeatures.Clear();
            planeCoverage.Clear();
            rightHanded.Clear();
            for (int i = 0; i < rangeImages.Count; ++i) {
                subobjectIds.Add(new List<int>());
                phys3DFeatures.Add(new List<List<List<double>>>());
                model3DFeatures.Add(new List<List<List<double>>>());
                planeCoverage.Add(new List<List<double>>());
                rightHanded.Add(new List<bool>());
            }
            // dectect features
            var parallelOptions = new System.Threading.Tasks.ParallelOptions();
            // numThreads is used only when multithreaded is true; otherwise the iterations run one
            // at a time. With no range images the loop does nothing and the output lists stay
            // empty. An exception thrown in any iteration comes out of Parallel.For wrapped in an
            // AggregateException.
            parallelOptions.MaxDegreeOfParallelism = (multithreaded) ? numThreads : 1;
            System.Threading.Tasks.Parallel.For(0, rangeImages.Count, parallelOptions, (j) => {
                CogImage16Grey greyImage = (greyImages != null) ? greyImages[j] : null;
                CogFieldCalibrate.DetectFeatures(rangeImages[j], greyImage, frustumDescriptors, subobjectIds[j], phys3DFeatures[j], model3DFeatures[j], planeCoverage[j], rightHanded[j]);
            });
        }

        // detectYScaleError regresses polygon size to the expected frustum size provided a guess for top side length and top to bottom height from nominal transforms (i.e., the theoretical frustum size for the area covered by its Z span given the sensor field-of-view)
        public static bool DetectYScaleError(CogImage16Range image, double topSideLength, double topBotHeight, out double yScaleError) {
            Trace.WriteLine("Detecting YScale error...");
            // check arguments
            if (image == null) {
                throw new ArgumentNullException("image");
            }
            if (topSideLength <= 0) {
                throw new ArgumentOutOfRangeException("topSideLength");
            }
            // return value
            yScaleError = 1;
            // setup pixel map tool to map to 6 sigfigs in range so white is clearly above the range image base
            var mapTool = new Cognex.VisionPro.PixelMap.CogPixelMapTool();
            mapTool.RunParams.OutputDepth = Cognex.VisionPro.PixelMap.CogPixelMapImageDepthConstants.SixDecimalPlacesInRange;
            mapTool.RunParams.AutoComputeEnabled = false;
            mapTool.RunParams.ClearReferencePoints();
            // setup histogram exploration
            var histTool = new CogHistogramTool();
            // setup blob tool
            var blobTool = new Cognex.VisionPro.Blob.CogBlobTool();
            blobTool.RunParams.SegmentationParams.Mode = Cognex.VisionPro.Blob.CogBlobSegmentationModeConstants.HardFixedThreshold;
            blobTool.RunParams.SegmentationParams.Polarity = Cognex.VisionPro.Blob.CogBlobSegmentationPolarityConstants.LightBlobs;
            // This Prune value is overwritten further down, so Fill is the cleanup in effect when
            // the blob tool runs.
            blobTool.RunParams.ConnectivityCleanup = Cognex.VisionPro.Blob.CogBlobConnectivityCleanupConstants.Prune;
            // Blobs are sorted by area with the largest first, so the test loop below examines the
            // largest candidates first.
            blobTool.RunParams.SortEnabled = true;
            blobTool.RunParams.SortMeasure = Cognex.VisionPro.Blob.CogBlobMeasureConstants.Area;
            blobTool.RunParams.SortAscending = false;
            blobTool.RunParams.ConnectivityMode = Cognex.VisionPro.Blob.CogBlobConnectivityModeConstants.PixelConnectivity8;
            // Blobs with fewer than 784 pixels are not reported.
            blobTool.RunParams.ConnectivityMinPixels = 28 * 28; // 8-connectivity
            blobTool.RunParams.ConnectivityCleanup = Cognex.VisionPro.Blob.CogBlobConnectivityCleanupConstants.Fill;
            // map generated range image to pelMap
            mapTool.InputImage = image;
            mapTool.Run();
            if (mapTool.RunStatus.Result == Cognex.VisionPro.CogToolResultConstants.Error) {
                return false;
            }
            // The cast expects the pixel map output to be a 16-bit grey image. The histogram and
            // the blob analysis both run on this mapped image, not on the range image.
            CogImage16Grey pelMap = (CogImage16Grey)mapTool.OutputImage;
            // run histogram on pelMap
            histTool.InputImage = pelMap;
            // run histogram tool
            histTool.Run();
            if (histTool.RunStatus.Result == Cognex.VisionPro.CogToolResultConstants.Error) {
                return false;
            }
            int maxPelValue = histTool.Result.Maximum; // max pel is the center of the expected frustum
            // The minimum is the lower stop for the threshold sweep below.
            int minPelValue = histTool.Result.Minimum;
            // zScale is element (2,2) of the linear 3D transform that maps pixel space into the
            // selected space. The division below uses it to turn a height into a step in pel
            // values.
            double zScale = ((Cog3DTransformLinear)image.GetTransform3D(".", "#")).GetMatrix().GetElement(2, 2);
            // Threshold step in pel units: topBotHeight / 5 divided by the Z scale, rounded.
            // Example: topBotHeight 10 and zScale 0.01 give a step of 200 pels. If the product
            // rounds to 0 or below, no threshold step can be taken and false is returned.
            int tScale = (int)Math.Round(topBotHeight / 5.0 / zScale); // threshold step is a fifth of the top to bottom height
            Trace.WriteLine("\tminPelValue " + minPelValue + ", maxPelValue " + maxPelValue + ", zScale " + zScale + ", topBotHeight " + topBotHeight + " -> tScale " + tScale);
            if (tScale <= 0) {
                return false;
            }
            // expected blob bounding box sizes
            double minFrustumTopSide = topSideLength * 1.3;
            double maxFrustumTopSide = topSideLength * 1.9;
            // run blob tools at expected distortion heights within the nominal sensor image based on input frustum top side length and top to bottom height
            blobTool.InputImage = pelMap;
            // The sweep starts at the highest pel value and lowers the threshold by tScale before
            // each blob run, so the first run already uses maxPelValue minus tScale. Example: with
            // a maximum of 5000, a minimum of 1000 and a step of 200, the runs use 4800, 4600 and
            // so on down to 1200. The next step reaches 1000, and the method returns false. The
            // sweep always ends because the threshold strictly falls.
            int threshold = maxPelValue;
            bool blobFound = false;
            do {
                threshold -= tScale;
                if (threshold <= minPelValue) {
                    return false; // return if threshold has left the range image nominal frustum heights
                }
                blobTool.RunParams.SegmentationParams.HardFixedThreshold = threshold;
                blobTool.Run();
                if (blobTool.RunStatus.Result == Cognex.VisionPro.CogToolResultConstants.Error) {
                    return false;
                }
                var blobs = blobTool.Results.GetBlobs();
                // test all blobs for enclosure properties that reveal whether the putative blob is the reference frustum
                int blobsToTest = Math.Min(blobs.Count, 10);
                for (int blobIx = 0; blobIx < blobsToTest; ++blobIx) {
                    // get blob and its bounding box
                    var blob = blobs[blobIx];
                    var boundingBox = blob.GetBoundingBox(Cognex.VisionPro.Blob.CogBlobAxisConstants.Principal);
                    // A candidate must pass all of these tests. It is labelled a blob rather than
                    // a hole, and its NotClipped value is nonzero. Its principal X side lies
                    // within the expected range, and its bounding box area is between one and two
                    // times the blob area. Its centre of mass lies between 45% and 55% of the box
                    // sides, measured from the box corner origin, in both X and Y.
                    if ((blob.Label == Cognex.VisionPro.Blob.CogBlobLabelConstants.Blob) && (blob.NotClipped != 0) && (!(boundingBox.SideXLength < minFrustumTopSide)) && (!(boundingBox.SideXLength > maxFrustumTopSide)) && (!(boundingBox.Area > blob.Area + blob.Area)) && (!(boundingBox.Area < blob.Area)) && (!(boundingBox.CornerOriginX + (boundingBox.SideXLength * 0.45) > blob.CenterOfMassX)) && (!(boundingBox.CornerOriginX + (boundingBox.SideXLength * 0.55) < blob.CenterOfMassX)) && (!(boundingBox.CornerOriginY + (boundingBox.SideYLength * 0.45) > blob.CenterOfMassY)) && (!(boundingBox.CornerOriginY + (boundingBox.SideYLength * 0.55) < blob.CenterOfMassY))) {
                        blobFound = true;
                        // The ratio is the Y side over the X side of the principal bounding box,
                        // so sides of 48 and 60 give 0.8. The break ends the blob loop, and
                        // blobFound then ends the sweep.
                        yScaleError = boundingBox.SideYLength / boundingBox.SideXLength;
                        Trace.WriteLine("\tyScaleError " + yScaleError);
                        break;
                    }
                }
            } while (!blobFound);
            return true;
        }

        /// <summary>
        /// Maps a grey image through a pixel map tool with six-decimal in-range output and a
        /// MaxRangeMultiplier of ushort.MaxValue (65535). The tool's output image is cast to
        /// CogImage16Grey and returned.
        /// </summary>
        public static CogImage16Grey ExpandPixelMap(CogImage16Grey image) {
            var mapTool = new Cognex.VisionPro.PixelMap.CogPixelMapTool();
            mapTool.RunParams.ComputeMapParams.MaxRangeMultiplier = ushort.MaxValue;
            mapTool.RunParams.OutputDepth = Cognex.VisionPro.PixelMap.CogPixelMapImageDepthConstants.SixDecimalPlacesInRange;
            // map image to pelMap
            mapTool.InputImage = image;
            mapTool.Run();
            return (CogImage16Grey)mapTool.OutputImage;
        }

        /// <summary>
        /// Checks the image for null and passes scale extraction to CogFieldCalibrateUtilities;
        /// this range overload also reports a Z scale.
        /// </summary>
        public static void GetImageScales(CogImage16Range image, out double xScale, out double yScale, out double zScale) {
            if (image == null) { 
                throw new ArgumentNullException("image");
            }
            CogFieldCalibrateUtilities.GetVproRangeImageScales(image, out xScale, out yScale, out zScale);
        }

        /// <summary>
        /// Grey overload that reports only the X and Y scales.
        /// </summary>
        public static void GetImageScales(CogImage16Grey image, out double xScale, out double yScale) {
            if (image == null) { 
                throw new ArgumentNullException("image");
            }
            CogFieldCalibrateUtilities.GetVproGreyImageScales(image, out xScale, out yScale);
        }

        /// <summary>
        /// Reports the minimum and maximum heights that Cog3DRangeImageHeightCalculatorTool
        /// measures over the range image. The outputs are preset to double.MinValue and
        /// double.MaxValue and keep those values when the tool run reports an error. In that case
        /// callers get the widest possible range rather than measured heights.
        /// </summary>
        public static void GetImageZHeight(CogImage16Range image, out double min, out double max) {
            min = double.MinValue;
            max = double.MaxValue;
            // check arguments
            if (image == null) {
                throw new ArgumentNullException("image");
            }
            // create tool
            var heightTool = new Cognex.VisionPro3D.Cog3DRangeImageHeightCalculatorTool();
            // With a null Region the tool measures the entire image.
            heightTool.Region = null;
            heightTool.InputImage = image;
            heightTool.Run();
            if (heightTool.RunStatus.Result == Cognex.VisionPro.CogToolResultConstants.Error) {
                return;
            }
            min = heightTool.Result.Minimum;
            max = heightTool.Result.Maximum;
        }

        /// <summary>
        /// Exact type test, so a subclass of CogImage16Range returns false.
        /// </summary>
        public static bool IsRangeImage(ICogImage image) {
            if (image == null) {
                throw new ArgumentNullException("image");
            }
            return image.GetType() == typeof(CogImage16Range);
        }

        /// <summary>
        /// Exact type test, so a subclass of CogImage16Grey returns false.
        /// </summary>
        public static bool IsGrey16Image(ICogImage image) {
            if (image == null) {
                throw new ArgumentNullException("image");
            }
            return image.GetType() == typeof(CogImage16Grey);
        }

        /// <summary>
        /// Splits a scan into matching lists of range images and grey images; a null list throws
        /// ArgumentNullException from CheckForSplitRangeWithGreyScan. When that check passes, the
        /// scan is read as interleaved pairs: even indices are cast to CogImage16Range and odd
        /// indices to CogImage16Grey. So [R0, G0, R1, G1] yields ([R0, R1], [G0, G1]), and any
        /// other order throws InvalidCastException. Otherwise SplitRangeWithGreyImage is called on
        /// each element, and its two items are appended to the two lists.
        /// </summary>
        public static Tuple<List<CogImage16Range>, List<CogImage16Grey>> SplitRangeWithGreyScan(List<ICogImage> rangeWithGreyScan) {
            var rangeImages = new List<CogImage16Range>();
            var greyImages = new List<CogImage16Grey>();
            if (!CheckForSplitRangeWithGreyScan(rangeWithGreyScan)) {
                // The foreach variable type applies an explicit cast, so any element that is not a
                // range image throws InvalidCastException here, while a null element passes the
                // cast.
                foreach (CogImage16Range image in rangeWithGreyScan) {
                    Tuple<CogImage16Range, CogImage16Grey> splitUpImage = SplitRangeWithGreyImage(image);
                    rangeImages.Add(splitUpImage.Item1);
                    greyImages.Add(splitUpImage.Item2);
                }
            }
            else {
                for (int i = 0; i < rangeWithGreyScan.Count; ++i) {
                    if (i % 2 == 0) {
                        rangeImages.Add((CogImage16Range)rangeWithGreyScan[i]);
                    }
                    else {
                        greyImages.Add((CogImage16Grey)rangeWithGreyScan[i]);
                    }
                }
            }
            return Tuple.Create(rangeImages, greyImages);
        }

        /// <summary>
        /// Writes to Trace the selected 2D and 3D space names and three transforms between pixel
        /// "#", root "@" and selected "." spaces. Each 2D transform is printed as its matrix rows
        /// followed by its translation. Every transform is cast to its linear type, so a non-linear
        /// transform throws InvalidCastException.
        /// </summary>
        public static void PrintVproXforms(CogImage16Range image) {
            if (image == null) {
                throw new ArgumentNullException("image");
            }
            Trace.WriteLine("selectedSpaceName2D: " + image.SelectedSpaceName);
            Cognex.VisionPro.ICogTransform2D clientFromPixel2D = image.GetTransform("#", "@");
            Cognex.VisionPro.ICogTransform2D clientFromRoot2D = image.GetTransform(".", "@");
            Cognex.VisionPro.ICogTransform2D pixelFromRoot2D = image.GetTransform(".", "#");
            double Mij11, Mij12, Mij21, Mij22, Mijtx, Mijty;
            ((CogTransform2DLinear)clientFromPixel2D).GetMatrixElementsTranslation(out Mij11, out Mij12, out Mij21, out Mij22, out Mijtx, out Mijty);
            Trace.WriteLine("\tpixelFromRoot2D:   [" + Mij11 + ", " + Mij12 + "; " + Mij21 + ", " + Mij22 + "] [" + Mijtx + ", " + Mijty + "]");
            ((CogTransform2DLinear)clientFromRoot2D).GetMatrixElementsTranslation(out Mij11, out Mij12, out Mij21, out Mij22, out Mijtx, out Mijty);
            Trace.WriteLine("\tclientFromRoot2D:  [" + Mij11 + ", " + Mij12 + "; " + Mij21 + ", " + Mij22 + "] [" + Mijtx + ", " + Mijty + "]");
            ((CogTransform2DLinear)pixelFromRoot2D).GetMatrixElementsTranslation(out Mij11, out Mij12, out Mij21, out Mij22, out Mijtx, out Mijty);
            Trace.WriteLine("\tclientFromPixel2D: [" + Mij11 + ", " + Mij12 + "; " + Mij21 + ", " + Mij22 + "] [" + Mijtx + ", " + Mijty + "]");
            Trace.WriteLine("selectedSpaceName3D: " + image.SelectedSpaceName3D);
            // The 3D part repeats the same pattern with GetTransform3D, printing the nine matrix
            // elements row by row and then the translation for each of the three transforms.
            Cognex.VisionPro3D.ICog3DTransform clientFromPixel3D = image.GetTransform3D("#", "@");
            var clientFromRoot3D = image.GetTransform3D(".", "@");
            var pixelFromRoot3D = image.GetTransform3D(".", "#");
            double Anm11 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromPixel3D).GetMatrix().GetElement(0, 0);
            double Anm12 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromPixel3D).GetMatrix().GetElement(0, 1);
            double Anm13 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromPixel3D).GetMatrix().GetElement(0, 2);
            double Anm21 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromPixel3D).GetMatrix().GetElement(1, 0);
            double Anm22 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromPixel3D).GetMatrix().GetElement(1, 1);
            double Anm23 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromPixel3D).GetMatrix().GetElement(1, 2);
            double Anm31 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromPixel3D).GetMatrix().GetElement(2, 0);
            double Anm32 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromPixel3D).GetMatrix().GetElement(2, 1);
            double Anm33 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromPixel3D).GetMatrix().GetElement(2, 2);
            double Atx = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromPixel3D).Translation.X;
            double Aty = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromPixel3D).Translation.Y;
            double Atz = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromPixel3D).Translation.Z;
            Trace.WriteLine("\tpixelFromRoot3D:   [" + Anm11 + ", " + Anm12 + ", " + Anm13 + "; " + Anm21 + ", " + Anm22 + ", " + Anm23 + "; " + Anm31 + ", " + Anm32 + ", " + Anm33 + "] [" + Atx + ", " + Aty + ", " + Atz + "]");
            Anm11 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromRoot3D).GetMatrix().GetElement(0, 0);
            Anm12 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromRoot3D).GetMatrix().GetElement(0, 1);
            Anm13 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromRoot3D).GetMatrix().GetElement(0, 2);
            Anm21 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromRoot3D).GetMatrix().GetElement(1, 0);
            Anm22 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromRoot3D).GetMatrix().GetElement(1, 1);
            Anm23 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromRoot3D).GetMatrix().GetElement(1, 2);
            Anm31 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromRoot3D).GetMatrix().GetElement(2, 0);
            Anm32 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromRoot3D).GetMatrix().GetElement(2, 1);
            Anm33 = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromRoot3D).GetMatrix().GetElement(2, 2);
            Atx = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromRoot3D).Translation.X;
            Aty = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromRoot3D).Translation.Y;
            Atz = ((Cognex.VisionPro3D.Cog3DTransformLinear)clientFromRoot3D).Translation.Z;
            Trace.WriteLine("\tclientFromRoot3D:  [" + Anm11 + ", " + Anm12 + ", " + Anm13 + "; " + Anm21 + ", " + Anm22 + ", " + Anm23 + "; " + Anm31 + ", " + Anm32 + ", " + Anm33 + "] [" + Atx + ", " + Aty + ", " + Atz + "]");
            Anm11 = ((Cognex.VisionPro3D.Cog3DTransformLinear)pixelFromRoot3D).GetMatrix().GetElement(0, 0);
            Anm12 = ((Cognex.VisionPro3D.Cog3DTransformLinear)pixelFromRoot3D).GetMatrix().GetElement(0, 1);
            Anm13 = ((Cognex.VisionPro3D.Cog3DTransformLinear)pixelFromRoot3D).GetMatrix().GetElement(0, 2);
            Anm21 = ((Cognex.VisionPro3D.Cog3DTransformLinear)pixelFromRoot3D).GetMatrix().GetElement(1, 0);
            Anm22 = ((Cognex.VisionPro3D.Cog3DTransformLinear)pixelFromRoot3D).GetMatrix().GetElement(1, 1);
            Anm23 = ((Cognex.VisionPro3D.Cog3DTransformLinear)pixelFromRoot3D).GetMatrix().GetElement(1, 2);
            Anm31 = ((Cognex.VisionPro3D.Cog3DTransformLinear)pixelFromRoot3D).GetMatrix().GetElement(2, 0);
            Anm32 = ((Cognex.VisionPro3D.Cog3DTransformLinear)pixelFromRoot3D).GetMatrix().GetElement(2, 1);
            Anm33 = ((Cognex.VisionPro3D.Cog3DTransformLinear)pixelFromRoot3D).GetMatrix().GetElement(2, 2);
            Atx = ((Cognex.VisionPro3D.Cog3DTransformLinear)pixelFromRoot3D).Translation.X;
            Aty = ((Cognex.VisionPro3D.Cog3DTransformLinear)pixelFromRoot3D).Translation.Y;
            Atz = ((Cognex.VisionPro3D.Cog3DTransformLinear)pixelFromRoot3D).Translation.Z;
            Trace.WriteLine("\tclientFromPixel3D: [" + Anm11 + ", " + Anm12 + ", " + Anm13 + "; " + Anm21 + ", " + Anm22 + ", " + Anm23 + "; " + Anm31 + ", " + Anm32 + ", " + Anm33 + "] [" + Atx + ", " + Aty + ", " + Atz + "]");
        }

        /// <summary>
        /// Grey-image version that prints only the 2D space name and the three 2D transforms, in
        /// the same format as the range overload.
        /// </summary>
        public static void PrintVproXforms(CogImage16Grey image) {
            if (image == null) {
                throw new ArgumentNullException("image");
            }
            Trace.WriteLine("selectedSpaceName2D: " + image.SelectedSpaceName);
            Cognex.VisionPro.ICogTransform2D clientFromPixel2D = image.GetTransform("#", "@");
            Cognex.VisionPro.ICogTransform2D clientFromRoot2D = image.GetTransform(".", "@");
            Cognex.VisionPro.ICogTransform2D pixelFromRoot2D = image.GetTransform(".", "#");
            double Mij11, Mij12, Mij21, Mij22, Mijtx, Mijty;
            ((CogTransform2DLinear)clientFromPixel2D).GetMatrixElementsTranslation(out Mij11, out Mij12, out Mij21, out Mij22, out Mijtx, out Mijty);
            Trace.WriteLine("\tpixelFromRoot2D:   [" + Mij11 + ", " + Mij12 + "; " + Mij21 + ", " + Mij22 + "] [" + Mijtx + ", " + Mijty + "]");
            ((CogTransform2DLinear)clientFromRoot2D).GetMatrixElementsTranslation(out Mij11, out Mij12, out Mij21, out Mij22, out Mijtx, out Mijty);
            Trace.WriteLine("\tclientFromRoot2D:  [" + Mij11 + ", " + Mij12 + "; " + Mij21 + ", " + Mij22 + "] [" + Mijtx + ", " + Mijty + "]");
            ((CogTransform2DLinear)pixelFromRoot2D).GetMatrixElementsTranslation(out Mij11, out Mij12, out Mij21, out Mij22, out Mijtx, out Mijty);
            Trace.WriteLine("\tclientFromPixel2D: [" + Mij11 + ", " + Mij12 + "; " + Mij21 + ", " + Mij22 + "] [" + Mijtx + ", " + Mijty + "]");
        }
    }
}
