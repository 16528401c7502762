namespace Cognex.Designer.Core
{
    /// <summary>
    /// A component that names its own access zone.
    /// </summary>
    public interface IZoneProvider
    {
        string Zone { get; }
    }
}
