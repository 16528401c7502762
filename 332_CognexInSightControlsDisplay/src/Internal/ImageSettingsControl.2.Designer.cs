namespace Cognex.InSight.Controls.Display.Internal
{
    internal partial class ImageSettingsControl
    {
    }
}
