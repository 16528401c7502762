/// <summary>
/// Anchors the ToolboxBitmap resource names ("Cognex.VisionPro.Bitmaps...") of the controls to
/// this assembly's root namespace.
/// </summary>
internal class CogResourceFinder
{
}
