namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>
    /// The hardware line a sensor belongs to, where it shows its own icon (the IDE's icon provider
    /// tells the 7000 series apart; every other sensor has no value).
    /// </summary>
    public enum HardwareModel
    {
        IS7000Series
    }
}
