namespace Cognex.VisionPro.Display
{
    /// <summary>How the mouse wheel acts on a display: None leaves it alone; Zoom1 zooms about the point under
    /// the mouse when zooming in; Zoom2 does so both ways.</summary>
    public enum CogDisplayMouseWheelModeConstants
    {
        None = 0,
        Zoom1 = 1,
        Zoom2 = 2,
        Zoom = Zoom1,
        ZoomTowardMouse = Zoom2
    }
}
