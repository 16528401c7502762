namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System.ComponentModel;

    /// <summary>
    /// Which corners of a control are corners of the whole group it stands in (no part held it; written from its
    /// callers, the converters beside it): a corner that is set gets the radius the converter is given for it.
    /// Written and read as text in the order TopLeft, TopRight, BottomRight, BottomLeft.
    /// </summary>
    [TypeConverter(typeof(IsCornerCtrlCornerConverter))]
    public struct IsCornerCtrlCorner
    {
        public IsCornerCtrlCorner(bool topLeft, bool topRight, bool bottomRight, bool bottomLeft)
        {
            TopLeft = topLeft;
            TopRight = topRight;
            BottomRight = bottomRight;
            BottomLeft = bottomLeft;
        }

        public bool TopLeft { get; set; }

        public bool TopRight { get; set; }

        public bool BottomRight { get; set; }

        public bool BottomLeft { get; set; }
    }
}
