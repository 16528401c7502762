using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Makes the 3D display's graphic for an acquisition's or a tool's vision data (the FIFO edit's 3D window, 201's
    /// region and pattern edits). A range image, alone or paired with its grey image in a two-item container, becomes
    /// a range image graphic (with the grey image as its texture). Other vision data (a point cloud) has no graphic
    /// that the library can draw, so it gives null, as null data does; the callers then leave the display empty.
    /// The second argument, false at every caller, is not used: no file says what it selects.
    /// </summary>
    public static class Cog3DGraphicFactory
    {
        public static Cog3DVisionDataGraphicBase Create(IPellaRioData visionData, bool option)
        {
            CogImage16Range range = visionData as CogImage16Range;
            CogImage16Grey grey = null;
            PellaRioDataContainer container = visionData as PellaRioDataContainer;
            if (range == null && container != null && container.Count == 2)
            {
                range = (container[0] as CogImage16Range) ?? (container[1] as CogImage16Range);
                grey = (container[0] as CogImage16Grey) ?? (container[1] as CogImage16Grey);
            }
            return range == null ? null : new Cog3DRangeImageGraphic(range, grey);
        }
    }
}
