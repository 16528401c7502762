namespace Cognex.VisionPro.LineMax
{
    /// <summary>The polarity of a found line: the edges' change of brightness across it.</summary>
    public enum CogLineMaxPolarityConstants
    {
        DarkToLight = 1,
        LightToDark = 2,
        Either = 3,
        Mixed = 4,
    }
}
