namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Numbered by position from None, which is 0. Members must be added only at the end.
    /// </summary>
    public enum EasyBuilderFamily { None, ez, OcrOnly, ism1000LR, ism1020, Is2000_110, Is2000_120, Is2000_130, Is2000_130PlusBlob };
}
