namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// A font tree node that groups the characters of one label (the font controller's group
    /// nodes); the font table shows it as a folder.
    /// </summary>
    public interface IOcrMaxFontGroupNode : IOcrMaxFontNode
    {
        char GroupLabel { get; }
    }
}
