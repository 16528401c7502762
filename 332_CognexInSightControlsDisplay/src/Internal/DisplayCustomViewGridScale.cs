namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The grid scale for the custom sheet view.
    /// </summary>
    internal sealed class DisplayCustomViewGridScale : DisplayGridScaleBase
    {
    }
}
