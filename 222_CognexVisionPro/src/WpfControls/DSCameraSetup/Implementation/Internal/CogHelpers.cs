/*
 * Holds helpers for VisionPro objects: it turns the encoder resolution enum into a multiplier,
 * stacks same-size range images into one taller range image, removes a graphic from an interactive
 * container, gives int.MaxValue as a decimal, and maps values piecewise-linearly through reference
 * points. Concatenate stacks the fragments by allocating padded pixel and mask images and then
 * having AddNextRangeImage write each fragment into block number count. ConcatenateCopyRegion
 * instead places each fragment with a copy-region tool, aligned through the last image's pixel
 * transform. Map and InverseMap wrap the unscaled interpolation with a normalization to the value
 * range.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.VisionPro3D;

namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{

    public static class CogEncoderResolutionConstantsExtenstions
    {
        /// <summary>
        /// Standard, High and Ultra map to 1, 2 and 4; any other value yields 0, so a product with
        /// the result becomes zero.
        /// </summary>
        public static double ToDouble(this CogEncoderResolutionConstants value)
        {
            switch (value)
            {
                case CogEncoderResolutionConstants.Standard:
                    return 1d;
                case CogEncoderResolutionConstants.High:
                    return 2d;
                case CogEncoderResolutionConstants.Ultra:
                    return 4d;
                default:
                    return 0d;
            }
        }
    }

    public static class CogImage16RangeExtensions
    {
        public static CogImage16Range Concatenate(this IList<CogImage16Range> rangeImageList, int fragmentWidth, int fragmentHeight)
        {
            if (rangeImageList == null)
            {
                throw new System.ArgumentNullException("rangeImageList");
            }

            // Only fragments of exactly fragmentWidth by fragmentHeight are counted and copied;
            // others are skipped. For example, three matching fragments of 10 rows give a 30-row
            // image.
            var numImages = rangeImageList.Count(x => x.Width == fragmentWidth && x.Height == fragmentHeight);
            var totalHeight = numImages * fragmentHeight;
            var width = fragmentWidth;
            var pixelImage16Pad = new CogImage16Grey(width, totalHeight);
            var rangeImage8Pad = new CogImage8Grey(width, totalHeight);
            // A 1x1 read access is opened only to learn the row stride and is disposed at once;
            // the stride is counted in pixels, since the 16-bit byte offsets below multiply it by
            // 2.
            var image16StrideMemory = pixelImage16Pad.Get16GreyPixelMemory(CogImageDataModeConstants.Read, 0, 0, 1, 1);
            var image16Stride = image16StrideMemory.Stride;
            image16StrideMemory.Dispose();
            var image8StrideMemory = rangeImage8Pad.Get8GreyPixelMemory(CogImageDataModeConstants.Read, 0, 0, 1, 1);
            var image8Stride = image8StrideMemory.Stride;
            image8StrideMemory.Dispose();

            // The whole-image ReadWrite memory must stay open while fragments are written, because
            // the Scan0 pointers are valid only until the disposal after the loop.
            var image16Memory = pixelImage16Pad.Get16GreyPixelMemory(CogImageDataModeConstants.ReadWrite, 0, 0, pixelImage16Pad.Width, pixelImage16Pad.Height);
            var image8Memory = rangeImage8Pad.Get8GreyPixelMemory(CogImageDataModeConstants.ReadWrite, 0, 0, rangeImage8Pad.Width, rangeImage8Pad.Height);

            var image16Scan0 = image16Memory.Scan0;
            var image8Scan0 = image8Memory.Scan0;
            int count = 0;
            foreach (var ci in rangeImageList.Where(x => x.Width == fragmentWidth && x.Height == fragmentHeight))
            {
                AddNextRangeImage(ci, image16Scan0, image16Stride, image8Scan0, image8Stride, count);
                count++;
            }
            image16Memory.Dispose();
            image8Memory.Dispose();

            // The 3D transform is taken from the first list element; an empty list throws here.
            var transform = rangeImageList[0].GetTransform3D("@", ".");
            var image = new CogImage16Range(pixelImage16Pad, rangeImage8Pad, transform);

            return image;
        }

        /// <summary>
        /// lastImage supplies the fragment size, the space names, the coordinate trees and the
        /// transform; only list items of that exact size are copied.
        /// </summary>
        public static CogImage16Range ConcatenateCopyRegion(this IList<CogImage16Range> rangeImageList, CogImage16Range lastImage)
        {
            if (rangeImageList == null)
            {
                throw new System.ArgumentNullException("rangeImageList");
            }

            var iWidth = lastImage.Width;
            var iHeight = lastImage.Height;

            var numImages = rangeImageList.Count(x => x.Width == iWidth && x.Height == iHeight);

            var copyRegion = new ImageProcessing.CogCopyRegion();
            var concatImage = new CogImage16Range(iWidth, iHeight * numImages, new Cog3DTransformLinear());
            concatImage.SelectedSpaceName = lastImage.SelectedSpaceName;
            concatImage.SelectedSpaceName3D = lastImage.SelectedSpaceName3D;
            concatImage.CoordinateSpaceTree = lastImage.CoordinateSpaceTree;
            concatImage.CoordinateSpaceTree3D = lastImage.CoordinateSpaceTree3D;
            concatImage.PixelFromRootTransform3D = lastImage.PixelFromRootTransform3D;
            // The pixel-to-"#" transform is linearized at the origin so that pixel rows can be
            // turned into alignment coordinates for the copy tool.
            var transform = lastImage.GetTransform(".", "#");
            var linearTransform = transform.LinearTransform(0, 0);

            bool valid;
            bool modified;
            ICogRegion outputRegion;
            int yPos;
            double destinationImageAlignmentX;
            double destinationImageAlignmentY;

            // The source alignment is pixel (0,0) of each fragment, mapped into "#" space.
            linearTransform.MapPoint(0, 0, out destinationImageAlignmentX, out destinationImageAlignmentY);
            copyRegion.InputImageAlignmentX = destinationImageAlignmentX;
            copyRegion.InputImageAlignmentY = destinationImageAlignmentY;
            copyRegion.ImageAlignmentEnabled = true;

            int i = 0;
            foreach (var item in rangeImageList.Where(x => x.Width == iWidth && x.Height == iHeight))
            {
                // For example, with iHeight 200 the third item gets yPos 400, so its top-left
                // lands under the first two fragments.
                yPos = i * iHeight;
                linearTransform.MapPoint(0, yPos, out destinationImageAlignmentX, out destinationImageAlignmentY);
                copyRegion.DestinationImageAlignmentX = destinationImageAlignmentX;
                copyRegion.DestinationImageAlignmentY = destinationImageAlignmentY;
                // The valid, modified and region outputs are ignored.
                copyRegion.Execute(item, null, concatImage, out valid, out modified, out outputRegion);
                i++;
            }

            // The result always ends with "@" selected, whatever lastImage had.
            concatImage.SelectedSpaceName = "@";

            return concatImage;
        }

        /// <summary>
        /// Copies one fragment row by row into buffers laid out with the destination strides, so
        /// padding stays zero, then writes each buffer as one block at position count.
        /// </summary>
        private static void AddNextRangeImage(CogImage16Range rangeSlice, System.IntPtr dataScan0, int dataStride, System.IntPtr maskScan0, int maskStride, int count)
        {
            var height = rangeSlice.Height;
            var width = rangeSlice.Width;
            var imageData = rangeSlice.GetPixelData();
            var image16Memory = imageData.Get16GreyPixelMemory(CogImageDataModeConstants.Read, 0, 0, width, height);
            var imageMask = rangeSlice.GetMaskData();
            var image8Memory = imageMask.Get8GreyPixelMemory(CogImageDataModeConstants.Read, 0, 0, width, height);
            var image16Stride = image16Memory.Stride;
            var image8Stride = image8Memory.Stride;
            var image16Scan0 = image16Memory.Scan0;
            var image8Scan0 = image8Memory.Scan0;
            var dataPadded = dataStride * height;
            var maskPadded = maskStride * height;
            var data = new short[dataPadded];
            var mask = new byte[maskPadded];
            for (int i = 0; i < height; i++)
            {
                // The source offset is in bytes, so the 16-bit row stride is doubled, while the
                // array index and length are in elements; width elements are copied per row.
                System.Runtime.InteropServices.Marshal.Copy(image16Scan0 + ((i * image16Stride) * 2), data, (i * dataStride), width);
                System.Runtime.InteropServices.Marshal.Copy(image8Scan0 + (i * image8Stride), mask, (i * maskStride), width);
            }
            image16Memory.Dispose();
            image8Memory.Dispose();

            // The destination offset is also in bytes. For example, a stride of 512 and a height
            // of 100 give a block of 51200 shorts, so block 1 starts at byte 102400.
            System.Runtime.InteropServices.Marshal.Copy(data, 0, dataScan0 + (count * dataPadded * 2), data.Length);
            System.Runtime.InteropServices.Marshal.Copy(mask, 0, maskScan0 + (count * maskPadded), mask.Length);
        }
    }

    public static class CogInteractiveGraphicsContainerExtensions
    {
        /// <summary>
        /// Looks up the item's index from the front of the z-order and removes the item by that
        /// index.
        /// </summary>
        public static void RemoveItem(this Display.CogInteractiveGraphicsContainer container, ICogGraphicInteractive item)
        {
            var index = container.FindItem(item, Display.CogDisplayZOrderConstants.Front);
            container.Remove(index);
        }
    }

    public static class CogLimitHelper
    {
        public static decimal IntMax
        {
            get
            {
                return new decimal(int.MaxValue);
            }
        }
    }
    /// <summary>
    /// Linear interpolation
    /// </summary>
    public class CogLinearInterpolationMapping
    {

        /// <summary>
        /// Keys are input positions and values are the mapped outputs.
        /// </summary>
        private readonly Dictionary<double, double> mReferencePoints;

        internal CogLinearInterpolationMapping(Dictionary<double, double> referencePoints)
        {
            mReferencePoints = referencePoints;
        }

        /// <summary>
        /// Interpolates, then normalizes to the range of the values and scales. For example, with
        /// {0:10, 100:30}, point 50 gives 20, then (20-10)/20 = 0.5, then 0.5 times scale. An empty
        /// dictionary throws in Min.
        /// </summary>
        internal double Map(double point, double scale)
        {
            var result = UnscaledMap(point);
            result -= mReferencePoints.Values.Min();
            result /= mReferencePoints.Values.Max() - mReferencePoints.Values.Min();
            result *= scale;
            return result;
        }

        /// <summary>
        /// Undoes Map's normalization before interpolating back; a scale of 0 divides by zero.
        /// </summary>
        internal double InverseMap(double point, double scale)
        {
            point /= scale;
            point *= mReferencePoints.Values.Max() - mReferencePoints.Values.Min();
            point += mReferencePoints.Values.Min();
            var result = UnscaledInverseMap(point);
            return result;
        }

        private double UnscaledInverseMap(double point)
        {
            double? referenceAfter = null;
            double? referenceBefore = null;
            // Distinct values are walked in ascending order to find the last value at or below
            // point and the first one above it. Each value is then matched back to its key with
            // First, so a duplicate value resolves to the first matching entry in enumeration
            // order.
            foreach (var v in mReferencePoints.Values.Distinct().OrderBy(x => x))
            {
                if (v <= point)
                {
                    referenceBefore = v;
                }
                else
                {
                    referenceAfter = v;
                    break;
                }
            }

            // Outside the value range, the result is clamped to the key of the nearest end value.
            if (!referenceBefore.HasValue)
            {
                return mReferencePoints.First(x => x.Value == referenceAfter.Value).Key;
            }
            if (!referenceAfter.HasValue)
            {
                return mReferencePoints.First(x => x.Value == referenceBefore.Value).Key;
            }

            var delta = referenceAfter.Value - referenceBefore.Value;
            var fraction = (point - referenceBefore.Value) / delta;
            var distDelta = mReferencePoints.First(x => x.Value == referenceAfter.Value).Key - mReferencePoints.First(x => x.Value == referenceBefore.Value).Key;
            return mReferencePoints.First(x => x.Value == referenceBefore.Value).Key + fraction * distDelta;
        }

        private double UnscaledMap(double point)
        {

            double? referenceBefore = null;
            double? referenceAfter = null;
            // Keys are walked ascending; referenceBefore ends as the largest key not above point.
            foreach (var key in mReferencePoints.Keys.OrderBy(x => x))
            {
                if (key <= point)
                {
                    referenceBefore = key;
                }
                else
                {
                    referenceAfter = key;
                    break;
                }
            }

            // Points below the smallest key return its value, and points above the largest key
            // return that key's value, so there is no extrapolation.
            if (!referenceBefore.HasValue)
            {
                return mReferencePoints[referenceAfter.Value];

            }
            if (!referenceAfter.HasValue)
            {
                return mReferencePoints[referenceBefore.Value];
            }

            // ReSharper disable PossibleInvalidOperationException
            var delta = referenceAfter.Value - referenceBefore.Value;
            // For example, keys 0 and 100 with point 25 give fraction 0.25, which is applied to
            // the difference between the two values.
            var fraction = (point - referenceBefore.Value) / delta;
            var valueDelta = mReferencePoints[referenceAfter.Value] - mReferencePoints[referenceBefore.Value];
            // ReSharper restore PossibleInvalidOperationException
            return mReferencePoints[referenceBefore.Value] + fraction * valueDelta;
        }
    }

}
