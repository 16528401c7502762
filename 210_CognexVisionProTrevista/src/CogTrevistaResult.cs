using System;

namespace Cognex.VisionPro.Trevista
{
    /// <summary>
    /// The images one run of CogTrevista gives (no part held the class): the five outputs of the editor's list and the
    /// four shading images; an image that was not enabled is null.
    /// </summary>
    [Serializable]
    public class CogTrevistaResult
    {
        public CogTrevistaResult(ICogImage greyscaleImage, ICogImage depthImage, ICogImage contourImage,
            ICogImage shapeHorizontalImage, ICogImage shapeVerticalImage,
            ICogImage shadingImage1, ICogImage shadingImage2, ICogImage shadingImage3, ICogImage shadingImage4)
        {
            GreyscaleImage = greyscaleImage;
            DepthImage = depthImage;
            ContourImage = contourImage;
            ShapeHorizontalImage = shapeHorizontalImage;
            ShapeVerticalImage = shapeVerticalImage;
            ShadingImage1 = shadingImage1;
            ShadingImage2 = shadingImage2;
            ShadingImage3 = shadingImage3;
            ShadingImage4 = shadingImage4;
        }

        /// <summary>A copy that holds copies of the other's images.</summary>
        public CogTrevistaResult(CogTrevistaResult other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            GreyscaleImage = Copy(other.GreyscaleImage);
            DepthImage = Copy(other.DepthImage);
            ContourImage = Copy(other.ContourImage);
            ShapeHorizontalImage = Copy(other.ShapeHorizontalImage);
            ShapeVerticalImage = Copy(other.ShapeVerticalImage);
            ShadingImage1 = Copy(other.ShadingImage1);
            ShadingImage2 = Copy(other.ShadingImage2);
            ShadingImage3 = Copy(other.ShadingImage3);
            ShadingImage4 = Copy(other.ShadingImage4);
        }

        private static ICogImage Copy(ICogImage image)
        {
            return image == null ? null : image.CopyBase(CogImageCopyModeConstants.CopyPixels);
        }

        public ICogImage GreyscaleImage { get; }
        public ICogImage DepthImage { get; }
        public ICogImage ContourImage { get; }
        public ICogImage ShapeHorizontalImage { get; }
        public ICogImage ShapeVerticalImage { get; }
        public ICogImage ShadingImage1 { get; }
        public ICogImage ShadingImage2 { get; }
        public ICogImage ShadingImage3 { get; }
        public ICogImage ShadingImage4 { get; }
    }
}
