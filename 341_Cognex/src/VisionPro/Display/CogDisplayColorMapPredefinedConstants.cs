namespace Cognex.VisionPro.Display
{
    /// <summary>
    /// The display's predefined colour maps, by the names its callers use. The native display
    /// knows the values; these are plain sequential ones (the display persists the name).
    /// </summary>
    public enum CogDisplayColorMapPredefinedConstants
    {
        None,
        Grey,
        Thermal,
        Height,
        Custom,
        StandardGray,
        StandardColor,
    }
}
