namespace Cognex.Telvaren.Imaging
{
    /// <summary>
    /// The values sit on a 0 to 100 scale, so other integers in between can be cast to this type.
    /// </summary>
    public enum TelvarenImageQuality
    {
        Lowest = 0,
        Medium = 50,
        Highest = 100,
        BestSpeed = Lowest,
        Optimal = Medium,
        HighQuality = Highest,
        HighestQuality = Highest,
        BestImageQuality = Highest,
        // The camera core's reduced qualities (an eighth, a quarter and half of the resolution).
        Draft = 12,
        Low = 25,
        Normal = Medium,
        // The intellect system's qualities (full, half and a quarter of the resolution).
        Best = Highest,
        Good = Normal,
        Average = Low
    }
}
