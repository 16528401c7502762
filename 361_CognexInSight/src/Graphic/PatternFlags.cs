namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Show levels a graphic carries in the low three bits (mask 0x0007) of its flags; SolmetorGraphic.SetShowLevel
    /// reads them, and only a flyover graphic is not always shown.
    /// </summary>
    internal enum PatternFlags
    {
        ShowAllGraphics = 0,
        Custom = 1,
        Flyover = 2,
    }
}
