using System;
using System.Resources;

namespace Cognex.VisionPro.ELSegment
{
    /// <summary>Raised before a train data's image is replaced: the image it had and the one it gets.</summary>
    public class CogELSegmentReplacingTrainImageEventArgs : System.EventArgs
    {
        public CogELSegmentReplacingTrainImageEventArgs(ICogImage oldImage, ICogImage newImage)
        {
            OldImage = oldImage;
            NewImage = newImage;
        }

        public ICogImage OldImage { get; }

        public ICogImage NewImage { get; }
    }

    public delegate void CogELSegmentReplacingTrainImageEventHandler(object sender, CogELSegmentReplacingTrainImageEventArgs e);

    /// <summary>Raised before a train data's region is replaced: the region it had and the one it gets.</summary>
    public class CogELSegmentReplacingTrainRegionEventArgs : System.EventArgs
    {
        public CogELSegmentReplacingTrainRegionEventArgs(ICogRegion oldRegion, ICogRegion newRegion)
        {
            OldRegion = oldRegion;
            NewRegion = newRegion;
        }

        public ICogRegion OldRegion { get; }

        public ICogRegion NewRegion { get; }
    }

    public delegate void CogELSegmentReplacingTrainRegionEventHandler(object sender, CogELSegmentReplacingTrainRegionEventArgs e);
}

namespace Cognex.VisionPro.ELSegment.Implementation
{
}

namespace Cognex.VisionPro.ELSegment.Implementation.Resources
{
    /// <summary>The resource key names of the segmentation tool's messages.</summary>
    public static class CogELSegmentResourceKeys
    {
        public const string RkTrainRegionMustBeRectangleAffine = "RkTrainRegionMustBeRectangleAffine";
    }

    /// <summary>Looks the segmentation tool's messages up by key in the library's localized resources.</summary>
    public static class CogELSegmentResourceManager
    {
        public static string GetString(string key)
        {
            return CogLocalizer.GetString(typeof(CogELSegmentResourceManager), key);
        }
    }
}
