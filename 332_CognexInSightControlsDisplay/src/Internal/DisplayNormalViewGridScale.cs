namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The grid scale for the normal sheet view.
    /// </summary>
    internal sealed class DisplayNormalViewGridScale : DisplayGridScaleBase
    {
    }
}
