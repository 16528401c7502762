namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// The drawing style of a creation tool's output graphic (its colour, line style and line width), which the
    /// drawing style edit control shows; no part held it: written from its callers (175's creation tools, 251's edits).
    /// </summary>
    public interface ICogDrawingStyle
    {
        CogColorConstants OutputColor { get; set; }
        CogGraphicLineStyleConstants OutputLineStyle { get; set; }
        int OutputLineWidthInScreenPixels { get; set; }
    }
}
